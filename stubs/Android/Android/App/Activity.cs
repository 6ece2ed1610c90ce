// Stand-in for the Android platform (Android.App.Activity): no Android runs here; an activity has its window, whose
// content frame holds its views; RunOnUiThread runs the action at once on the main thread (the host's), from another
// thread it posts it as a message for the main thread.
// The activity manager (ActivityManager) makes it from its Intent and drives its lifecycle; each lifecycle method of the
// base records the state reached, and one that an override does not call through to fails as on Android. Its options
// menu is built (OnCreateOptionsMenu, then OnPrepareOptionsMenu) once it is first on the screen and again, after the
// code that asked, on InvalidateOptionsMenu.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Util;
using Android.Views;

namespace Android.App
{
    public class Activity : Context
    {
        Window window;
        string title;
        bool called;
        MenuBuilder optionsMenu;
        bool menuPosted;
        bool menuBuilt;
        int nextRequestSlot = 1;
        Activity resultTo;
        int resultRequestCode;
        Result resultCode = Result.Canceled;
        Intent resultData;
        readonly List<(int RequestCode, Result ResultCode, Intent Data)> pendingResults = new List<(int, Result, Intent)>();

        public Window Window => window ??= new Window(this);

        public ScreenOrientation RequestedOrientation { get; set; } = ScreenOrientation.Unspecified;

        public Intent Intent { get; set; }

        public Application Application { get; private set; }

        public string Title
        {
            get => title;
            set
            {
                title = value;
                TitleChanged?.Invoke(value);
            }
        }

        public bool IsFinishing { get; private set; }

        // the first activity of the app's task: the one the program's start opened
        public bool IsTaskRoot => ActivityManager.Activities.Count > 0 && ActivityManager.Activities[0] == this;

        public MenuInflater MenuInflater => new MenuInflater(this);

        public LayoutInflater LayoutInflater => LayoutInflater.From(this);

        internal ActivityState State { get; private set; }

        // the options menu as last built, null while none is shown
        internal MenuBuilder OptionsMenu => optionsMenu;

        // for the action bar that shows the title and the menu
        internal event Action<string> TitleChanged;

        internal event Action<MenuBuilder> MenuBuilt;

        internal void Attach(Application application, Intent intent, string label, Activity caller, int requestCode)
        {
            Application = application;
            Intent = intent;
            title = label;
            resultTo = caller;
            resultRequestCode = requestCode;
        }

        public T FindViewById<T>(int id) where T : View => Window.FindViewById<T>(id);

        public View FindViewById(int id) => Window.FindViewById<View>(id);

        public void RunOnUiThread(Action action)
        {
            if (System.Threading.Thread.CurrentThread == MainThreadContext.MainThread) action();
            else ActivityManager.Post(action);
        }

        public void SetContentView(int layoutResID) =>
            Window.SetContentView(LayoutInflater.From(this).Inflate(layoutResID, Window.ContentParent, false));

        public void SetContentView(View view) => Window.SetContentView(view);

        public void StartActivityForResult(Intent intent, int requestCode)
        {
            ActivityManager.Resolve(intent);
            var copy = new Intent(intent);
            ActivityManager.Post(() => ActivityManager.Launch(copy, this, requestCode));
        }

        public void SetResult(Result resultCode) => SetResult(resultCode, null);

        public void SetResult(Result resultCode, Intent data)
        {
            this.resultCode = resultCode;
            resultData = data;
        }

        public void Finish()
        {
            if (IsFinishing) return;
            IsFinishing = true;
            ActivityManager.Post(() => ActivityManager.Remove(this));
        }

        public void InvalidateOptionsMenu()
        {
            if (menuPosted) return;
            menuPosted = true;
            ActivityManager.Post(BuildOptionsMenu);
        }

        #region Lifecycle

        protected virtual void OnCreate(Bundle savedInstanceState) => Reached(ActivityState.Created);

        protected virtual void OnStart() => Reached(ActivityState.Started);

        protected virtual void OnResume() => Reached(ActivityState.Resumed);

        protected virtual void OnPause() => Reached(ActivityState.Started);

        protected virtual void OnStop() => Reached(ActivityState.Created);

        protected virtual void OnDestroy() => Reached(ActivityState.Destroyed);

        // a new intent for an activity already on top (it keeps its Intent); fragments may be committed again
        protected virtual void OnNewIntent(Intent intent) => StateSaved = false;

