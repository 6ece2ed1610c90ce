/*
 * Lists IRecObjekt records by their Anzeige text in the shared row layout, reusing a row only when
 * its view type matches. A fresh RecObj instance serves as the empty item.
 */
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using BriteDor;
using MeldaVex.DBConnection;

namespace AlvaDor.Views.Adapter
{
  public class AdpRecAuswahl : AdpBase<IRecObjekt>
  {
    /// <summary>
    /// A RecObj is stored but returned as IRecObjekt by GetEmptyItem, so the same instance is
    /// returned every time.
    /// </summary>
    readonly PDF.Parser.Parser.RecObj emptyItem = new();

    public AdpRecAuswahl(AdapterHostInfo hostInfo, IList<IRecObjekt> items, bool enableEmptyItem = false) : base(hostInfo, items, enableEmptyItem)
    {

    }

    public override View GetView(int position, View convertView, ViewGroup parent)
    {
      IRecObjekt item = GetItemAtPosition(position);

      View view = convertView;

      int viewType = GetItemViewType(position);

      if (view == null || (int)view.Tag != viewType)
      {
        view = Context.LayoutInflater.Inflate(Resource.Layout.AdpEingabe, null);

        view.Tag = viewType;
      }

      view.FindViewById<TextView>(Resource.Id.tvObjekt).Text = item.Anzeige;

      return view;
    }

    protected override IRecObjekt GetEmptyItem()
    {
      return emptyItem;
    }
  }
}
