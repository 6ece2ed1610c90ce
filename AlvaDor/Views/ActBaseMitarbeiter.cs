/*
 * Base activity that takes the shared DataModul from Ctrl.Dm and, when the layout contains
 * spMitarbeiter, binds that spinner to an adapter over Dm.Mitarbeiter. The selected name is kept
 * in sync both ways: the Mitarbeiter setter moves the spinner to that name's position, and the
 * spinner's selection handler writes the chosen item's name back.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using AlvaDor;
using AlvaDor.Engine;
using AlvaDor.Views;
using BraneRa;
using BriteDor;
using LorleVel;

namespace AlvaDor.Views
{
    [Activity(Label = "ActivityAuswahlBase")]
    public class ActBaseMitarbeiter : ActivityBase
    {
        private AdpKennung aas;
        private string mitarbeiter;
        private Spinner spMitarbeiter;
        private DataModul dm;

        protected DataModul Dm
        {
            get { return dm; }
        }

        protected string Mitarbeiter
        {
            get { return mitarbeiter; }
            set
            {
                mitarbeiter = value;

                var pos = aas.GetNamePos(value);
                spMitarbeiter.SetSelection(pos);
            }
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            dm = Ctrl.Dm;

            spMitarbeiter = FindViewById<Spinner>(Resource.Id.spMitarbeiter);
            // Layouts without this spinner are allowed; then no adapter is created and the
            // selection handler is never attached.
            if (null != spMitarbeiter)
            {
                spMitarbeiter.ItemSelected += SpMitarbeiterSelected;

                aas = new AdpKennung(new AdapterHostInfo(this, GetViewId(), false), Dm.Mitarbeiter, true);
                spMitarbeiter.Adapter = aas;
            }
        }

        private void SpMitarbeiterSelected(object sender, Android.Widget.AdapterView.ItemSelectedEventArgs e)
        {
            mitarbeiter = aas.GetItemAtPosition(e.Position).Name;
        }
    }
}
