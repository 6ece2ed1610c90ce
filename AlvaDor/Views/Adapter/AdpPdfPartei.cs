/*
 * Shows each party record as Name, Geschoss and WgsNr, using only the non-blank ones joined with "
 * | ". It uses the shared row layout with view-type reuse, and a placeholder whose Name is a fixed
 * text serves as the empty item.
 */
using System;
using System.Collections.Generic;
using BriteDor;
using MeldaVex.DBConnection;
using Android.Views;
using Android.Widget;
using PDF.Records.EntityEnhanced;

namespace AlvaDor.Views.Adapter
{
  public class AdpPdfPartei : AdpBase<DGPartei>
  {
    /// <summary>
    /// Name is set here because it is the first field GetView displays.
    /// </summary>
    readonly DGPartei emptyItem = new() { Name = "Kein Eintrag gefunden" };

    public AdpPdfPartei(AdapterHostInfo hostInfo, IList<DGPartei> items, bool enableEmptyItem = false) : base(hostInfo, items, enableEmptyItem)
    {

    }

    public override View GetView(int position, View convertView, ViewGroup parent)
    {
      DGPartei item = GetItemAtPosition(position);

      View view = convertView;

      int viewType = GetItemViewType(position);

      if (view == null || (int)view.Tag != viewType)
      {
        view = Context.LayoutInflater.Inflate(Resource.Layout.AdpEingabe, null);

        view.Tag = viewType;
      }

      // Example: Name "N", Geschoss "2" and blank WgsNr give "N | 2". A blank Name leaves a
      // leading " | ".
      var anz = "";
      if (!String.IsNullOrWhiteSpace(item.Name))
        anz += item.Name;
      if (!String.IsNullOrWhiteSpace(item.Geschoss))
        anz += " | " + item.Geschoss;
      if (!String.IsNullOrWhiteSpace(item.WgsNr))
        anz += " | " + item.WgsNr;
      view.FindViewById<TextView>(Resource.Id.tvObjekt).Text = anz;

      return view;
    }

    protected override DGPartei GetEmptyItem()
    {
      return emptyItem;
    }
  }
}
