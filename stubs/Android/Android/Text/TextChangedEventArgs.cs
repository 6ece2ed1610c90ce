// Stand-in for the Android platform (Xamarin.Android's Android.Text.TextChangedEventArgs): no Android runs here; the
// text of a text view after it changed.
using System;
using System.Collections.Generic;

namespace Android.Text
{
    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text)
        {
            Text = text;
        }

        // a char sequence: ToString gives the text
        public IEnumerable<char> Text { get; }
    }
}
