/*
 * Shows the list of findings (Befunde) for the current object and forwards edit, delete and add
 * actions to the list fragment or to the form launcher. In dual-pane layout, selecting a finding
 * shows a PDF preview beside the list.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Util;
using PDF.Engine;

using LorleVel;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using BC=System.Collections;

namespace AlvaDor.Views
{
    [Activity(Label = "Befunde", Icon = "@drawable/icon")]
    public class ActBefund : ActivityDetailBase
    {
        public override int GetViewId()
        {
            return UnitTypeDefs.VIEW_BEFUND;
        }

        protected override void LoadContentView()
        {
            SetContentView(Resource.Layout.ActBefund);
        }

        protected override void ShowDetails(bool isSelected, object selectedItem)
        {
            // Only a RecordBefund is made the edit record; other selections leave it as it was.
            if (Ctrl.SelectedDetailRecord is RecordBefund setRecord)
            {
                Ctrl.Dm.DmObjekt.DtBefund.SetEditRecord(setRecord);
            }
            if (IsDualPane)
            {
                if (isSelected)
                {
                    ListePdfVorschau pf = ListePdfVorschau.NewInstance();
                    SwitchDetailsFragment(Resource.Id.details, pf);
                }
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            try
            {
                // The fragment is found by ID, so a layout without the list fragment skips the
                // refresh, and any exception is ignored.
                var fr = SupportFragmentManager.FindFragmentById(Resource.Id.befund_fragment) as ListeBefund;
                fr?.RefreshSelection();
            }
            catch (Exception)
            {

            }
        }

        public void DoDelete(object sender)
        {
            // Calls the base delete handler directly with button 0, not this class's override,
            // which forwards to the fragment.
            base.DeleteConfirmed(sender, new DialogClickEventArgs(0));
        }

        protected override bool DoOnEdit()
        {
            base.DoOnEdit();
            var fr = SupportFragmentManager.FindFragmentById(Resource.Id.befund_fragment) as ListeBefund;
            // Passes the fragment's current selection, or null when the fragment is missing.
            Ctrl.HandleAction(UnitTypeDefs.DCID_OPENBEFUND, fr?.GetSelection());
            return true;
        }

        protected override void DeleteConfirmed(object sender, DialogClickEventArgs dialogClickEventArgs)
        {
            try
            {
                var fr = SupportFragmentManager.FindFragmentById(Resource.Id.befund_fragment) as ListeBefund;
                fr?.DoDelete(sender);
            }
            catch (Exception)
            {

            }
        }

        protected override bool DoOnAdd()
        {
            // Starts the form with the object's master record and new parameters built from the
            // current object record; the base add behavior is not run here.
            var frmLauncher = new Helper.FrmLauncher(Ctrl, this, true, new List<IRecBase> { Ctrl.Dm.DmObjekt.MasterRecord });
            frmLauncher.StartFormular(null, new BefundParams(Ctrl, Ctrl.Dm.DmObjekt.RecordObjekt));
            return true;
        }

        public void After(object param)
        {
            // Runs the base add behavior that DoOnAdd does not call; the param value is not used.
            base.DoOnAdd();
        }
    }
}
