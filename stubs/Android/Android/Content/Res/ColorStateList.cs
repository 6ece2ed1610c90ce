// Stand-in for the Android platform (Android.Content.Res.ColorStateList): no Android runs here; the colours of a
// selector by the view's state (enabled, pressed, ...), the last item without a state being the default colour.
using System.Collections.Generic;

namespace Android.Content.Res
{
    public class ColorStateList : Java.Lang.Object
    {
        readonly int[][] states;
        readonly int[] colors;

        public ColorStateList(int[][] states, int[] colors)
        {
            this.states = states;
            this.colors = colors;
            DefaultColor = colors.Length > 0 ? colors[colors.Length - 1] : 0;
            for (int i = 0; i < states.Length; i++)
                if (states[i].Length == 0)
                {
                    DefaultColor = colors[i];
                    break;
                }
        }

        public int DefaultColor { get; }

        // the colour of the first item whose states the view's states all hold (a negative state: the view lacks it)
        public int GetColorForState(int[] stateSet, int defaultColor)
        {
            var set = new HashSet<int>(stateSet ?? new int[0]);
            for (int i = 0; i < states.Length; i++)
            {
                bool match = true;
                foreach (var state in states[i])
                    if (state > 0 ? !set.Contains(state) : set.Contains(-state)) match = false;
                if (match) return colors[i];
            }
            return defaultColor;
        }
    }
}
