// Stand-in for the Android platform (Android.Views.WindowManagerLayoutParams): no Android runs here; a window's
// attributes.
using Android.Graphics;

namespace Android.Views
{
    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        // an application's window filling the screen, as Android makes it
        public WindowManagerLayoutParams() : this(MatchParent, MatchParent, WindowManagerTypes.Application, 0, Format.Opaque)
        {
        }

        public WindowManagerLayoutParams(int w, int h, WindowManagerTypes type, WindowManagerFlags flags, Format format) : base(w, h)
        {
            Type = type;
            Flags = flags;
            Format = format;
        }

        public WindowManagerTypes Type { get; set; }

        public WindowManagerFlags Flags { get; set; }

        public Format Format { get; set; }

        public void CopyFrom(WindowManagerLayoutParams o)
        {
            Width = o.Width;
            Height = o.Height;
            Type = o.Type;
            Flags = o.Flags;
            Format = o.Format;
        }
    }
}