        // the state is saved when the activity is stopped (and not finishing); after that, fragment transactions can
        // only be committed allowing the state's loss, until the activity is started again
        protected virtual void OnSaveInstanceState(Bundle outState) => StateSaved = true;

        internal bool StateSaved { get; private set; }

        void Reached(ActivityState state)
        {
            called = true;
            State = state;
            if (state == ActivityState.Started) StateSaved = false;
        }

        void Perform(Action callback, string name)
        {
            called = false;
            callback();
            if (!called) throw new SuperNotCalledException($"Activity {GetType().FullName} did not call through to super.{name}()");
        }

        internal void PerformCreate(Bundle savedInstanceState) => Perform(() => OnCreate(savedInstanceState), "onCreate");

        internal void PerformStart() => Perform(OnStart, "onStart");

        internal virtual void PerformResume()
        {
            Perform(OnResume, "onResume");
            if (!menuBuilt) InvalidateOptionsMenu();
        }

        internal void PerformPause() => Perform(OnPause, "onPause");

        internal void PerformStop()
        {
            Perform(OnStop, "onStop");
            if (!IsFinishing) OnSaveInstanceState(new Bundle());
        }

        internal void PerformDestroy() => Perform(OnDestroy, "onDestroy");

        internal void PerformNewIntent(Intent intent) => OnNewIntent(intent);

        // back on the screen after the activity above it finished: started again, handed the results it waits for, resumed
        internal void BringToFront()
        {
            if (State == ActivityState.Created) PerformStart();
            var results = pendingResults.ToArray();
            pendingResults.Clear();
            foreach (var (requestCode, code, data) in results) OnActivityResult(requestCode, code, data);
            if (!IsFinishing) PerformResume();
        }

        // the result set by SetResult goes to the activity that started this one for a result
        internal void SendResult()
        {
            if (resultTo != null && resultRequestCode >= 0 && resultTo.State != ActivityState.Destroyed)
                resultTo.pendingResults.Add((resultRequestCode, resultCode, resultData));
        }

        #endregion

        #region Results

        readonly Dictionary<int, AndroidX.Fragment.App.Fragment> fragmentRequests = new Dictionary<int, AndroidX.Fragment.App.Fragment>();

        // a fragment's request carries its own code in the low 16 bits, and the fragment's slot above them
        internal void StartActivityFromFragment(AndroidX.Fragment.App.Fragment fragment, Intent intent, int requestCode)
        {
            if ((requestCode & 0xffff0000) != 0) throw new ArgumentException("Can only use lower 16 bits for requestCode");
            int slot = nextRequestSlot++;
            fragmentRequests[slot] = fragment;
            StartActivityForResult(intent, (slot << 16) + requestCode);
        }

        // a result for a request that a fragment made goes to that fragment
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (!fragmentRequests.Remove(requestCode >> 16, out var fragment)) return;
            fragment.OnActivityResult(requestCode & 0xffff, (int)resultCode, data);
        }

        #endregion

        #region Menu and keys

        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;

        public virtual bool OnPrepareOptionsMenu(IMenu menu) => true;

        // the activity's own handling of an item; none here: what it leaves goes to its fragments
        public virtual bool OnOptionsItemSelected(IMenuItem item) => false;

        public virtual void OnBackPressed() => Finish();

        internal virtual bool CreatePanelMenu(IMenu menu) => OnCreateOptionsMenu(menu);

        internal virtual bool MenuItemSelected(IMenuItem item) => OnOptionsItemSelected(item);

        // the menu's panel opens (the overflow, or the menu of an activity without action bar): it is prepared again
        internal void OpenOptionsMenu()
        {
            if (optionsMenu == null) return;
            if (!OnPrepareOptionsMenu(optionsMenu)) optionsMenu = null;
            MenuBuilt?.Invoke(optionsMenu);
        }

        // the menu is made anew: created, prepared, and shown when both say so
        void BuildOptionsMenu()
        {
            menuPosted = false;
            if (State == ActivityState.Destroyed) return;
            menuBuilt = true;
            var menu = new MenuBuilder(this);
            optionsMenu = CreatePanelMenu(menu) && OnPrepareOptionsMenu(menu) ? menu : null;
            MenuBuilt?.Invoke(optionsMenu);
        }

        #endregion
    }
}
