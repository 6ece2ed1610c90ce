// Stand-in for AndroidX (AndroidX.Fragment.App.Fragment): no Android runs here; a part of an activity's screen, driven
// by the activity's fragment manager through its lifecycle (created, its view made and put into its container, the
// activity created, started, resumed, and back down); a lifecycle method that an override does not call through to
// fails as on Android. A fragment with an options menu adds its items to the activity's menu.
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Util;
using Android.Views;

namespace AndroidX.Fragment.App
{
    public class Fragment : Java.Lang.Object
    {
        bool hasOptionsMenu;

        public Context Context { get; internal set; }

        public FragmentActivity Activity { get; internal set; }

        public FragmentManager FragmentManager { get; internal set; }

        public Bundle Arguments { get; set; }

        public View View { get; internal set; }

        // the id of its container (or, for a fragment of a layout, its android:id), and its tag
        public int Id { get; internal set; }

        public string Tag { get; internal set; }

        public bool IsAdded => Activity != null && FragmentManager.Fragments.Contains(this);

        public Resources Resources => (Context ?? throw new Java.Lang.IllegalStateException($"Fragment {this} not attached to a context.")).Resources;

        public bool HasOptionsMenu
        {
            get => hasOptionsMenu;
            set
            {
                if (hasOptionsMenu == value) return;
                hasOptionsMenu = value;
                if (IsAdded) Activity.InvalidateOptionsMenu();
            }
        }

        internal FragmentState State { get; set; }

        internal int ContainerId { get; set; }

        internal bool FromLayout { get; set; }

        // the state saved when its activity was stopped, handed back when it is made anew
        internal Bundle SavedState { get; private set; }

        // the options menu the fragment last added its items to
        internal IMenu OptionsMenu { get; private set; }

        internal bool Called { get; set; }

        public void StartActivityForResult(Intent intent, int requestCode) =>
            (Activity ?? throw new Java.Lang.IllegalStateException($"Fragment {this} not attached to Activity")).StartActivityFromFragment(this, intent, requestCode);

        #region Lifecycle

        public virtual void OnCreate(Bundle savedInstanceState) => Called = true;

        // no view of its own unless the fragment makes one
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnActivityCreated(Bundle savedInstanceState) => Called = true;

        public virtual void OnStart() => Called = true;

        public virtual void OnResume() => Called = true;

        public virtual void OnPause() => Called = true;

        public virtual void OnStop() => Called = true;

        public virtual void OnDestroyView() => Called = true;

        public virtual void OnDetach() => Called = true;

        /// <summary>
        /// An override that skips this base keeps no saved state in this stub, while AndroidX keeps
        /// the bundle either way.
        /// </summary>
        public virtual void OnSaveInstanceState(Bundle outState) => SavedState = outState;

        // the inflater its view is made with
        internal virtual LayoutInflater GetLayoutInflater(Bundle savedInstanceState) => LayoutInflater.From(Activity);

        #endregion

        #region Menu and results

        public virtual void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater) => OptionsMenu = menu;

        // the fragment's own handling of an item; none here
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        public virtual bool OnContextItemSelected(IMenuItem item) => false;

        public virtual void OnActivityResult(int requestCode, int resultCode, Intent data) =>
            Log.Debug("FragmentManager", $"Fragment {this} received the following in onActivityResult(): requestCode: {requestCode} resultCode: {resultCode} data: {data}");

        #endregion

        public override string ToString() => $"{GetType().Name}{{{GetHashCode():x}}}" + (Id != 0 ? $" id=0x{Id:x}" : "") + (Tag != null ? $" tag={Tag}" : "");
    }

    // where a fragment is in its lifecycle, in its manager's steps
    internal enum FragmentState
    {
        Initializing,
        Created,
        ActivityCreated,
        Started,
        Resumed
    }
}
