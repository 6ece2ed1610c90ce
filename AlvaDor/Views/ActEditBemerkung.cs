/*
 * Edits the remarks of an UnterschriftData object that the controller passes as its exchange
 * object. There are two free-text fields and a spinner of predefined remarks loaded from the data
 * module. Picking a spinner entry keeps its name in a field, and the two image buttons append that
 * name as a new line to either the note or the employee note and reset the spinner. SaveChanges
 * copies the fields back onto the object and notifies the controller with this dialog's id. If the
 * exchange object is not an UnterschriftData, nothing is loaded and nothing is written.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using static LorleVel.UnitTypeDefs;
using MeldaVex.DBLoader;
using JALVORO.Controller;
using JALVORO.Engine;
using BriteDor;

namespace AlvaDor.Views
{
	[Activity(Label = "Bemerkung bearbeiten", Icon = "@drawable/icon")]
	public class ActEditBemerkung : ActEditBase
	{
		private ControllerMobile ctrl;
		private Spinner spBemerkung;
		/// <summary>
		/// Name of the remark last picked in the spinner; it is emptied after it has been appended
		/// to a text field.
		/// </summary>
		private string bemerkung;

		public override int GetViewId()
		{
			return (int)EDiaTypeID.dlgEditBemerkung;
		}

		protected override void LoadContentView()
		{
			this.SetContentView(Resource.Layout.ActEditBemerkung);
		}

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);

			this.AttachDialogButtons();
			// The controller must be set before LoadEditFields, which reads its exchange object
			// and data module.
			ctrl = ((IChimApplication)Application).GetController();
			LoadEditFields();
		}

		private void LoadEditFields()
		{
			var ud = ctrl.ExchangeObject as UnterschriftData;
			if (ud != null)
			{
				var etNotiz = this.FindViewById<EditText>(Resource.Id.etNotiz);
				etNotiz.Text = ud.Notiz;
				var etMitarbeiternotiz = this.FindViewById<EditText>(Resource.Id.etMitarbeiternotiz);
				etMitarbeiternotiz.Text = ud.Mitarbeiternotiz;

				spBemerkung = FindViewById<Spinner>(Resource.Id.spBemerkung);
				var adp = new AdpKennung(new AdapterHostInfo(this, GetViewId(), false), ctrl.Dm.GetEingabeAuswahl(EingabeBereiche.BemerkungAufBericht).CastToKennung(), true);
				this.spBemerkung.Adapter = adp;

				etNotiz.EditTextSetter((s) => ud.Notiz = s, etNotiz.Text, this, "Notiz");
				etMitarbeiternotiz.EditTextSetter((s) => ud.Mitarbeiternotiz = s, etMitarbeiternotiz.Text, this, "Mitarbeiternotiz");
				spBemerkung.AdapterSetter(adp, s => ud.Bemerkung = s, ud.Bemerkung);
				spBemerkung.ItemSelected += ((o, args) =>
				{
					bemerkung = adp.GetItemAtPosition(args.Position).Name;
				});
				FindViewById<ImageButton>(Resource.Id.btnAddBemerkung).Click += (o, e) =>
				{
					if (!string.IsNullOrWhiteSpace(bemerkung))
					{
						// An empty field takes the remark as is; otherwise it is added on a new
						// line, so "A" plus "B" gives "A\r\nB".
						if (string.IsNullOrWhiteSpace(etNotiz.Text))
							etNotiz.Text = bemerkung;
						else
							etNotiz.Text += "\r\n" + bemerkung;
						bemerkung = "";
						spBemerkung.SetSelection(0);
					}
				};
				FindViewById<ImageButton>(Resource.Id.btnAddPermanent).Click += (o, e) =>
				{
					if (!string.IsNullOrWhiteSpace(bemerkung))
					{
						if (string.IsNullOrWhiteSpace(etMitarbeiternotiz.Text))
							etMitarbeiternotiz.Text = bemerkung;
						else
							etMitarbeiternotiz.Text += "\r\n" + bemerkung;
						bemerkung = "";
						spBemerkung.SetSelection(0);
					}
				};
			}
		}

		protected override bool SaveChanges()
		{
			try
			{
				var ud = ctrl.ExchangeObject as UnterschriftData;
				if (ud != null)
				{
					ud.Notiz = FindViewById<EditText>(Resource.Id.etNotiz).Text;
					ud.Mitarbeiternotiz = FindViewById<EditText>(Resource.Id.etMitarbeiternotiz).Text;
					// The remark comes from the last spinner pick, not from the text fields.
					ud.Bemerkung = bemerkung;

					ctrl.InvokeNotifyChange((int) EDiaTypeID.dlgEditBemerkung, ud);
				}
				return true;
			}
			catch (Exception e)
			{
				// Any exception is shown to the user and false is returned, so the save counts as
				// failed.
				ctrl.DisplayMessage(e.Message, "Fehler", MessageTyp.Error);
				return false;
			}
		}
	}
}
