/*
 * Activity that reads a from/to Kehrbuch number range from two text fields and passes it, with
 * Mitarbeiter, Monat and Jahr, to Dm.AddListenAuswahl as a Kehrbuch list selection, then finishes.
 */
using Android.App;
using Android.Views;
using AlvaDor;
using AlvaDor.Engine;
using AlvaDor.Views;
using Android.Widget;
using LorleVel;

namespace AlvaDor.Views
{
    [Activity(Label = "Kehrbuch laden", Icon = "@drawable/icon")]
    public class ActAuswahlKehrbuch : ActAuswahlBase
    {
        public override int GetViewId()
        {
            return (int)StartActivityForResultId.AuswKehrbuchLaden;
        }

        protected override void LoadContentView()
        {
            SetContentView(Resource.Layout.ActAuswahlObjekt);
        }

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);

            // Reuses the ActAuswahlObjekt layout, so the linBis row is hidden and both labels are
            // renamed from object numbers to Kehrbuch numbers.
            FindViewById<LinearLayout>(Resource.Id.linBis).Visibility = ViewStates.Invisible;
            FindViewById<TextView>(Resource.Id.lbObjekt).Text = "Von Kehrbuchnummer";
            FindViewById<TextView>(Resource.Id.lbObjekt1).Text = "Bis Kehrbuchnummer";
        }

        protected override void DoOnNext()
        {
            var von = FindViewById<Android.Widget.EditText>(Resource.Id.tvVonObjekt).Text;
            var bis = FindViewById<Android.Widget.EditText>(Resource.Id.tvBisObjekt).Text;

            Dm.AddListenAuswahl(UnitTypeDefs.ListenTyp.Kehrbuch, Mitarbeiter, von, bis, Monat, Jahr);

            // Finishing right after the call returns control to the activity that started this
            // one.
            Finish();
        }
    }
}
