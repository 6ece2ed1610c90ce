/*
 * Bitmap, color and screen-orientation helpers for Android views and activities.
 * LockScreenOrientation pins the current orientation and UnlockScreenOrientation releases it
 * again.
 */
using System.IO;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;

namespace MeldaVex.PlattformExtensions;

public static class MdAndroidHelper
{
    
    /// <summary>
    /// PNG is lossless, so the quality of 0 has no effect, and a null bitmap yields an empty
    /// stream. The stream is left at its end, so rewind it before reading.
    /// </summary>
    public static MemoryStream CompressBitmap(this Bitmap bitmap)
    {
        MemoryStream stream = new MemoryStream();
        bitmap?.Compress(Bitmap.CompressFormat.Png, 0, stream);
        return stream;
    }
    
    public static Color IntToColor(int cl)
    {
        try
        {
            // Reads the int as BGR and swaps it to RGB: 0xFF is padded to 0000FF and becomes
            // #FF0000, which is red. Only the first six hex digits are used, so longer values lose
            // their last digits, and a parse failure gives white.
            string hexColor = cl.ToString("X");
            while (hexColor.Length < 6)
                hexColor = "0" + hexColor;
            hexColor = hexColor.Substring(4, 2) + hexColor.Substring(2,2) + hexColor.Substring(0,2);
            return Color.ParseColor("#" + hexColor);
        }
        catch
        {
            return Color.White;
        }            
    }
    
    public static void LockScreenOrientation(this Activity act)
    {
        if (act?.Resources?.Configuration == null)
            return;
        
        // Stop the screen orientation changing during an event
        Orientation lockMode = act.Resources.Configuration.Orientation;
        // Only landscape and portrait are pinned; any other reported orientation leaves the
        // request unchanged.
        switch (lockMode)
        {
            case Orientation.Landscape:
                act.RequestedOrientation = ScreenOrientation.Landscape;
                break;
            case Orientation.Portrait:
                act.RequestedOrientation = ScreenOrientation.Portrait;
                break;
        }
    }

    /// <summary>
    /// Unlocks the orientation of the current screen.
    /// </summary>
    public static void UnlockScreenOrientation(this Activity act)
    {
        if (act == null)
            return;
        
        act.RequestedOrientation = ScreenOrientation.Unspecified;
    }
}
