using Android.App;
using LorleVel;

namespace AlvaDor.Views
{
    /// <summary>
    /// Die Arbeitsliste: ihr Inhalt ist FragmentArbeitsliste
    /// </summary>
    [Activity(Label = "Arbeitsliste", Icon = "@drawable/icon")]
    public class ActArbeitsliste : ActivityBase
    {
        public override int GetViewId()
        {
            return UnitTypeDefs.VIEW_ARBEITSLISTE;
        }

        protected override void LoadContentView()
        {
            SetContentView(Resource.Layout.ActArbeitsliste);
        }
    }
}
