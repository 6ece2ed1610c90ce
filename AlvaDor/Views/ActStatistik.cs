/*
 * Computes the day's statistics from the current work list and shows them. It writes the list
 * type, the counters, the number of objects, the working time, and a progress bar whose background
 * colour follows the computed Erledigungsfarbe. The working-time row is shown or hidden depending
 * on the ArbeitszeitAnzeigen setting. An exception anywhere in this setup is passed to the
 * ErrorCollector, so the screen keeps only the values set before the failure. The options button
 * forwards to Ctrl.DoOptions with this view's id.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using AlvaDor.Engine;
using BraneRa;
using LorleVel;

namespace AlvaDor.Views
{
    [Activity(Label = "Tagesstatistik")]
    public class ActStatistik : ActivityBase
    {
        public override int GetViewId()
        {
            return UnitTypeDefs.VIEW_STATISTIK;
        }
        protected override void LoadContentView()
        {
            SetContentView(Resource.Layout.ActStatistik);
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            try
            {
                var dmStatistik = new DataStatistik(Ctrl, Ctrl.Dm.DmArbeitsliste);
                // CalculateStatistik must run before any of the counters below are read.
                dmStatistik.CalculateStatistik();
                FindViewById<LinearLayout>(Resource.Id.llArbeitszeit).Visibility = Ctrl.DevInfo.Config.AndroidSettings.ArbeitszeitAnzeigen ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;
                // LI_TYPEN is indexed by Listentyp. An index outside the array throws, and the
                // catch below reports it.
                FindViewById<TextView>(Resource.Id.tbListentyp).Text = UnitTypeDefs.LI_TYPEN[Ctrl.Dm.DmArbeitsliste.Listentyp];
                FindViewById<TextView>(Resource.Id.tbGesamt).Text = dmStatistik.Count.ToString();
                FindViewById<TextView>(Resource.Id.tbNichtFaellig).Text = dmStatistik.CountNichtFaellig.ToString();
                FindViewById<TextView>(Resource.Id.tbLeer).Text = dmStatistik.CountLeer.ToString();
                FindViewById<TextView>(Resource.Id.tbErledigt).Text = dmStatistik.CountErledigt.ToString();
                FindViewById<TextView>(Resource.Id.tbVerweigerung).Text = dmStatistik.CountVerweigerung.ToString();
                FindViewById<TextView>(Resource.Id.tbOffen).Text = dmStatistik.CountOffen.ToString();
                FindViewById<TextView>(Resource.Id.tbObjekte).Text = dmStatistik.AnzahlObjekte.ToString();
                FindViewById<TextView>(Resource.Id.tbFaellig).Text = dmStatistik.CountFaellig.ToString();
                // The backslash keeps the colon literal in the custom hour:minute format.
                FindViewById<TextView>(Resource.Id.tbArbeitszeit).Text = string.Format("{0:hh\\:mm}", dmStatistik.Zeit);
                var prbar = FindViewById<ProgressBar>(Resource.Id.prBar);
                prbar.Progress = dmStatistik.ProzentErreicht;
                // At most one colour branch matches. If Farbe is none of these four values, the
                // bar keeps its default background. Faellig maps to the blue colour resource.
                if (dmStatistik.Farbe == DataStatistik.Erledigungsfarbe.Faellig) prbar.SetBackgroundColor(new Android.Graphics.Color(AndroidX.Core.Content.ContextCompat.GetColor(this.ApplicationContext, Resource.Color.erledigungsfarbe_blau)));
                if (dmStatistik.Farbe == DataStatistik.Erledigungsfarbe.Gelb) prbar.SetBackgroundColor(new Android.Graphics.Color(AndroidX.Core.Content.ContextCompat.GetColor(this.ApplicationContext, Resource.Color.erledigungsfarbe_gelb)));
                if (dmStatistik.Farbe == DataStatistik.Erledigungsfarbe.Rot) prbar.SetBackgroundColor(new Android.Graphics.Color(AndroidX.Core.Content.ContextCompat.GetColor(this.ApplicationContext, Resource.Color.erledigungsfarbe_rot)));
                if (dmStatistik.Farbe == DataStatistik.Erledigungsfarbe.Gruen) prbar.SetBackgroundColor(new Android.Graphics.Color(AndroidX.Core.Content.ContextCompat.GetColor(this.ApplicationContext, Resource.Color.erledigungsfarbe_gruen)));
                var btn = FindViewById<Button>(Resource.Id.btnOptionen);
                // The 0 passed along with the view id goes to DoOptions as it stands.
                btn.Click += (object sender, System.EventArgs e) => { Ctrl.DoOptions(this.GetViewId(), 0); };
            }
            catch (System.Exception ex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(ex, DalnoNor.MessageStatus.Error, null);
            }
        }
        protected override void DoOnNext()
        {
            // The base action runs first, and then the activity closes.
            base.DoOnNext();
            Finish();
        }
    }
}
