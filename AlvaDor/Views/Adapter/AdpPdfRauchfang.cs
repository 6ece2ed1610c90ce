/*
 * Shows each chimney record as Bezeichnung and Typbezeichnung, using only the non-blank ones
 * joined with " | ". It uses the shared row layout with view-type reuse, and a placeholder with a
 * fixed text serves as the empty item.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using BriteDor;
using PDF.Records.EntityEnhanced;

namespace AlvaDor.Views.Adapter
{
  public class AdpPdfRauchfang : AdpBase<DGRauchfang>
  {
    /// <summary>
    /// Its Bezeichnung is the text shown for the empty row.
    /// </summary>
    readonly DGRauchfang emptyItem = new() { Bezeichnung = "Kein Rauchfang gefunden" };

    public AdpPdfRauchfang(AdapterHostInfo hostInfo, IList<DGRauchfang> items, bool enableEmptyItem = false) : base(hostInfo, items, enableEmptyItem)
    {

    }

    public override View GetView(int position, View convertView, ViewGroup parent)
    {
      DGRauchfang item = GetItemAtPosition(position);

      View view = convertView;

      int viewType = GetItemViewType(position);

      if (view == null || (int)view.Tag != viewType)
      {
        view = Context.LayoutInflater.Inflate(Resource.Layout.AdpEingabe, null);

        view.Tag = viewType;
      }

      // Example: Bezeichnung "R1" and Typbezeichnung "T" give "R1 | T". A blank Bezeichnung leaves
      // a leading " | ".
      var anzeige = "";
      if (!String.IsNullOrWhiteSpace(item.Bezeichnung))
        anzeige += item.Bezeichnung;
      if (!String.IsNullOrWhiteSpace(item.Typbezeichnung))
        anzeige += " | " + item.Typbezeichnung;

      view.FindViewById<TextView>(Resource.Id.tvObjekt).Text = anzeige;

      return view;
    }

    protected override DGRauchfang GetEmptyItem()
    {
      return emptyItem;
    }
  }
}
