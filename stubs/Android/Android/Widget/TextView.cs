// Stand-in for the Android platform (Android.Widget.TextView): no Android runs here; it keeps its text, colour and
// size (in pixels; this screen is mdpi at font scale 1, so a dp or sp is a pixel).
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public partial class TextView : View
    {
        public TextView(Context context) : this(context, null)
        {
        }

        // the text of android:text (or @string/name)
        public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            var text = XmlAttributeSet.Android(attrs, "text");
            if (text != null) Text = ResourceIdManager.ResolveString(text);
        }

        string text = "";

        // set by the code or typed: told to TextChanged, as Android tells its text watchers
        public string Text
        {
            get => text;
            set
            {
                text = value ?? "";
                TextChanged?.Invoke(this, new Android.Text.TextChangedEventArgs(new Java.Lang.String(text)));
            }
        }

        public event System.EventHandler<Android.Text.TextChangedEventArgs> TextChanged;

        public int CurrentTextColor { get; private set; } = Color.Black.ToArgb();

        public float TextSize { get; set; } = 14;

        public void SetTextColor(Color color) => CurrentTextColor = color.ToArgb();

        public void SetTextSize(ComplexUnitType unit, float size) => TextSize = size;
    }
}
