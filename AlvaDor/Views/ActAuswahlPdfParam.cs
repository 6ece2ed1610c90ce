/*
 * Builds a screen of up to three chained spinners that pick the parameters a PDF report needs,
 * then launches the report form with them. The parameter names come from the controller's
 * ExchangeObject; each one shows one spinner. Choosing an item in one spinner makes SetSelection
 * refill the next spinner, using what was chosen in the previous one (for example parties of an
 * object, then chimneys of a party). Every list is filtered through the PDF selector for the
 * current template. After the last parameter is resolved, masterParams holds the choice that
 * DoOnNext hands to the form launcher.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.OS;
using Android.Widget;
using PDF.Engine;
using PDF.Parser.Interfaces;
using PDF.Records.EntityEnhanced;
using LorleVel;
using static LorleVel.UnitTypeDefs;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using BriteDor;
using BraneRa;
using DGPartei = PDF.Records.EntityEnhanced.DGPartei;


namespace AlvaDor.Views
{
    [Activity(Label = "Parameterauswahl")]
    public class ActAuswahlPdfParam : ActivityBase
    {
        /// <summary>
        /// Each list is shared by one spinner adapter and its Parameterfield, so SetSelection's
        /// Clear and AddRange change both at once.
        /// </summary>
        private readonly List<IRecObjekt> ds1 = new List<IRecObjekt>();
        private readonly List<IRecObjekt> ds2 = new List<IRecObjekt>();
        private readonly List<IRecObjekt> ds3 = new List<IRecObjekt>();
        /// <summary>
        /// Holds one entry per spinner; its position in the list equals the entry's Index.
        /// </summary>
        private readonly List<Parameterfield> entries = new List<Parameterfield>();
        /// <summary>
        /// Stays empty unless the controller passes a List&lt;string&gt;; its Count decides how
        /// many spinners are used.
        /// </summary>
        private List<string> paramNames = new List<string>();
        /// <summary>
        /// Set to null whenever a level yields no records, which makes DoOnNext refuse to continue.
        /// </summary>
        private BefundParams masterParams;

        private IPdfSelector pdfSelector;

        protected IPdfSelector PdfSelector
        {
            get
            {
                // Resolved on first use and cached; if the data module is not an IPdfSelector, the
                // null result is not cached and the lookup runs again on the next access.
                return pdfSelector ?? LoadPdfSelector();
            }
        }

        private IPdfSelector LoadPdfSelector()
        {
            pdfSelector = Ctrl.DataProvider.GetDataModul("SelectorDataObjekt") as IPdfSelector;
            return pdfSelector;
        }

        // FrmLauncher startet die Parameterauswahl als View 165 (ACTFORRESULT_PDFPARAM)
        public override int GetViewId() => 165;

        protected override void DoOnNext()
        {
            base.DoOnNext();
            if (masterParams != null)
            {
                // A parameter set with neither Id nor Objekt counts as no selection.
                if (masterParams.Id.HasValue || masterParams.Objekt != null)
                {
                    // Copies values from the template's previous parameters before the form is
                    // started.
                    masterParams.CopyFromPrevious(DataVorlagen.BefundParams);
                    var frmLauncher = new Helper.FrmLauncher(Ctrl, this, true, null);
                    frmLauncher.StartFormular(masterParams);
                }
                else
                {
                    Ctrl.DisplayMessage("Bitte überprüfen Sie Ihre Auswahl!", "Fehler", MessageTyp.info);
                }
            }
            else
            {
                Ctrl.DisplayMessage("Bitte überprüfen Sie Ihre Auswahl!", "Fehler", MessageTyp.info);
            }
        }

        protected override void LoadContentView()
        {
            SetContentView(Resource.Layout.ActAuswahlPdfParam);
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            var sp = FindViewById<Spinner>(Resource.Id.pdfparam1_spinner);
            sp.Adapter = new Adapter.AdpRecAuswahl(new AdapterHostInfo(this, GetViewId(), false), ds1, false);
            sp.ItemSelected += SpParameterSelected;
            entries.Add(new Parameterfield(sp, FindViewById<TextView>(Resource.Id.pdfparam1_textview), 0, ds1));

            sp = FindViewById<Spinner>(Resource.Id.pdfparam2_spinner);
            sp.Adapter = new Adapter.AdpRecAuswahl(new AdapterHostInfo(this, GetViewId(), false), ds2, false);
            sp.ItemSelected += SpParameterSelected;
            entries.Add(new Parameterfield(sp, FindViewById<TextView>(Resource.Id.pdfparam2_textview), 1, ds2));

            sp = FindViewById<Spinner>(Resource.Id.pdfparam3_spinner);
            sp.Adapter = new Adapter.AdpRecAuswahl(new AdapterHostInfo(this, GetViewId(), false), ds3, false)
            {
                Takeable = true
            };
            sp.ItemSelected += SpParameterSelected;
            entries.Add(new Parameterfield(sp, FindViewById<TextView>(Resource.Id.pdfparam3_textview), 2, ds3));
            var controller = ((IChimApplication)Application).GetController();

            // Without a name list, all three spinners stay visible and empty.
            if (!(controller.ExchangeObject is List<string>)) return;
            paramNames = (List<string>)controller.ExchangeObject;

            //etwas leerzeichen entfernen!
            for (var i = 0; i < paramNames.Count; i++)
            {
                // Normalised so the upper-case case labels in SetSelection match input such as "
                // Partei".
                paramNames[i] = paramNames[i].ToUpper().Trim();
            }

            // An OBJEKT first parameter is prefilled with the current object record, so the first
            // list has a value before anything is chosen.
            if (paramNames.First().Equals("OBJEKT"))
            {
                entries[0].Objekt = controller.Dm.DmObjekt.DtObjekt.Objekt.First().Objekt;
                entries[0].Id = controller.Dm.DmObjekt.DtObjekt.Objekt.First().Id;
            }
            // Null selects level 0, so the first spinner is filled before the loop fills the ones
            // after it.
            SetSelection(null);
            for (var i = 0; i < paramNames.Count; i++)
            {
                entries[i].SetVisibility(Android.Views.ViewStates.Visible);
                // Each call refills the level after i; the call for the last level does not load a
                // list but resolves masterParams.
                SetSelection(entries[i]);
            }
            // Spinners past the number of parameter names are hidden.
            for (var i = paramNames.Count; i < entries.Count; i++)
            {
                entries[i].SetVisibility(Android.Views.ViewStates.Gone);
            }
        }

        private void SetSelection(Parameterfield selected)
        {
            try
            {
                // The level to fill is the one after the spinner that changed. With three names,
                // selected.Index 0 gives idx 1 (ds2), and null gives idx 0 (ds1).
                int idx = ((selected != null) ? selected.Index : -1) + 1;
                List<IRecObjekt> ds;
                // An idx equal to paramNames.Count means the last spinner changed, so no list
                // follows and the default branch runs.
                switch (idx < paramNames.Count ? idx : -1)
                {
                    case 0:
                        ds = ds1;
                        break;
                    case 1:
                        ds = ds2;
                        break;
                    case 2:
                        ds = ds3;
                        break;
                    default:
                        {
                            // Takes the record in the last spinner whose Id matches the stored
                            // choice and builds masterParams straight from it.
                            ds = selected?.Ds;
                            var ia = ds?.FirstOrDefault(p => p.Id == selected.Id);
                            if (ia != null)
                            {
                                masterParams = new BefundParams(Ctrl, ia)
                                {
                                    Objekt = ia.Objekt,
                                    Id = ia.Id
                                };
                                return;
                            }
                            break;
                        }
                }
                // Labels the spinner with its parameter name followed by a colon.
                entries[idx].Tv.Text = paramNames[idx] + ":";
                if (ds == null) return;
                // The old items are dropped before reloading, because the list instance is also
                // the adapter's data.
                ds.Clear();
                var known = true;
                switch (paramNames[idx])
                {
                    case "OBJEKT":
                        ds.AddRange(PdfSelector.LoadObjekte(Ctrl.Dm.DmObjekt.DtObjekt.Objekt[0].Objekt).Cast<IRecObjekt>());
                        break;
                    // Ids -2 and -1 in the previous entry stand for "all" and "whole object". Both
                    // read from entries[0].Objekt; any other Id reads from the previous entry's
                    // own Objekt.
                    case "FEUERSTAETTE":
                        if (idx > 0)
                        {
                            if (entries[idx - 1].Id == -2)
                            {
                                ds.AddRange(PdfSelector.LoadFeuerstaettenFromAll(entries[0].Objekt).Cast<IRecObjekt>());
                            }
                            else if (entries[idx - 1].Id == -1)
                            {
                                ds.AddRange(PdfSelector.LoadFeuerstaettenFromObjekt(entries[0].Objekt).Cast<IRecObjekt>());
                            }
                            else
                            {
                                ds.AddRange(PdfSelector.LoadFeuerstaettenFromPartei(entries[idx - 1].Objekt).Cast<IRecObjekt>());
                            }
                        }
                        break;
                    case "TERMINERLEDIGT":
                        if (idx > 0)
                        {
                            if (entries[idx - 1].Id == -2)
                            {
                                ds.AddRange(PdfSelector.LoadTerminErledigtFromAll(entries[0].Objekt).Cast<DGTerminErledigt>());
                            }
                            else if (entries[idx - 1].Id == -1)
                            {
                                ds.AddRange(PdfSelector.LoadTerminErledigtFromObjekt(entries[0].Objekt).Cast<DGTerminErledigt>());
                            }
                            else
                            {
                                ds.AddRange(PdfSelector.LoadTerminErledigtFromPartei(entries[idx - 1].Objekt).Cast<DGTerminErledigt>());
                            }
                        }
                        break;
                    case "LEISTUNG":
                        // Leistungen also depend on the file name of the selected template.
                        if (idx > 0) ds.AddRange(PdfSelector.LoadLeistungenFromAll(entries[idx - 1].Objekt, DataVorlagen.SelectedVl.FileInfo.Name).Cast<DGLeistung>());
                        break;
                    case "PARTEI":
                        if (idx > 0) ds.AddRange(PdfSelector.LoadParteien(entries[idx - 1].Objekt).Cast<DGPartei>());
                        break;
                    case "RAUCHFANG":
                        if (idx > 0)
                        {
                            if (entries[idx - 1].Id == -2)
                            {
                                ds.AddRange(PdfSelector.LoadRauchfaengeFromAll(entries[0].Objekt).Cast<DGRauchfang>());
                            }
                            else if (entries[idx - 1].Id == -1)
                            {
                                ds.AddRange(PdfSelector.LoadRauchfaengeFromObjekt(entries[0].Objekt).Cast<IRecObjekt>());
                            }
                            else
                            {
                                ds.AddRange(PdfSelector.LoadRauchfaengeFromPartei(entries[idx - 1].Objekt).Cast<IRecObjekt>());
                            }
                        }
                        break;
                    // For an unknown name nothing is loaded, so the cleared list stays empty and
                    // the empty-result branch below clears this level.
                    default:
                        known = false;
                        break;
                }
                var filteredTable = ds;
                if (known)
                {
                    // Casts to IRecBase for FilterTable and casts back with as IRecObjekt; the
                    // adapter only sees the filtered list.
                    filteredTable = PdfSelector.FilterTable(ds.
                                        Select(c => c as IRecBase).ToList(), paramNames[idx],
                                        DataVorlagen.SelectedVl).ConvertAll(o => o as IRecObjekt);
                    ((Adapter.AdpRecAuswahl)entries[idx].Spinner.Adapter).ReloadDataSet(filteredTable);
                }

                // With no candidates, this level's choice and masterParams are cleared, so Next
                // shows the error message.
                if (filteredTable.Count == 0)
                {
                    entries[idx].Objekt = null;
                    entries[idx].Id = null;
                    masterParams = null;
                    return;
                }

                // The first filtered record becomes this level's default choice.
                SetEntryItem(idx, filteredTable[0]);

                // The record at this level supplies the context, while Objekt and Id come from the
                // last parameter's entry. That entry may still hold an older choice until its own
                // level is reloaded.
                masterParams = new BefundParams(Ctrl, filteredTable[0])
                {
                    Objekt = entries[paramNames.Count - 1].Objekt,
                    Id = entries[paramNames.Count - 1].Id
                };
            }
            catch (Exception ex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(ex, DalnoNor.MessageStatus.Error, null);
            }
        }

        private void SetEntryItem(int index, IRecObjekt selectedItem)
        {
            // Ignores a missing item or an index past the three entries.
            if (selectedItem == null || index >= entries.Count) return;
            entries[index].Objekt = selectedItem.Objekt;
            entries[index].Id = selectedItem.Id;
        }

        private void SpParameterSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // Matches the spinner that raised the event; if none matches, selected is null and
            // SetSelection reloads the first level.
            var selected = entries.FirstOrDefault(entry => entry.Spinner.Equals(sender));

            if (selected != null)
            {
                // If the item at the position is not an IRecObjekt, the entry keeps its previous
                // Objekt and Id, and the following levels are still reloaded.
                var selectedItem = ((ISelectableAdapter)selected.Spinner.Adapter).GetItemAtPosition(e.Position) as IRecObjekt;
                if (selectedItem != null)
                {
                    selected.Objekt = selectedItem.Objekt;
                    selected.Id = selectedItem.Id;
                }
            }
            SetSelection(selected);
        }
    }

    /// <summary>
    /// Bundles one spinner, its label, its level number and its shared data list with the record
    /// chosen in it.
    /// </summary>
    internal class Parameterfield
    {
        public Parameterfield(Spinner spinner, TextView tv, int index, List<IRecObjekt> ds)
        {
            Spinner = spinner;
            Tv = tv;
            Ds = ds;
            Index = index;
        }

        /// <summary>
        /// The current choice. An Id of -1 or -2 is read by SetSelection as the whole object or all
        /// records.
        /// </summary>
        public string Objekt { get; set; }
        public int? Id { get; set; }

        public Spinner Spinner { get; }

        public TextView Tv { get; }

        public int Index { get; }
        public List<IRecObjekt> Ds { get; }

        /// <summary>
        /// Shows or hides the label together with the spinner so that no label is left alone.
        /// </summary>
        public void SetVisibility(Android.Views.ViewStates visible)
        {
            Spinner.Visibility = visible;
            Tv.Visibility = visible;
        }
    }
}
