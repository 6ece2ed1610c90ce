/*
 * Shows a FragmentFotoDetail in the activity's root content container and provides no options menu
 * items.
 */
using Android.App;
using Android.OS;
using Android.Views;

namespace AlvaDor.Views
{
    [Activity(Label = "Foto Details", Icon = "@drawable/icon")]
    public class ActFotoDetail : ActivityBase
    {
        public override int GetViewId()
        {
            return LorleVel.UnitTypeDefs.VIEW_FOTODETAILS;
        }
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            var fragFotoDetail = FragmentFotoDetail.NewInstance();
            SwitchDetailsFragment(Android.Resource.Id.Content, fragFotoDetail);
        }
        /// <summary>
        /// Returns true without adding items and without calling the base method.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            return true;
        }
    }
}
