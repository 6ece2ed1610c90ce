/*
 * Activity listing parties whose selection drives the detail data. ShowDetails makes the selected
 * RecordPartei the edit record of DtPartei and the filter record of DtAnlage. On dual-pane screens
 * it also replaces the details pane with a new ListeFeuer fragment.
 */
using Android.Views;
using AlvaDor.Engine;

namespace AlvaDor.Views
{
    using Android.App;
    using LorleVel;
    using QuaneNo.Records;

    [Activity(Label = "Parteien", Icon = "@drawable/icon")]
    public class ActPartei : ActivityDetailBase
    {
        public override int GetViewId()
        {
            return (int)StartActivityForResultId.ListePartei;
        }

        protected override void LoadContentView()
        {
            SetContentView(Resource.Layout.ActPartei);
        }

        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            // The Next item is enabled before the base menu preparation runs.
            EnableMenuItem(menu.FindItem(Resource.Id.itemWeiter));

            return base.OnPrepareOptionsMenu(menu);
        }

        protected override void ShowDetails(bool isSelected, object selectedItem)
        {
            var recordPartei = Ctrl.SelectedDetailRecord as RecordPartei;
            if (null != recordPartei)
            {
                Ctrl.Dm.DmObjekt.DtPartei.SetEditRecord(recordPartei);
                Ctrl.Dm.DmObjekt.DtAnlage.SetFilterRecord(recordPartei);
            }

            // On single-pane screens only the records are updated and no fragment is shown.
            if (IsDualPane)
            {
                var feuer = ListeFeuer.NewInstance();
                SwitchDetailsFragment(Resource.Id.details, feuer);
            }
        }
    }
}
