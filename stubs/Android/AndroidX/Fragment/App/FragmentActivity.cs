// Stand-in for AndroidX (AndroidX.Fragment.App.FragmentActivity): no Android runs here; an activity with fragments:
// its fragment manager follows its lifecycle, takes part in its options menu, and the back key pops the fragments'
// back stack before it finishes the activity.
using Android.App;
using Android.OS;
using Android.Views;

namespace AndroidX.Fragment.App
{
    public class FragmentActivity : Activity
    {
        public FragmentActivity()
        {
            SupportFragmentManager = new FragmentManager(this);
        }

        public FragmentManager SupportFragmentManager { get; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SupportFragmentManager.DispatchState(FragmentState.Created);
        }

        // the fragments' activity is created; what was committed so far is carried out; they start
        protected override void OnStart()
        {
            base.OnStart();
            SupportFragmentManager.DispatchState(FragmentState.ActivityCreated);
            SupportFragmentManager.ExecutePendingTransactions();
            SupportFragmentManager.DispatchState(FragmentState.Started);
        }

        // the fragments resume after the activity's OnResume, as Android's onPostResume does it
        internal override void PerformResume()
        {
            base.PerformResume();
            SupportFragmentManager.DispatchState(FragmentState.Resumed);
        }

        protected override void OnPause()
        {
            base.OnPause();
            SupportFragmentManager.DispatchState(FragmentState.Started);
        }

        protected override void OnStop()
        {
            base.OnStop();
            SupportFragmentManager.DispatchState(FragmentState.ActivityCreated);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            SupportFragmentManager.DispatchState(FragmentState.Initializing);
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // AndroidX puts the fragments' state into outState; this stub hands each fragment a
            // bundle of its own and puts nothing into outState.
            SupportFragmentManager.DispatchSaveInstanceState();
        }

        public override void OnBackPressed()
        {
            if (!SupportFragmentManager.PopBackStack()) base.OnBackPressed();
        }

        internal override bool CreatePanelMenu(IMenu menu) =>
            base.CreatePanelMenu(menu) | SupportFragmentManager.DispatchCreateOptionsMenu(menu, MenuInflater);

        // what the activity leaves goes to its fragments
        internal override bool MenuItemSelected(IMenuItem item) =>
            base.MenuItemSelected(item) || SupportFragmentManager.DispatchOptionsItemSelected(item);
    }
}
