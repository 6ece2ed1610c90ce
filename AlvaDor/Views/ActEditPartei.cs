/*
 * Edits a RecordPartei by extending ActEditPerson with four address fields: Stiege, Geschoss, door
 * and running number. PrepareEditRecord chooses the record, either the one in the
 * GlobalContentHolder when the bundle carries the "Partei" marker or a fresh one from DtPartei.
 * LoadEditFields and StoreRecord each handle the extra fields here and call the base class for the
 * person part. SaveChanges stores the values and then saves through DtPartei, and it reports any
 * failure as a warning.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using LorleVel;
using static LorleVel.ControllerBase;
using ValreVio;
using QuaneNo.Records;
using MeldaVex.DBConnection;

namespace AlvaDor.Views
{
    [Activity(Label = "Adressdaten bearbeiten", Icon = "@drawable/icon")]
    public class ActEditPartei : ActEditPerson
    {
        private RecordPartei partei;

        public override int GetViewId()
        {
            return UnitTypeDefs.VIEW_EDITPARTEI;
        }

        protected override void LoadContentView()
        {
            SetContentView(Resource.Layout.ActEditPartei);
        }

        /// <summary>
        /// The address fields come from the partei field and not from rec, so PrepareEditRecord
        /// must already have set partei.
        /// </summary>
        protected override void LoadEditFields(IRecPerson rec)
        {
            FindViewById<EditText>(Resource.Id.tvStiege).Text = this.partei.Stiege;
            FindViewById<EditText>(Resource.Id.tvGeschoss).Text = this.partei.Geschoss;
            FindViewById<EditText>(Resource.Id.tvTuer).Text = this.partei.Wgsnr;
            FindViewById<EditText>(Resource.Id.tvLfdNr).Text = this.partei.Lfdnr.ToString();
            base.LoadEditFields(rec);
        }

        protected override void WriteRecordToContentHolder(Bundle bundle)
        {
            bundle.PutString("EditRecord", "Partei");
            BraneRa.SingletonProvider<GlobalContentHolder>.Instance.EditRecord = this.partei;
        }

        /// <summary>
        /// personId is not used. The record comes only from the content holder or from
        /// DtPartei.GetEditRecord.
        /// </summary>
        protected override IRecPerson PrepareEditRecord(object personId, Bundle bundle)
        {
            GlobalContentHolder contentHolder = BraneRa.SingletonProvider<GlobalContentHolder>.Instance;
            if (bundle != null && bundle.GetString("EditRecord") == "Partei")
            {
                this.partei = contentHolder.EditRecord as RecordPartei;
                bundle.Remove("EditRecord");
            }
            else
                this.partei = this.Ctrl.Dm.DmObjekt.DtPartei.GetEditRecord();

            return partei;
        }
        protected override void StoreRecord()
        {
            // The base store runs first, before RecPerson.Id is copied into Person.
            base.StoreRecord();
            this.partei.Person = this.RecPerson.Id;
            this.partei.Stiege = FindViewById<EditText>(Resource.Id.tvStiege).Text;
            this.partei.Geschoss = FindViewById<EditText>(Resource.Id.tvGeschoss).Text;
            this.partei.Wgsnr = FindViewById<EditText>(Resource.Id.tvTuer).Text;
            // short.Parse throws on text that is not a number or lies outside -32768..32767.
            // SaveChanges catches that and shows it as a warning. An empty field leaves Lfdnr
            // unchanged.
            if (!string.IsNullOrEmpty(FindViewById<EditText>(Resource.Id.tvLfdNr).Text))
                this.partei.Lfdnr = new short?(short.Parse(FindViewById<EditText>(Resource.Id.tvLfdNr).Text));
        }

        protected override bool SaveChanges()
        {
            try
            {
                this.StoreRecord();
                this.Ctrl.Dm.DmObjekt.DtPartei.SaveRecord(this.partei);
                return true;
            }
            catch (System.Exception ex)
            {
                Ctrl.DisplayMessage(ex.Message, "Fehler", UnitTypeDefs.MessageTyp.Warnung);
                return false;
            }
        }
    }
}
