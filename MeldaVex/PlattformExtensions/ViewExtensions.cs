/*
 * Extension helpers that show or collapse a TextView and select a Spinner item by its text.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using static LorleVel.UnitTypeDefs;
using String = System.String;

namespace MeldaVex.PlattformExtensions;

public static class ViewExtensions
{
    /// <summary>
    /// Null or empty text collapses the view to height 0 without clearing its old text.
    /// </summary>
    public static void SetTextOrVanish(this TextView tv, string? text)
    {
        if (string.IsNullOrEmpty(text))
        {
            tv.LayoutParameters.Height = 0;
            return;
        }
        
        tv.Text = text;
        tv.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;            
    }    

    /// <summary>
    /// Selects the first adapter item whose ToString matches exactly, case-sensitive; no match or
    /// an empty value leaves the selection unchanged.
    /// </summary>
    public static void SetByString(this Spinner spnr, string? value)
    {
	    if (string.IsNullOrEmpty(value))
		    return;

		var adp = spnr.Adapter;
		int ll = adp.Count;

		for (int i = 0; i < ll; i++)
		{
			var item = adp.GetItem(i);
			if (value.Equals(item.ToString()))
			{
				spnr.SetSelection(i);
				return;
			}
		}
    }
}
