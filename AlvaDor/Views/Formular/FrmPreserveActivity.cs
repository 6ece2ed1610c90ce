/*
 * Calls the form data module's PreserveData when the activity is destroyed, before the base
 * teardown; subclasses override PreserveData to change or drop this.
 */
using Android.App;
using BraneRa;
using PDF.Engine;
using LorleVel;

namespace AlvaDor.Views.Formular
{
    [Activity(Label = "Activity", Icon = "@drawable/icon")]
    public abstract class FrmPreserveActivity : FrmActivityBase
    {
        protected override void OnDestroy()
        {
            PreserveData();
            base.OnDestroy();
        }

        protected virtual void PreserveData()
        {
            Dm?.PreserveData();
        }
    }
}
