// Stand-in for the Android platform (Android.Views.Window): no Android runs here; a window's views (its decor view,
// holding the content frame with id android:id/content) and its attributes. The decor view knows its window, and the
// window the dialog it belongs to, if any (the host reads them to show the screen).
using Android.Content;
using Android.Widget;

namespace Android.Views
{
    public partial class Window : Java.Lang.Object
    {
        readonly FrameLayout decor;
        readonly FrameLayout content;
        WindowManagerLayoutParams attributes = new WindowManagerLayoutParams();

        public Window(Context context)
        {
            decor = new Decor(context, this);
            content = new FrameLayout(context) { Id = Android.Resource.Id.Content };
            decor.AddView(content);
            decor.LayoutParameters = attributes;
        }

        public View DecorView => decor;

        internal ViewGroup ContentParent => content;

        internal App.Dialog Dialog { get; set; }

        // the window's attributes are its decor view's layout parameters
        public WindowManagerLayoutParams Attributes
        {
            get => attributes;
            set
            {
                attributes = value;
                decor.LayoutParameters = value;
            }
        }

        public void SetContentView(View view)
        {
            content.RemoveAllViews();
            content.AddView(view);
        }

        public T FindViewById<T>(int id) where T : View => decor.FindViewById<T>(id);

        internal sealed class Decor : FrameLayout
        {
            public Decor(Context context, Window window) : base(context)
            {
                Window = window;
            }

            public Window Window { get; }
        }
    }
}
