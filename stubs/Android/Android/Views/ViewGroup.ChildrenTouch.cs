// Stand-in for the Android platform (Android.Views.ViewGroup, children and touch): no Android runs here; the children
// by position, a child added told to the group (OnViewAdded, ChildViewAdded), and whether the group leaves the touch
// events to its child, passed up to its own parents as Android does.
using System;

namespace Android.Views
{
    public abstract partial class ViewGroup
    {
        public int ChildCount => Children.Count;

        public View GetChildAt(int index) => index >= 0 && index < Children.Count ? Children[index] : null;

        public event EventHandler<ChildViewAddedEventArgs> ChildViewAdded;

        protected virtual void OnViewAdded(View child) => ChildViewAdded?.Invoke(this, new ChildViewAddedEventArgs(this, child));

        /// <summary>
        /// Never reset here; Android clears this flag when a new touch goes down.
        /// </summary>
        public bool DisallowInterceptTouchEvent { get; private set; }

        public void RequestDisallowInterceptTouchEvent(bool disallowIntercept)
        {
            DisallowInterceptTouchEvent = disallowIntercept;
            Parent?.RequestDisallowInterceptTouchEvent(disallowIntercept);
        }

        public class ChildViewAddedEventArgs : EventArgs
        {
            public ChildViewAddedEventArgs(View parent, View child)
            {
                Parent = parent;
                Child = child;
            }

            public View Parent { get; }

            public View Child { get; }
        }
    }
}
