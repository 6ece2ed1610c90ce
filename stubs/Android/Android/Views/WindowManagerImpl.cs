// Stand-in for the Android platform (the device's window manager behind Android.Views.IWindowManager): no Android runs
// here; it keeps the windows that are on the screen (activities, dialogs, toasts), each as its root view, in the order
// they were added, the top one last; the host reads them to show the screen.
using System;
using System.Collections.Generic;

namespace Android.Views
{
    public sealed class WindowManagerImpl : Java.Lang.Object, IWindowManager
    {
        readonly List<View> views = new List<View>();

        internal WindowManagerImpl()
        {
        }

        public IReadOnlyList<View> Views => views;

        public void AddView(View view, ViewGroup.LayoutParams @params)
        {
            // Android throws Java exceptions (IllegalStateException, IllegalArgumentException)
            // here, not these .NET types.
            if (views.Contains(view)) throw new InvalidOperationException("View has already been added to the window manager.");
            view.LayoutParameters = @params;
            views.Add(view);
        }

        public void RemoveView(View view)
        {
            if (!views.Remove(view)) throw new ArgumentException("View not attached to window manager");
        }

        // the screen is cleared for a new app
        internal void RemoveAll() => views.Clear();
    }
}
