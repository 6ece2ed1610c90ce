/*
 * Extension method that lightens or darkens an Android color by scaling each RGB channel, leaving
 * alpha unchanged.
 */
using Android.Graphics;

namespace MeldaVex.PlattformExtensions;

public static class ColorExtensions
{
    /// <summary>
    /// Die Farbe heller (correctionFactor 0 bis 1) oder dunkler (-1 bis 0); die Deckkraft bleibt
    /// </summary>
    public static Color ChangeColorBrightness(this Color color, float correctionFactor)
    {
        float red = color.R;
        float green = color.G;
        float blue = color.B;

        if (correctionFactor < 0)
        {
            // A factor of -0.25 becomes 0.75, so a channel of 200 drops to 150.
            correctionFactor = 1 + correctionFactor;
            red *= correctionFactor;
            green *= correctionFactor;
            blue *= correctionFactor;
        }
        else
        {
            // Moves each channel toward 255 by the factor: 100 with factor 0.5 gives 177.5, which
            // the int cast at Argb truncates to 177.
            red = (255 - red) * correctionFactor + red;
            green = (255 - green) * correctionFactor + green;
            blue = (255 - blue) * correctionFactor + blue;
        }

        return Color.Argb(color.A, (int)red, (int)green, (int)blue);
    }
}
