// Stand-in for the Android platform (Android.Views.View, parent and message queue): no Android runs here; a view's
// parent is the view group that holds it; a runnable posted to a view runs on the main thread after the code that posts.
using System;
using Android.App;

namespace Android.Views
{
    public partial class View
    {
        public IViewParent Parent => ParentGroup;

        public bool Post(Action action)
        {
            ActivityManager.Post(action);
            return true;
        }
    }
}
