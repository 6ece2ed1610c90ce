/*
 * Fills a read-only detail view from the Mangel record currently being edited in the object data
 * module. Plain fields become texts, nullable dates are formatted as day.month.year or left empty,
 * and Lebensgefahr shows a fixed warning text. Two fields are resolved through other tables of the
 * same module: Erledigtid through DtEvidenz.Erledigt for the entry type, and Parteiid through
 * DtPartei.Parteien for the party. The controller is fetched from the application on every view
 * creation.
 */
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using AlvaDor.Engine;
using QuaneNo.Records;

namespace AlvaDor.Views
{
    public class FragmentMangelDetail : FragmentBase
    {
        /// <summary>
        /// No content travels in the arguments; OnCreateView reads everything from the edit record.
        /// </summary>
        public static FragmentMangelDetail NewInstance()
        {
            var frag = new FragmentMangelDetail { Arguments = new Bundle() };
            return frag;
        }

        public static FragmentMangelDetail NewInstance(string mangelNr, string inhalt, string vorschlag)
        {
            var frag = new FragmentMangelDetail { Arguments = new Bundle() };
            return frag;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // With no container to attach to, no view is inflated.
            if (container == null)
                return null;
            var fragView = inflater.Inflate(Resource.Layout.FragMangelDetail, container, false);
            var mapp = (IChimApplication)Activity.Application;
            var ctrl = mapp.GetController();
            var mangel = ctrl.Dm.DmObjekt.DtMangel.GetEditRecord();
    
                // With no edit record, the layout is returned with the texts it was inflated with.
                if (mangel != null)
                {
                    
                    fragView.FindViewById<TextView>(Resource.Id.txMdTitel).Text = mangel.Titel;
                    fragView.FindViewById<TextView>(Resource.Id.txMdNummer).Text = mangel.Nummer;
                    fragView.FindViewById<TextView>(Resource.Id.txMdInhalt).Text = mangel.Text;
                    fragView.FindViewById<TextView>(Resource.Id.txMdVorschlag).Text = mangel.Zusatz;
                    fragView.FindViewById<TextView>(Resource.Id.tvFrist).Text = mangel.Warndatum.HasValue ? mangel.Warndatum.Value.ToString("dd.MM.yyyy") : "";
                    var txStatus = fragView.FindViewById<TextView>(Resource.Id.txStatus);
                    // Status and Zuordnung views may be missing from the layout and are filled
                    // only when present.
                    if (txStatus != null)
                        txStatus.Text = mangel.StatusText;
                    var txZuordnung = fragView.FindViewById<TextView>(Resource.Id.txZuordnung);
                    if (txZuordnung != null)
                        txZuordnung.Text = mangel.Zuordnung;                    
                    fragView.FindViewById<TextView>(Resource.Id.tvErfassungsdatum).Text = mangel.Erstelldatum.HasValue ? mangel.Erstelldatum.Value.ToString("dd.MM.yyyy") : "";                                        
                    fragView.FindViewById<TextView>(Resource.Id.tvBehebungsdatum).Text = mangel.Behebungsdatum.HasValue ? mangel.Behebungsdatum.Value.ToString("dd.MM.yyyy") : "";      
                    fragView.FindViewById<TextView>(Resource.Id.txMdLebensgefahr).Text = mangel.Lebensgefahr ? "GEFAHR IN VERZUG" : "";                    
                    // If Erledigtid is set but no matching Erledigt entry exists, tvErfassungsart
                    // keeps its layout text rather than being cleared.
                    if (mangel.Erledigtid != null)
                    {
                        var rec = ctrl.Dm.DmObjekt.DtEvidenz.Erledigt.FirstOrDefault(p => p.Id == mangel.Erledigtid);
                        if (rec != null)
                        	fragView.FindViewById<TextView>(Resource.Id.tvErfassungsart).Text = rec.TextTermintyp;
                    }
                    else
                    	fragView.FindViewById<TextView>(Resource.Id.tvErfassungsart).Text = "";
                    // The party row is shown whenever Parteiid is set. If no matching party is
                    // found, tvPartei keeps its layout text.
                    if (mangel.Parteiid != null)
                    {
                        fragView.FindViewById<LinearLayout>(Resource.Id.linPartei).Visibility = ViewStates.Visible;
                        var rec = ctrl.Dm.DmObjekt.DtPartei.Parteien.FirstOrDefault(p => p.Id == mangel.Parteiid);
                        // Joins StiegeGeschossTuer and Titelname with a single space.
                        if (rec != null)
                            fragView.FindViewById<TextView>(Resource.Id.tvPartei).Text = rec.StiegeGeschossTuer + " " + rec.Titelname;
                    }
                    else
                        fragView.FindViewById<LinearLayout>(Resource.Id.linPartei).Visibility = ViewStates.Gone;
                }
            return fragView;
        }
    }
}
