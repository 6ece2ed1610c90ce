/*
 * Shows the firing-system record as a tabbed form: tab titles come from
 * FormatHelper.FeuerstaetteTitles and the pages are DetailsFragment instances created by the
 * nested wrapper. On creation it reads the controller's ExchangeObject, and a dictionary with a
 * positive "selection" opens that tab first. On resume it reselects the measurements tab so the
 * list reloads after returning from a measurement. Saving goes through the most recently created
 * fragment or, if none exists yet, saves the edit record directly and closes.
 */
using System.Collections.Generic;
using System.Linq;
using Android.App;
using AndroidX.Fragment.App;
using AlvaDor.Views.Activities;
using AlvaDor.Views.Helper;
using LorleVel;

namespace AlvaDor.Views.FormFix
{
    /// <summary>
    /// Maske der Feuerungsanlage in Reitern (Allgemein, Heizkessel, Brenner, Sonstige Anlagen, Kontaktinformationen,
    /// Messungen, Speichern; DetailsFragment); der Reiter "selection" aus den Parametern des Controllers zuerst
    /// </summary>
    [Activity(Label = "Feuerstätte", Icon = "@drawable/icon")]
    public class ActTabViewFeuer : StandardActivity
    {
        // Reiter der Messungen (FormatHelper.FeuerstaetteTitles)
        private const int TabMessungen = 5;

        public override int GetViewId()
        {
            return UnitTypeDefs.AID_FEUERUNGSANLAGEDETAILS;
        }

        protected override TabWrapperBase InitializeTabWrapper()
        {
            return new FeuerTabWrapper(this);
        }

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
            // A missing key, a zero or negative value, or any other ExchangeObject type leaves the
            // tab selection untouched.
            if (Ctrl.ExchangeObject is Dictionary<string, int> param && param.TryGetValue("selection", out int selection) && selection > 0)
                TabWrapper?.SelectTab(selection);
        }

        protected override void OnResume()
        {
            base.OnResume();
            // zurück aus der Messung: die Liste der Messungen zeigt die eben gespeicherte
            if (SelectedTabIndex == TabMessungen)
                TabWrapper.SelectTab(TabMessungen, true);
        }

        #region TabWrapper
        private class FeuerTabWrapper : TabWrapperBase
        {
            // Formulartyp der Feuerstätte (IDataTabView)
            private const int TypFeuer = 0;

            private readonly ActTabViewFeuer act;
            /// <summary>
            /// Set by LoadDetailsFragment each time a page is created, so SaveAndClose always
            /// delegates to the page created most recently.
            /// </summary>
            private DetailsFragment current;

            public FeuerTabWrapper(ActTabViewFeuer act) : base(act, act.Dm, act.Ctrl)
            {
                this.act = act;
            }

            protected override List<TabItem> LoadTabItems()
            {
                return FormatHelper.FeuerstaetteTitles.Select(t => new TabItem { Title = t.MyTitle, IconResource = t.ResImage, IconPath = t.ImagePath }).ToList();
            }

            protected override bool CheckMandatoryFields()
            {
                return Data.CheckMandatoryFields(TypFeuer);
            }

            protected override Fragment LoadDetailsFragment(int position)
            {
                return current = DetailsFragment.NewInstance(position);
            }

            protected override void SaveAndClose(object afterparam)
            {
                if (current != null)
                    current.SaveAndClose(afterparam);
                else
                {
                    // Fallback when no tab page has been created yet: the data module's edit
                    // record is saved as it stands and the activity closes.
                    act.Dm.SaveRecord(act.Dm.GetEditRecord());
                    act.Finish();
                }
            }
        }
        #endregion
    }
}
