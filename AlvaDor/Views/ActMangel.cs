/*
 * Shows the defects list of the current object and, on a dual-pane layout, the selected defect's
 * details beside it. ShowDetails first makes the controller's selected detail record the edit
 * record of the defect data table, so the detail fragment works on that entry. DoOnNext decides
 * how the screen is left. While a check is running or defect updates are pending, the flow
 * continues: through the controller's next step on dual pane, or through the signature screen on
 * single pane. Otherwise the activity just closes.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;

using QuaneNo.Records;
using JALVORO.Engine;
using JALVORO.Controller;
using RalbeDor;
using ValreVio;

namespace AlvaDor.Views
{
    [Activity(Label = "Mängel", Icon = "@drawable/icon")]
    public class ActMangel : ActivityDetailBase
    {
        public override int GetViewId()
        {
            return LorleVel.UnitTypeDefs.VIEW_MANGEL;
        }

        protected override void LoadContentView()
        {
            SetContentView(Resource.Layout.ActMangel);
        }

        protected override void ShowDetails(bool isSelected, Object selectedItem)
        {
            // The cast uses as, so when nothing or a record of another type is selected, mangel is
            // null and the previous edit record stays in place.
            RecordMangel mangel = Ctrl.SelectedDetailRecord as RecordMangel;
            if(mangel != null)
            {
                Ctrl.Dm.DmObjekt.DtMangel.SetEditRecord(mangel);
            }

            if (IsDualPane)
            {
                if (isSelected)
                { // Einzelheiten eines ausgewählten Mangels werden angezeigt ...
                    FragmentMangelDetail frgDetail = FragmentMangelDetail.NewInstance();
                    SwitchDetailsFragment(Resource.Id.details, frgDetail);
                }

                else
                { // ggf. steht der 1. Eintrag noch NICHT zur Auswahl ...
                    // With no selection, the base class fills the detail pane only in these two
                    // states; in any other state the pane is left unchanged.
                    if(Ctrl.Dm.DmObjekt.DtMangel.IstUeberpruefung)
                    { // ... es muss aber eine Detailanzeige vorgenommen werden ...
                        base.ShowDetails(false, selectedItem);
                    }

                    else if (Ctrl.Dm.DmObjekt.DtMangel.MaengelUpdatesPending)
                    {
                        base.ShowDetails(false, selectedItem);
                    }
                }
            }
        }

        protected override void DoOnNext()
        {
            if (Ctrl.Dm.DmObjekt.DtMangel.IstUeberpruefung || Ctrl.Dm.DmObjekt.DtMangel.MaengelUpdatesPending)
            {
                if (IsDualPane)
                {
                    Ctrl.DoNext(GetViewId(), 0, false);
                }

                else
                {
                    // On a single pane there is no detail pane to continue in, so the signature
                    // view is started through the controller as its own screen that reports a
                    // result back to this activity.
                    Ctrl.StartForResult(this, this, LorleVel.UnitTypeDefs.VIEW_UNTERSCHRIFT, LorleVel.UnitTypeDefs.ACTFORRESULT_UNTERSCHRIFT, null, null);
                }
            }

            else
            {
                Finish();
            }
        }
    }
}
