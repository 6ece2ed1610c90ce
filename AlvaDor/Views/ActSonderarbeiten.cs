/*
 * Shows special jobs through the appointment list logic of ActTermineBasis, adding only its own
 * view id and layout.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using Android.Widget;

using FAB = AndroidX.AppCompat.Widget.AppCompatImageButton;
using JALVORO.Engine;
using JALVORO.Controller;

namespace AlvaDor.Views
{
    [Activity(Label = "Sonderarbeiten", Icon = "@drawable/icon")]
    public class ActSonderarbeiten : ActTermineBasis
    {
        public override int GetViewId()
        {
            return LorleVel.UnitTypeDefs.VIEW_SONDERARBEITEN;
        }

        protected override void LoadContentView()
        {
            SetContentView(Resource.Layout.ActSonderarbeiten);
        }
    }
}
