/*
 * Detail variant of the check header: it sets IsDetailFragment and inflates
 * FragUeberpruefungHeader without attaching it to the container, inheriting everything else.
 */
using Android.OS;
using Android.Views;

namespace AlvaDor.Views 
{
    public class FragmentUeberpruefung : FragmentUeberpruefungHeader
    {
        #region Create NewInstance

        public static FragmentUeberpruefung NewInstance()
        {
            return new FragmentUeberpruefung { Arguments = new Bundle(), IsDetailFragment = true };
        }

        #endregion Create NewInstance

        protected override View InflateView(LayoutInflater inflater, ViewGroup container)
        {
            return inflater.Inflate(Resource.Layout.FragUeberpruefungHeader, container, false);
        }
    }
}
