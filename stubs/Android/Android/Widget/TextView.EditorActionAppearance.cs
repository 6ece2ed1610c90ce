// Stand-in for the Android platform (Android.Widget.TextView, form fields): no Android runs here; the action key of the
// keyboard (Next, Done) on a text field told to EditorAction; the hint colour, lines, gravity, least width,
// ellipsis, the text colour from a colour state list and the drawables beside the text, kept as the code sets them.
using System;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Widget
{
    public partial class TextView
    {
        public event EventHandler<EditorActionEventArgs> EditorAction;

        // the action key pressed on the keyboard: true when a handler took it
        public bool OnEditorAction(ImeAction actionCode)
        {
            var args = new EditorActionEventArgs(actionCode);
            EditorAction?.Invoke(this, args);
            return args.Handled;
        }

        public int CurrentHintTextColor { get; private set; } = unchecked((int)0xFF808080);

        public void SetHintTextColor(Color color) => CurrentHintTextColor = color.ToArgb();

        /// <summary>
        /// A null list keeps the colour here; Android throws a NullPointerException.
        /// </summary>
        public void SetTextColor(ColorStateList colors) => CurrentTextColor = colors?.DefaultColor ?? CurrentTextColor;

        public GravityFlags Gravity { get; set; }

        public int MinWidth { get; private set; }

        public void SetMinWidth(int minPixels) => MinWidth = minPixels;

        public TextUtils.TruncateAt Ellipsize { get; set; }

        public int MaxLines { get; private set; } = int.MaxValue;

        public int Lines { get; private set; }

        public void SetSingleLine(bool value)
        {
            MaxLines = value ? 1 : int.MaxValue;
            Lines = value ? 1 : 0;
        }

        public void SetLines(int lines)
        {
            Lines = lines;
            MaxLines = lines;
        }

        public int Length() => Text.Length;

        /// <summary>
        /// Every read gives this same array here; Android returns a new one.
        /// </summary>
        public Drawable[] CompoundDrawables { get; private set; } = new Drawable[4];

        public void SetCompoundDrawablesWithIntrinsicBounds(Drawable left, Drawable top, Drawable right, Drawable bottom) =>
            CompoundDrawables = new[] { left, top, right, bottom };

        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(ImeAction actionId)
            {
                ActionId = actionId;
            }

            public ImeAction ActionId { get; }

            public bool Handled { get; set; } = true;
        }
    }
}
