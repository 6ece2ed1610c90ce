/*
 * Shows each fireplace record as one line made of its non-blank fields joined with " | ". It uses
 * the shared single-line row layout and the same view-type reuse check as the other adapters. A
 * placeholder entry with a fixed text serves as the empty item.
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
  public class AdpPdfFeuerstaette : AdpBase<DGFeuerstaette>
  {
    /// <summary>
    /// This text is what the empty row displays, because Bezeichnung is the first field GetView
    /// shows.
    /// </summary>
    readonly DGFeuerstaette emptyItem = new() { Bezeichnung = "Kein Eintrag gefunden" };

    public AdpPdfFeuerstaette(AdapterHostInfo hostInfo, IList<DGFeuerstaette> items, bool enableEmptyItem = false) : base(hostInfo, items, enableEmptyItem)
    {

    }

    public override View GetView(int position, View convertView, ViewGroup parent)
    {
      DGFeuerstaette item = GetItemAtPosition(position);

      View view = convertView;

      int viewType = GetItemViewType(position);

      if (view == null || (int)view.Tag != viewType)
      {
        view = Context.LayoutInflater.Inflate(Resource.Layout.AdpEingabe, null);

        view.Tag = viewType;
      }

      // Blank fields are skipped. Example: Bezeichnung "K1", blank Typbezeichnung and
      // Kesselhersteller "X" give "K1 | X". If Bezeichnung is blank, the text starts with " | ".
      var anz = "";
      if (!String.IsNullOrWhiteSpace(item.Bezeichnung))
        anz = item.Bezeichnung;
      if (!String.IsNullOrWhiteSpace(item.Typbezeichnung))
        anz += " | " + item.Typbezeichnung;
      if (!String.IsNullOrWhiteSpace(item.Kesselhersteller))
        anz += " | " + item.Kesselhersteller;
      if (!String.IsNullOrWhiteSpace(item.Kesseltyp))
        anz += " | " + item.Kesseltyp;
      // The value is tested through its string form, so it is appended only when that text is not
      // blank.
      if (!String.IsNullOrWhiteSpace(item.NennleistungMax.ToString()))
        anz += " | " + item.NennleistungMax.ToString();

      view.FindViewById<TextView>(Resource.Id.tvObjekt).Text = anz;

      return view;
    }

    protected override DGFeuerstaette GetEmptyItem()
    {
      return emptyItem;
    }
  }
}
