/*
 * Shows the work list screen under its controller view id and turns the options item titled
 * Statistik into opening the statistics view; other items go to the base handling.
 */
using Android.App;
using Android.Views;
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

        // die Tagesstatistik der Arbeitsliste (ActStatistik)
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Matches by title text; a missing title yields null, which never equals the literal.
            if ("Statistik".Equals(item.TitleFormatted?.ToString()))
            {
                Ctrl.ViewGenerator.CreateView(Ctrl, UnitTypeDefs.VIEW_STATISTIK).Show();
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }
    }
}
