/*
 * Lets the user edit one RecordFang, loading it either from the global content holder or from
 * DtFaenge.GetEditRecord, then filling seven spinners and several text fields from it. Spinner
 * selections go through AdapterSetter callbacks into private string fields, and StoreRecord later
 * copies those fields and the text fields back onto the same record instance. SaveChanges calls
 * StoreRecord and then DtFaenge.SaveRecord, and it turns any exception into a warning message.
 * WriteRecordToContentHolder puts the marker "Rauchfang" into a bundle and the record into the
 * GlobalContentHolder singleton, which is the pair that OnCreate checks when the activity is
 * created again.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using AlvaDor.Engine;
using System;
using System.Collections.Generic;
using LorleVel;
using static LorleVel.ControllerBase;
using ValreVio;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using BriteDor;
using MeldaVex.DBLoader;
using JALVORO.Controller;
using static LorleVel.UnitTypeDefs;


namespace AlvaDor.Views
{

    [Activity(Label = "Rauchfang bearbeiten ", Icon = "@drawable/icon")]
    public class ActEditFang : ActEditBase
    {
        private ControllerMobile ctrl;
        /// <summary>
        /// These hold the values picked in the spinners. Each one is assigned only by its
        /// AdapterSetter callback and stays null until then. StoreRecord writes back only the
        /// non-null ones, so a spinner whose callback never fired leaves the record's value as it
        /// was.
        /// </summary>
        private string anschluss;
        private DataModulObjekt dm;
        private RecordFang fang;
        private string fangart;
        private string kehrtuer;
        private string kehrungvon;
        private string putztuer;
        private string system;
        private string baustoff;
        public override int GetViewId()
        {
            return UnitTypeDefs.VIEW_EDITFANG;
        }
        protected override void LoadContentView()
        {
            SetContentView(Resource.Layout.ActEditFang);
        }
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            AttachDialogButtons();
            // The `as` cast gives null if the application does not implement IChimApplication, and
            // GetController then throws.
            this.ctrl = (this.Application as IChimApplication).GetController();
            this.dm = this.ctrl.Dm.DmObjekt;
            GlobalContentHolder contentHolder = BraneRa.SingletonProvider<GlobalContentHolder>.Instance;
            // The record held by the content holder is taken only when the bundle carries the
            // "Rauchfang" marker. If the holder holds some other record type, the `as` cast leaves
            // fang null. Without the marker, a record is fetched from DtFaenge instead.
            if (bundle != null && bundle.GetString("EditRecord") == "Rauchfang")
            {
                this.fang = contentHolder.EditRecord as RecordFang;
                // Removing the marker means that this bundle no longer points at the holder's
                // record.
                bundle.Remove("EditRecord");
            }
            else
                this.fang = this.dm.DtFaenge.GetEditRecord();
            
            // This must run last, because every field setter reads from fang.
            this.LoadEditFields();
        }
        void LoadEditFields()
        {
            Spinner SpAnschluss = FindViewById<Spinner>(Resource.Id.spAnschluss);
            // Each spinner follows the same steps: it builds an adapter over a value list,
            // attaches it, and hands AdapterSetter a callback that stores the chosen text together
            // with the record's current value for that field.
            AdpKennung adapterAnschluss = new AdpKennung(new AdapterHostInfo(this, GetViewId(), false), this.PrepareSpinner(29), true);
            SpAnschluss.Adapter = adapterAnschluss;
            FormatHelper.AdapterSetter<RecordKennung>(SpAnschluss, adapterAnschluss, (t =>anschluss = t), fang.Anschluss);

            Spinner spPutztuer = FindViewById<Spinner>(Resource.Id.spPutztuer);
            AdpKennung adpPutztuer = new AdpKennung(new AdapterHostInfo(this, GetViewId(),false), this.PrepareSpinner(33), true);
            spPutztuer.Adapter = adpPutztuer;
            FormatHelper.AdapterSetter<RecordKennung>(spPutztuer, adpPutztuer, (t => putztuer = t), fang.Lageputztuer);

            Spinner spKehrtuer = FindViewById<Spinner>(Resource.Id.spKehrtuer);
            AdpKennung adpKehrtuer = new AdpKennung(new AdapterHostInfo(this, GetViewId(), false), this.PrepareSpinner(32), true);
            spKehrtuer.Adapter = adpKehrtuer;
            FormatHelper.AdapterSetter<RecordKennung>(spKehrtuer, adpKehrtuer, (t => kehrtuer = t), fang.Lagekehrtuer);


            Spinner spKehrungVon = FindViewById<Spinner>(Resource.Id.spKehrungVon);
            AdpKennung adpKehrungVon = new AdpKennung(new AdapterHostInfo(this, GetViewId(), false), this.PrepareSpinner(35), true);
            spKehrungVon.Adapter = adpKehrungVon;
            FormatHelper.AdapterSetter<RecordKennung>(spKehrungVon, adpKehrungVon, (t => kehrungvon = t), fang.Kehrungvon);
            Spinner spSystem = FindViewById<Spinner>(Resource.Id.spSystem);
            AdpKennung adpSystem = new AdpKennung(new AdapterHostInfo(this, GetViewId(), false), this.PrepareSpinner(37), true);
            spSystem.Adapter = adpSystem;
            FormatHelper.AdapterSetter<RecordKennung>(spSystem, adpSystem, (t => system = t), fang.Fangsystem);
            Spinner spBaustoff = FindViewById<Spinner>(Resource.Id.spBaustoff);
            AdpKennung adpBaustoff = new AdpKennung(new AdapterHostInfo(this, GetViewId(), false), this.PrepareSpinner(25), true);
            spBaustoff.Adapter = adpBaustoff;
            FormatHelper.AdapterSetter<RecordKennung>(spBaustoff, adpBaustoff, (t => baustoff = t), fang.Baustoff);
            Spinner spFangart = FindViewById<Spinner>(Resource.Id.spFangart);
            // Fangart is the only spinner whose list comes from FormatHelper.Fangart and not from
            // PrepareSpinner.
            AdpKennung adpFangart = new AdpKennung(new AdapterHostInfo(this, GetViewId(), false), FormatHelper.Fangart,true);
            spFangart.Adapter = adpFangart;
            FormatHelper.AdapterSetter<RecordKennung>(spFangart, adpFangart, (t => fangart = t), fang.Fangart);
            FindViewById<EditText>(Resource.Id.tvNr).Text = this.fang.Bezeichnung;
            FindViewById<EditText>(Resource.Id.tvBezeichnung).Text = this.fang.Typbezeichnung;

            // Numeric values are shown with ToString, and StoreRecord reads them back with
            // ToFloat.
            FindViewById<EditText>(Resource.Id.tvDurchm1).Text = this.fang.Durchmesser1.ToString();
            FindViewById<EditText>(Resource.Id.tvDurchm2).Text = this.fang.Durchmesser2.ToString();
            FindViewById<EditText>(Resource.Id.tvFanghoehe).Text = this.fang.Fanghoehe.ToString();
            FindViewById<EditText>(Resource.Id.tvCeZeichen).Text = this.fang.Cezeichen;

            FindViewById<EditText>(Resource.Id.tvNotiz).Text = this.fang.Notiz;
      }

        protected override void WriteRecordToContentHolder(Bundle bundle)
        {
            bundle.PutString("EditRecord", "Rauchfang");
            BraneRa.SingletonProvider<GlobalContentHolder>.Instance.EditRecord = this.fang;
        }

        /// <summary>
        /// Wraps each string returned by DtFaenge.Eingabe for the given id in a RecordKennung with
        /// Kennung set to null. Ids are assigned 1-based from the list count, so three values get
        /// Ids 1, 2 and 3. An empty source gives an empty list.
        /// </summary>
        List<RecordKennung> PrepareSpinner(short  eingabeId)
        {
            List<RecordKennung> kList = new List<RecordKennung>();
            foreach (string value in this.dm.DtFaenge.Eingabe(eingabeId))
                kList.Add(new RecordKennung()
                {
                    Id = new int?(kList.Count + 1),
                    Kennung = null,
                    Name = value
                });
            return kList;
        }

      /// <summary>
      /// Text fields are always copied, so a cleared field stores an empty string. Spinner values
      /// are copied only when set. The three numeric fields are copied only when they are
      /// non-empty.
      /// </summary>
      protected override void StoreRecord()
        {
            this.fang.Bezeichnung = FindViewById<EditText>(Resource.Id.tvNr).Text;
            this.fang.Typbezeichnung = FindViewById<EditText>(Resource.Id.tvBezeichnung).Text;
            if (anschluss != null) this.fang.Anschluss = anschluss;
            if (putztuer != null) this.fang.Lageputztuer = putztuer;
            if (kehrtuer != null) this.fang.Lagekehrtuer = kehrtuer;
            if (kehrungvon != null) this.fang.Kehrungvon = kehrungvon;
            if (system != null) this.fang.Fangsystem = system;
            if (baustoff != null) this.fang.Baustoff = baustoff;
            if (fangart != null) this.fang.Fangart = fangart;

            // If tvDurchm1 is empty, Durchmesser1 keeps its old value; the field cannot be cleared
            // through this form.
            string test = FindViewById<EditText>(Resource.Id.tvDurchm1).Text;
            if (!string.IsNullOrEmpty(test))
                this.fang.Durchmesser1 = test.ToFloat();
            test = FindViewById<EditText>(Resource.Id.tvDurchm2).Text;
            if (!string.IsNullOrEmpty(test))
                this.fang.Durchmesser2 = test.ToFloat();
            test = FindViewById<EditText>(Resource.Id.tvFanghoehe).Text;
            if (!string.IsNullOrEmpty(test))
                this.fang.Fanghoehe = test.ToFloat();
            this.fang.Cezeichen = FindViewById<EditText>(Resource.Id.tvCeZeichen).Text;

            this.fang.Notiz = FindViewById<EditText>(Resource.Id.tvNotiz).Text;
        }
        /// <summary>
        /// StoreRecord has to run before SaveRecord so that the record holds the values on screen.
        /// An exception from either step is shown as a warning, and the method returns false.
        /// </summary>
        protected override bool SaveChanges()
        {
            try
            {
                StoreRecord();
                this.dm.DtFaenge.SaveRecord(this.fang);
                return true;
            }
            catch (System.Exception ex)
            {
                ctrl.DisplayMessage(ex.Message, "Fehler", MessageTyp.Warnung);
                return false;
            }
        }
    }
}
