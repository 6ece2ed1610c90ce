/*
 * Shows the company's SEPA mandate data and takes IBAN, BIC, email and an email-invoice choice for
 * the first customer record. OnCreateView loads the firm, builds the view from firm and customer
 * data, and keeps it in vw. When the controller raises a data request for the direct-debit dialog
 * id, the handler validates the inputs and writes them back to that customer. The handler is
 * subscribed in OnActivityCreated and removed in OnDetach.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AlvaDor.Engine;
using JALVORO.Engine;
using LorleVel;
using static LorleVel.UnitTypeDefs;
using QuaneNo.Records;
using Resource = AlvaDor.Resource;

namespace AlvaDor.Views
{
	public class FragmentBankeinzug : FragmentBase
	{
		private AlvaDor.Engine.DataModulObjekt dm;
		private View vw;

		public override void OnActivityCreated(Bundle savedInstanceState)
		{
			base.OnActivityCreated(savedInstanceState);
			Ctrl.OnDataRequest += ctrl_OnDataRequest;
			dm = Ctrl.Dm.DmObjekt;
		}

		public override void OnDetach()
		{
			Ctrl.OnDataRequest -= ctrl_OnDataRequest;
			base.OnDetach();
		}

		private void ctrl_OnDataRequest(object sender, ControllerBase.DataRequestEventArgs e)
		{
			// Checks run in the order IBAN, BIC, email. The first failure sets Ok to false with
			// its message and returns, so nothing is written.
			if (e.ChangeId != (int)EDiaTypeID.dlgBankeinzug) return;

			// IBAN and BIC are upper-cased before checking and are stored in that form.
			var iban = vw.FindViewById<EditText>(Resource.Id.tvIban).Text.ToUpper();
			e.Ok = IbanChecker.CheckIban(iban);
			if (!e.Ok)
			{
				e.Message = "IBAN ist nicht korrekt!";
				return;
			}

			var bic = vw.FindViewById<EditText>(Resource.Id.tvBic).Text.ToUpper();
			e.Ok = IbanChecker.CheckBic(bic);
			if (!e.Ok)
			{
				e.Message = "BIC ist nicht korrekt!";
				return;
			}

			var email = vw.FindViewById<EditText>(Resource.Id.tvEmail).Text;
			e.Ok = IbanChecker.CheckEmail(email);
			if (!e.Ok)
			{
				e.Message = "Email ist nicht korrekt!";
				return;
			}

			dm.DtKunde.Kunde[0].Iban = iban;
			dm.DtKunde.Kunde[0].Bic = bic;
			this.dm.DtKunde.Kunde[0].Email = email;
			
			// The checkbox sets or clears the bits of mask 129 and keeps all other bits. For
			// example, 0 checked gives 129, and 129 unchecked gives 0, which is stored as null.
			int temp = dm.DtKunde.Kunde[0].Emailpermission ?? 0;
			if (vw.FindViewById<CheckBox>(Resource.Id.cbEmailrechnung).Checked)
				temp |= 129;
			else
				temp &= ~129;
			this.dm.DtKunde.Kunde[0].Emailpermission = temp != 0 ? (short?)temp : null;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);
			// dm is fetched here as well in case the view is created before OnActivityCreated has
			// run.
			if (dm == null)
				dm = Ctrl.Dm.DmObjekt;
			dm.DtKunde.LoadFirma(dm.DtObjekt.Objekt[0].Firma);
			this.vw = inflater.Inflate(Resource.Layout.FragBankeinzug, container, false);
			this.vw.FindViewById<TextView>(Resource.Id.tvFirmaName).Text = this.dm.DtKunde.Firma.Titelname;
			this.vw.FindViewById<TextView>(Resource.Id.tvFirmaName2).Text = this.dm.DtKunde.Firma.Name2;
			this.vw.FindViewById<TextView>(Resource.Id.tvFirmaAdresse).Text = $"{this.dm.DtKunde.Firma.StrAdresse}, {this.dm.DtKunde.Firma.Plz} {this.dm.DtKunde.Firma.Ort}";
			this.vw.FindViewById<TextView>(Resource.Id.tvCreditorId).Text = this.dm.DtKunde.Firma.CreditorId;
			this.vw.FindViewById<TextView>(Resource.Id.tvMandatId).Text = this.dm.DtKunde.Kunde[0].Kunde;
			vw.FindViewById<EditText>(Resource.Id.tvIban).Text = this.dm.DtKunde.Kunde[0].Iban;
			vw.FindViewById<EditText>(Resource.Id.tvBic).Text = this.dm.DtKunde.Kunde[0].Bic;
			vw.FindViewById<EditText>(Resource.Id.tvEmail).Text = this.dm.DtKunde.Kunde[0].Email;
			// The box is checked when any bit of mask 129 is set in the permission value.
			vw.FindViewById<CheckBox>(Resource.Id.cbEmailrechnung).Checked = this.dm.DtKunde.Kunde[0].Emailpermission.HasValue
			                                                                              && (this.dm.DtKunde.Kunde[0].Emailpermission.Value & 129) > 0;
			return vw;
		}
	}
}
