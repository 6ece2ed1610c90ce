/*
 * A horizontal layout with a spinner on the left and a search-icon button on the right. A tap on
 * the button is raised as ButtonClick, with the layout itself as the sender. Spinner gives the
 * inner list and View gives the whole layout, so callers place the layout and fill the list.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace AlvaDor.Views.ParserControls
{
    /// <summary>
    /// Auswahlliste eines Formulars mit einer Schaltfläche daneben, die die Suche (BUTTONCLICK$...$) aufruft
    /// </summary>
    public class SpinnerWithButton : LinearLayout, IFrmSpinner
    {
        private readonly ImageButton button;

        public SpinnerWithButton(Context context) : base(context)
        {
            Orientation = Orientation.Horizontal;
            Spinner = new Spinner(context)
            {
                LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent)
            };
            button = new ImageButton(context)
            {
                LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent)
            };
            button.SetImageResource(Resource.Drawable.ic_search);
            // Forwards the click, replacing the button as sender with this layout and passing
            // empty event arguments.
            button.Click += (sender, args) => ButtonClick?.Invoke(this, EventArgs.Empty);
            AddView(Spinner);
            AddView(button);
        }

        public Spinner Spinner { get; }

        public View View => this;

        public event EventHandler ButtonClick;
    }
}
