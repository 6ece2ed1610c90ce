/*
 * Lets the user set how the work list is displayed: list type, tariff category, which objects and
 * appointments are included, and the sort order. OnCreate fills the spinners, checkboxes and radio
 * buttons from the stored Android settings and from the work-list data module dm. DoOnNext reads
 * the controls back into dm, copies the values into the settings, saves the settings and closes
 * the screen. The category row is visible only while the selected list type is
 * ESortLi.EigeneKategorie. Changing the category while that list type is active calls
 * SetListeChanged on dm.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using Android.Widget;

using AlvaDor.Engine;
using JALVORO.Controller;
using JALVORO.Engine;
using QuaneNo.Records;
using LorleVel;
using MeldaVex.DBLoader;
using RalbeDor;

namespace AlvaDor.Views
{
    [Activity(Label = "Anzeigeoptionen")]
    public class ActOptionen : ActivityBase
    {
        /// <summary>
        /// Kept as a field because DoOnNext needs it to map the selected spinner position back to a
        /// RecordKennung.
        /// </summary>
        private AdpKennung adpTarifkategorie;
        private ControllerMobile ctrl;
        /// <summary>
        /// Set in OnCreate and written back in DoOnNext, so both methods work on the same data
        /// module.
        /// </summary>
        private DataModulArbeitsliste dm;

        public override int GetViewId()
        {
            return UnitTypeDefs.VIEW_OPTIONEN;
        }

        protected override void LoadContentView()
        {
            SetContentView(Resource.Layout.ActOptionen);
        }

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);

            // The application object must implement IChimApplication, otherwise this cast throws.
            ctrl = ((IChimApplication)Application).GetController();
            dm = ctrl.Dm.DmArbeitsliste;

            Spinner spListentyp = FindViewById<Spinner>(Resource.Id.spListentyp);
            var unitTypeItems = FormatHelper.CastToKennung(UnitTypeDefs.LI_TYPEN);

            var adpListentyp = new AdpKennung(new BriteDor.AdapterHostInfo(this, GetViewId(), false), unitTypeItems);
            spListentyp.Adapter = adpListentyp;
            // The handler is attached before the initial SetSelection, so the category row's
            // visibility also follows the stored list type.
            spListentyp.ItemSelected += SpItemSelected;

            int pos = (Ctrl as IMobileController).DevInfo.Config.AndroidSettings.Listentyp;

            // A stored position outside 0 to 10 falls back to the first entry; for example, -1 or
            // 12 becomes 0.
            if(pos  < 0 || pos > 10)
            {
                pos = 0;
            }

            spListentyp.SetSelection(pos);

            Spinner spKategorie = FindViewById<Spinner>(Resource.Id.spKategorie);
            adpTarifkategorie = new AdpKennung(new BriteDor.AdapterHostInfo(this, GetViewId(), false), ctrl.Dm.Tarifkategorie);
            spKategorie.Adapter = adpTarifkategorie;
            // The category is stored by name, so its spinner position is looked up through the
            // adapter.
            pos = adpTarifkategorie.GetNamePos((Ctrl as IMobileController).DevInfo.Config.AndroidSettings.Tarifkategorie);
            spKategorie.SetSelection(pos);

            CheckBox cbLeer;
            CheckBox cbNichtFaellig;
            CheckBox cbErledigt;
            CheckBox cbDatum;

            cbLeer = FindViewById<CheckBox>(Resource.Id.cbLeer);
            cbLeer.Checked = dm.LeereObjekte;

            cbNichtFaellig = FindViewById<CheckBox>(Resource.Id.cbNichtFaellig);
            cbNichtFaellig.Checked = dm.NichtFaelligeObjekte;

            cbErledigt = FindViewById<CheckBox>(Resource.Id.cbErledigt);
            cbErledigt.Checked = dm.ErledigteTermine;

            cbDatum = FindViewById<CheckBox>(Resource.Id.cbDatum);
            cbDatum.Checked = dm.NachDatumVorsortieren;

            // Only the radio button for the current sort order is checked; for any other
            // SortOption value, none is set here.
            if(dm.Sortierung == SortOption.Datum)
            {
                RadioButton rbDatum = FindViewById<RadioButton>(Resource.Id.rbDatum);
                rbDatum.Checked = true;
            }

            else if (dm.Sortierung == SortOption.Objekt)
            {
                RadioButton rbObjekt = FindViewById<RadioButton>(Resource.Id.rbObjekt);
                rbObjekt.Checked = true;
            }

            else if (dm.Sortierung == SortOption.Kehrbuch)
            {
                RadioButton rbKehrbuch = FindViewById<RadioButton>(Resource.Id.rbKehrbuch);
                rbKehrbuch.Checked = true;
            }

            else if (dm.Sortierung == SortOption.AdresseUndObjekt)
            {
                RadioButton rbAdresse = FindViewById<RadioButton>(Resource.Id.rbAdresse);
                rbAdresse.Checked = true;
            }

            else if (dm.Sortierung == SortOption.Name)
            {
                RadioButton rbName = FindViewById<RadioButton>(Resource.Id.rbName);
                rbName.Checked = true;
            }
        }

        private void SpItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            LinearLayout llKategorie = FindViewById<LinearLayout>(Resource.Id.llKategorie);
            // Invisible rather than Gone, so the hidden row still keeps its space in the layout.
            llKategorie.Visibility = (e.Position == (int)ESortLi.EigeneKategorie ? ViewStates.Visible : ViewStates.Invisible);
        }

        protected override void DoOnNext()
        {
            CheckBox cbLeer;
            CheckBox cbNichtFaellig;
            CheckBox cbErledigt;
            CheckBox cbDatum;
            RadioButton rbFaellig;

            cbLeer = FindViewById<CheckBox>(Resource.Id.cbLeer);
            dm.LeereObjekte = cbLeer.Checked;

            cbNichtFaellig = FindViewById<CheckBox>(Resource.Id.cbNichtFaellig);
            dm.NichtFaelligeObjekte = cbNichtFaellig.Checked;

            cbErledigt = FindViewById<CheckBox>(Resource.Id.cbErledigt);
            dm.ErledigteTermine = cbErledigt.Checked;

            cbDatum = FindViewById<CheckBox>(Resource.Id.cbDatum);
            dm.NachDatumVorsortieren = cbDatum.Checked;

            // The date sort is checked first. Choosing it clears NachDatumVorsortieren and
            // overrides the checkbox value just written to dm.
            rbFaellig = FindViewById<RadioButton>(Resource.Id.rbDatum);

            if (rbFaellig.Checked)
            {
                dm.Sortierung = SortOption.Datum;
                dm.NachDatumVorsortieren = false;
            }

            else
            {
                RadioButton rbObjekt;
                RadioButton rbKehrbuch;
                RadioButton rbAdresse;
                RadioButton rbName;

                rbObjekt = FindViewById<RadioButton>(Resource.Id.rbObjekt);

                if(rbObjekt.Checked)
                {
                    dm.Sortierung = SortOption.Objekt;
                }

                else
                {
                    rbKehrbuch = FindViewById<RadioButton>(Resource.Id.rbKehrbuch);

                    if(rbKehrbuch.Checked)
                    {
                        dm.Sortierung = SortOption.Kehrbuch;
                    }

                    else
                    {
                        rbAdresse = FindViewById<RadioButton>(Resource.Id.rbAdresse);

                        if(rbAdresse.Checked)
                        {
                            dm.Sortierung = SortOption.AdresseUndObjekt;
                        }

                        else
                        {
                            // If no sort radio button is checked at all, dm.Sortierung keeps its
                            // previous value.
                            rbName = FindViewById<RadioButton>(Resource.Id.rbName);

                            if (rbName.Checked)
                            {
                                dm.Sortierung = SortOption.Name;
                            }
                        }
                    }
                }
            }

            (Ctrl as IMobileController).DevInfo.Config.AndroidSettings.Listentyp = FindViewById<Spinner>(Resource.Id.spListentyp).SelectedItemPosition;
            // The spinner position itself is stored as the list type, so dm.Listentyp and the
            // settings share the same index.
            dm.Listentyp = (Ctrl as IMobileController).DevInfo.Config.AndroidSettings.Listentyp;

            int selItemPos = FindViewById<Spinner>(Resource.Id.spKategorie).SelectedItemPosition;
            // SelectedItemPosition is negative when nothing is selected, for example with an empty
            // category list; then kennungSel is null and the stored category stays unchanged.
            RecordKennung kennungSel = selItemPos < 0 ? null : adpTarifkategorie.GetItemAtPosition(selItemPos);

            if (kennungSel != null)
            {
                // This compares against the old stored name before it is overwritten below. With
                // the steps in the other order, a changed category could never be detected.
                if (dm.Listentyp == (int)ESortLi.EigeneKategorie && (Ctrl as IMobileController).DevInfo.Config.AndroidSettings.Tarifkategorie != kennungSel.Name)
                {
                    dm.SetListeChanged();
                }

                (Ctrl as IMobileController).DevInfo.Config.AndroidSettings.Tarifkategorie = kennungSel.Name;
            }

            (Ctrl as IMobileController).DevInfo.Config.AndroidSettings.NachDatumVorsortieren = dm.NachDatumVorsortieren;
            (Ctrl as IMobileController).DevInfo.Config.AndroidSettings.Sortierung = dm.Sortierung;
            (Ctrl as IMobileController).DevInfo.Config.AndroidSettings.LeereObjekte = dm.LeereObjekte;
            (Ctrl as IMobileController).DevInfo.Config.AndroidSettings.NichtFaelligeObjekte = dm.NichtFaelligeObjekte;
            (Ctrl as IMobileController).DevInfo.Config.AndroidSettings.ErledigteTermine = dm.ErledigteTermine;
            (Ctrl as IMobileController).DevInfo.Config.SaveSettings();

            // Finish comes before base.DoOnNext; by this point the settings are already saved.
            Finish();
            base.DoOnNext();
        }
    }
}
