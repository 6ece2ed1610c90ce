/*
 * Shows each service record as its Bezeichnung, Kehrung and Tarif, using only the non-blank ones
 * joined with " | ". It uses the shared row layout with view-type reuse, and a placeholder with a
 * fixed text serves as the empty item.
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
  public class AdpPdfLeistung : AdpBase<DGLeistung>
  {
    /// <summary>
    /// Its Bezeichnung is the text shown for the empty row.
    /// </summary>
    readonly DGLeistung emptyItem = new() { Bezeichnung = "Keine Leistung gefunden" };

    public AdpPdfLeistung(AdapterHostInfo hostInfo, IList<DGLeistung> items, bool enableEmptyItem = false) : base(hostInfo, items, enableEmptyItem)
    {

    }

    public override View GetView(int position, View convertView, ViewGroup parent)
    {
      DGLeistung item = GetItemAtPosition(position);

      View view = convertView;

      int viewType = GetItemViewType(position);

      if (view == null || (int)view.Tag != viewType)
      {
        view = Context.LayoutInflater.Inflate(Resource.Layout.AdpEingabe, null);

        view.Tag = viewType;
      }

      // Example: Bezeichnung "A", blank Kehrung and Tarif "T" give "A | T". A blank Bezeichnung
      // leaves a leading " | ".
      var anz = "";
      if (!String.IsNullOrWhiteSpace(item.Bezeichnung))
        anz += item.Bezeichnung;
      if (!String.IsNullOrWhiteSpace(item.Kehrung))
        anz += " | " + item.Kehrung;
      if (!String.IsNullOrWhiteSpace(item.Tarif))
        anz += " | " + item.Tarif;

      view.FindViewById<TextView>(Resource.Id.tvObjekt).Text = anz;

      return view;
    }

    protected override DGLeistung GetEmptyItem()
    {
      return emptyItem;
    }
  }
}
