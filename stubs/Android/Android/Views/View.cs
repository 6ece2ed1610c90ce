// Stand-in for the Android platform (Android.Views.View): no Android runs here; a view keeps its state, raises the
// events its code subscribes to, and is found by its id. No layout pass runs here: a view has the size that its layout
// parameters fix, and 0 where they leave it to the layout (match_parent, wrap_content).
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public partial class View : Java.Lang.Object
    {
        public const int NoId = -1;

        public View(Context context) : this(context, null)
        {
        }

        // a view inflated from a layout takes its id from android:id, and android:visibility and android:enabled
        public View(Context context, IAttributeSet attrs)
        {
            Context = context;
            var id = XmlAttributeSet.Android(attrs, "id");
            if (id != null) Id = ResourceIdManager.ResolveId(id);
            switch (XmlAttributeSet.Android(attrs, "visibility"))
            {
                case "gone":
                    Visibility = ViewStates.Gone;
                    break;
                case "invisible":
                    Visibility = ViewStates.Invisible;
                    break;
            }
            Enabled = XmlAttributeSet.Android(attrs, "enabled") != "false";
        }

        public Context Context { get; }

        public int Id { get; set; } = NoId;

        public ViewStates Visibility { get; set; } = ViewStates.Visible;

        // a disabled view takes no taps
        public bool Enabled { get; set; } = true;

        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        public Drawable Background { get; set; }

        public int Width => Math.Max(LayoutParameters?.Width ?? 0, 0);

        public int Height => Math.Max(LayoutParameters?.Height ?? 0, 0);

        public int PaddingLeft { get; private set; }

        public int PaddingTop { get; private set; }

        public int PaddingRight { get; private set; }

        public int PaddingBottom { get; private set; }

        // the view group that holds this view
        internal ViewGroup ParentGroup { get; set; }

        IOnClickListener onClick;

        // the object the app keeps with the view
        public Java.Lang.Object Tag { get; set; }

        // as on Xamarin.Android, the Click handlers are the view's one click listener, which SetOnClickListener replaces
        public event EventHandler Click
        {
            add
            {
                var handlers = onClick as ClickHandlers ?? new ClickHandlers();
                handlers.Handler += value;
                onClick = handlers;
            }
            remove
            {
                if (onClick is ClickHandlers handlers) handlers.Handler -= value;
            }
        }

        public void SetOnClickListener(IOnClickListener l) => onClick = l;

        public void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);

        public void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left;
            PaddingTop = top;
            PaddingRight = right;
            PaddingBottom = bottom;
        }

        // whether the view takes taps: it has a click listener (or is a button that acts on its own), or the code said so
        bool? clickable;

        public bool Clickable
        {
            get => clickable ?? ClickableByDefault;
            set => clickable = value;
        }

        internal virtual bool ClickableByDefault => onClick != null && !(onClick is ClickHandlers { Handler: null });

        // a click, as a tap on the view makes it: true when a handler took it
        public virtual bool PerformClick()
        {
            if (onClick == null) return false;
            onClick.OnClick(this);
            return true;
        }

        sealed class ClickHandlers : Java.Lang.Object, IOnClickListener
        {
            public EventHandler Handler;

            public void OnClick(View v) => Handler?.Invoke(v, EventArgs.Empty);
        }

        public T FindViewById<T>(int id) where T : View => (T)FindViewTraversal(id);

        internal virtual View FindViewTraversal(int id) => Id == id ? this : null;

        public interface IOnClickListener
        {
            void OnClick(View v);
        }

        public interface IOnTouchListener
        {
            bool OnTouch(View v, MotionEvent e);
        }
    }
}
