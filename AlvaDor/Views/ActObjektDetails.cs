/*
 * Shows the details of one object and closes itself when the controller reports change 518. The
 * base class handles that notification first. The options menu override returns true without
 * adding items.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using Android.Widget;

using FAB = AndroidX.AppCompat.Widget.AppCompatImageButton;
using static LorleVel.ControllerBase;

namespace AlvaDor.Views
{
    [Activity(Label = "Objekt", Icon = "@drawable/icon")]
    public class ActObjektDetails : ActivityBase
    {
        public override int GetViewId()
        {
            return LorleVel.UnitTypeDefs.VIEW_OBJEKT;
        }

        protected override void LoadContentView()
        {
            SetContentView(Resource.Layout.ActObjektDetails);
        }

        protected override void Ctrl_OnNotifyChange(object sender, NotifyChangeEventArgs e)
        {
            // The base handler runs first, so its own reaction to the notification happens before
            // Finish closes the screen.
            base.Ctrl_OnNotifyChange(sender, e);
            
            switch(e.ChangeId)
            {
                case 518: // Kehrbuchobjekt wurde aktualisiert ...
                    Finish();
                    break;
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            return true;
        }
    }
}
