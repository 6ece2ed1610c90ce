/*
 * Shows the address of one person record: the first object record, or the first customer record
 * when isRechAdr is set. The flag goes from NewInstance through the argument bundle into OnCreate,
 * which also subscribes to controller change notifications; OnDetach removes that subscription.
 * OnCreateView fills the view through RefreshDisplay, and a person-changed notification reloads
 * the address and refills it.
 */
using System;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AlvaDor.Engine;
using ValreVio;
using QuaneNo.Records;
using JALVORO.Controller;
using LorleVel;
using BraneRa;
using MeldaVex.DBConnection;
using Debug = System.Diagnostics.Debug;

namespace AlvaDor.Views
{
	public class FragmentAdresse : FragmentBase
	{
		/// <summary>
		/// Chosen at creation; it selects both the inflated layout and whether DtKunde.Kunde[0] or
		/// DtObjekt.Objekt[0] is displayed.
		/// </summary>
		private bool isRechAdr;
		private View vwView;

		public static FragmentAdresse NewInstance(bool isRechAdr = false)
		{
			FragmentAdresse frag = new FragmentAdresse { Arguments = new Bundle() };
			frag.Arguments.PutBoolean("IsRechAdr", isRechAdr);
			return frag;
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			// Reading the flag from Arguments rather than a constructor lets it survive when
			// Android recreates the fragment.
			isRechAdr = Arguments.GetBoolean("IsRechAdr");
			Ctrl.OnNotifyChange += ctrl_OnNotifyChange;
		}

		public override void OnDetach()
		{
			Ctrl.OnNotifyChange -= ctrl_OnNotifyChange;
			base.OnDetach();
		}

		private void ctrl_OnNotifyChange(object sender, ControllerBase.NotifyChangeEventArgs e)
		{
			// Other change ids are ignored, and a parameter that is not a RecordId ends the
			// handler without reloading.
			if (e.ChangeId == UnitTypeDefs.DCID_PERSONCHANGED)
			{
				var id = e.Parameter as RecordId;
				if (id == null)
					return;
				Ctrl.Dm.DmObjekt.ReloadAdresse(id.Id);
				RefreshDisplay(Ctrl.Dm.DmObjekt);
			}
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);
			DataModulObjekt dm = Ctrl?.Dm?.DmObjekt;
			vwView = inflater.Inflate(isRechAdr ? Resource.Layout.FragKundenStamm : Resource.Layout.FragAdresse, container, false);
			// Without a data module or a relevant record at index 0, the layout is returned
			// unfilled and the phone button is left as the layout defines it.
			if ((dm != null) && (dm.DtObjekt.ContainsRelevantRecord(0)))
			{
				bool btnVisibility = RefreshDisplay(dm);
				var tel = vwView.FindViewById<ImageButton>(Resource.Id.btnTel);
				if (tel != null)
				{
					tel.Visibility = !btnVisibility ? ViewStates.Invisible : ViewStates.Visible;
					tel.Click += delegate
					{
						Ctrl.HandleAction(UnitTypeDefs.VIEW_TELEFON, isRechAdr ? dm.DtKunde.Kunde[0] : dm.DtObjekt.Objekt[0]);
					};
				}
			}
			return vwView;
		}

		private bool RefreshDisplay(DataModulObjekt dm)
		{
			RecPerson adr = null;
			if (isRechAdr && dm.DtKunde.Kunde.Any())
				adr = dm.DtKunde.Kunde[0];
			else
				if (!isRechAdr && dm.DtObjekt.Objekt.Any())
					adr = dm.DtObjekt.Objekt[0];

			if (adr == null)
				return false;

			// Null parts concatenate as empty; Trim strips outer line breaks (empty Anrede,
			// Titelname "X", other parts empty gives "X"), but blank lines between filled parts
			// remain.
			vwView.FindViewById<TextView>(Resource.Id.txOdName).Text = (adr.Anrede + "\n" + adr.Titelname + "\n" + adr.Name2 + "\n" + adr.Name3).Trim();
			vwView.FindViewById<TextView>(Resource.Id.txOdAdresse).Text = adr.StrAdresse;
			vwView.FindViewById<TextView>(Resource.Id.txOdOrt).Text = adr.Plz + " " + adr.Ort;
			var objekt = adr as RecordObjekt;
			if (objekt != null)
			{
				var partei = vwView.FindViewById<TextView>(Resource.Id.txOdPartei);
				if (partei != null)
				{
					// Only object records carry a party line, which is hidden when Parteiid is
					// null.
					partei.Visibility = objekt.Parteiid == null ? ViewStates.Gone : ViewStates.Visible;
					partei.Text = objekt.StiegeGeschossTuer;
				}
			}
			// True if any of the three phone fields is non-empty; OnCreateView uses this for the
			// phone button's visibility.
			return !string.IsNullOrEmpty(adr.Tel1) || !string.IsNullOrEmpty(adr.Tel2) || !string.IsNullOrEmpty(adr.Tel3);
		}
	}
}
