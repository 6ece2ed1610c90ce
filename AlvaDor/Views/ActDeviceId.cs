/*
 * Shows the device's Android ID in groups of four and walks the user through first-time setup
 * while a sync runs. A sync is requested whenever the screen resumes and when the send button is
 * pressed. Controller change notifications are passed to the UI thread, where each known change id
 * updates three status rows, their icons and the help text. When the database is ready, the screen
 * closes and hands control to the next view. Setup failures are collected and do not stop the
 * screen.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AlvaDor;
using System;
using System.IO;
using System.Text;
using LorleVel;
using MeldaVex.DBLoader;
using MeldaVex.PlattformExtensions;
using BraneRa;

namespace AlvaDor.Views
{
	/// <summary>
	///     Bildschiram für Synchronisation
	/// </summary>
	[Activity(Label = "Gerätekennung")]
	public class ActDeviceId : ActivityBase
	{
		/// <summary>
		/// Help texts, shown in turn as the setup stages advance.
		/// </summary>
		private const string TX_HELP1 = "Zur Übertragung ist eine Internetverbindung notwendig.\nStellen Sie ggf. eine Internetverbindung (WLAN, GPRS, etc.) her und klicken Sie dann auf 'Aktualisieren'";
		private const string TX_HELP2 = "Ev. ist keine Internetverbindungs verfügbar?\nStellen Sie eine Internetverbindung (WLAN, GPRS, etc.) her und klicken Sie dann auf 'Aktualisieren'";
		private const string TX_HELP3 = "Sie müssen nun am PC im Programm 'BeldadexRemoteService' unter 'Datenbank' ein neues Gerät anlegen.\nDort muss ein Gerätename definiert, sowie die Verbindungsnummer angegeben werden.\nKlicken Sie auf 'Aktualisieren', sobald sie am PC fertig sind.\nAlternativ können sie natürlich die App durch Klick auf den Pfeil rechts oben mit der Demodatenbank testen!";
		private const string TX_HELP4 = "Gerät wurde erkannt. Es wird nun auf die Datenbank gewartet.";
		private const string TX_HELP5 = "Die Datenbank wird gerade heruntergeladen. Das kann einige Minuten dauern. Bitte einfach warten.";
		private const string TX_HELP6 = "Die Datenbank ist nun vorhanden und wird zur ersten Verwendung konfiguriert. Sie können nun starten!";

		public override int GetViewId()
		{
			return UnitTypeDefs.VIEW_SHOWDEVICEID;
		}

		protected override void LoadContentView()
		{
			SetContentView(Resource.Layout.ActDeviceId);
		}

		private TextView tvHelp;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			try
			{
				SupportActionBar?.SetDisplayHomeAsUpEnabled(false);

				// The secure Android ID is uppercased so the value on screen and in the log file
				// name is the same.
				var id1 = Android.Provider.Settings.Secure.GetString(ContentResolver, Android.Provider.Settings.Secure.AndroidId);
				var id = id1.ToUpper();
				tvHelp = FindViewById<TextView>(Resource.Id.tvHilfe);

				FindViewById<TextView>(Resource.Id.tvVersion).Text = "3.5.10";
				FindViewById<TextView>(Resource.Id.tvDeviceId).Text = id.GroupString(4);
				FindViewById<Button>(Resource.Id.btnSend).Click += (o, args) => StartSync();
				FindViewById<LinearLayout>(Resource.Id.linStatus2).Visibility = ViewStates.Invisible;
				FindViewById<LinearLayout>(Resource.Id.linStatus3).Visibility = ViewStates.Invisible;
				tvHelp.Text = TX_HELP1;

				// Notifications can arrive from a non-UI thread, so every view update is posted
				// through RunOnUiThread.
				Ctrl.OnNotifyChange += delegate (object sender, ControllerBase.NotifyChangeEventArgs e)
				{
					RunOnUiThread(() => Ctrl_OnNotifyChange(e));
				};

				var dbPath = Ctrl.DevInfo.Config.DataPath;

				// Writes DataPath/LOG/3_<ID>.inf. The file is overwritten (append is false) with
				// the current timestamp each time the screen is created.
				string logFile = Path.Combine(Path.Combine(dbPath, "LOG"), "3_" + id + ".inf");
				using (var sw = new StreamWriter(logFile, false, Encoding.ASCII))
				{
					sw.WriteLine(DateTime.Now);
				}
			}
			catch(Exception ex)
			{
				SingletonProvider<ErrorCollector>.Instance.Add(ex);
			}
		}

		private void StartSync()
		{
			FindViewById<TextView>(Resource.Id.tvStart).Text = "Übertragung gestartet";
			Ctrl.HandleAction(UnitTypeDefs.SRV_SYNC, UnitTypeDefs.SRV_SYNC_MANUELL);
		}

		/// <summary>
		/// Change ids that no branch matches are ignored. Finish is called before DoNext so this
		/// screen leaves the back stack before the next view is shown.
		/// </summary>
		private void Ctrl_OnNotifyChange(ControllerBase.NotifyChangeEventArgs e)
		{
			if (e.ChangeId == 1040)
			{
				FindViewById<TextView>(Resource.Id.tvStart).Text = "FTP-Verbindung vorhanden";
			}
			else if (e.ChangeId == 1048)
			{
				FindViewById<TextView>(Resource.Id.tvStart).Text = "FTP-Übertragung beendet";
			}
			else if (e.ChangeId == 1051)
			{
				var infoTxt = e.Parameter?.ToString();
				FindViewById<TextView>(Resource.Id.tvInfo).Text = infoTxt;
			}
			else if (e.ChangeId == 1041)
			{
				FindViewById<TextView>(Resource.Id.tvStart).Text = "Keine Verbindung";
			}
			else if (e.ChangeId == 1044)
			{
				FindViewById<ImageView>(Resource.Id.imgStatus1).SetImageResource(Resource.Drawable.OK);
				FindViewById<LinearLayout>(Resource.Id.linStatus2).Visibility = ViewStates.Visible;
				FindViewById<TextView>(Resource.Id.tvStart).Text = "";
				// The second status row is shown only once this stage is reached.
				tvHelp.Text = TX_HELP3;
			}
			else if (e.ChangeId == 1045)
			{
				FindViewById<ImageView>(Resource.Id.imgStatus1).SetImageResource(Resource.Drawable.Cancel);
				tvHelp.Text = TX_HELP2;
			}
			else if (e.ChangeId == 1046)
			{
				FindViewById<ImageView>(Resource.Id.imgStatus2).SetImageResource(Resource.Drawable.OK);
				FindViewById<LinearLayout>(Resource.Id.linStatus3).Visibility = ViewStates.Visible;
				var infoTxt = e.Parameter?.ToString();
				FindViewById<TextView>(Resource.Id.tvInfo).Text = infoTxt;
				tvHelp.Text = TX_HELP4;
			}
			else if (e.ChangeId == JALVORO.Controller.ChangeEnum.DatabasePerformRequest)
			{
				FindViewById<LinearLayout>(Resource.Id.linStatus3).Visibility = ViewStates.Visible;
				FindViewById<ImageView>(Resource.Id.imgStatus3).SetImageResource(Resource.Drawable.Wait);
				tvHelp.Text = TX_HELP5;
			}
			else if (e.ChangeId == 3001)
			{
				FindViewById<LinearLayout>(Resource.Id.linStatus3).Visibility = ViewStates.Visible;
				FindViewById<ImageView>(Resource.Id.imgStatus3).SetImageResource(Resource.Drawable.OK);
				tvHelp.Text = TX_HELP6;
				Finish();
				Ctrl.DoNext(GetViewId(), 0, false);
			}
			else if (e.ChangeId == 1002)
			{
				tvHelp.Append("Datenbank erfolgreich installiert\n");
				Finish();
				Ctrl.DoNext(GetViewId(), 0, false);
			}
		}

		/// <summary>
		/// Sends a cancel for the pending sync before the base class moves on.
		/// </summary>
		protected override void DoOnNext()
		{
			Ctrl.HandleAction(UnitTypeDefs.SRV_MESSAGETOSYNC, UnitTypeDefs.SRV_CANCEL);
			base.DoOnNext();
		}

		/// <summary>
		/// Runs on first display and after every return to the screen, so a sync is retried each
		/// time.
		/// </summary>
		protected override void OnResume()
		{
			base.OnResume();
			Ctrl.HandleAction(UnitTypeDefs.SRV_SYNC, UnitTypeDefs.SRV_SYNC_MANUELL);
		}

		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			MenuInflater.Inflate(Resource.Layout.MenuNext, menu);
			return true;
		}
	}
}
