/*
 * Fills list rows for RecordArbeit records with quantity, description, surcharge and a gross or
 * net price chosen once at construction. Each row gets a horizontal gradient background and its
 * position as click tag, which the base class handles. Prices are blanked when NurLieferscheine is
 * set and ShowPreise is not.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using AlvaDor.Views;
using BriteDor;
using Newtonsoft.Json;
using ValreVio;
using QuaneNo.Records;
using MeldaVex.DBLoader;
using MeldaVex.Enumerations;
using MeldaVex.PlattformExtensions;
using static AndroidX.Core.Content.ContextCompat;
using AbsResource = Android.Resource;

namespace AlvaDor.Views {
    public class AdapterPreise : AdapterBase<RecordArbeit> {
        /// <summary>
        /// True shows Brutto and HlPreisBrutto, false shows Netto and Hlpreis, for every row of
        /// this adapter.
        /// </summary>
        private readonly bool istBrutto;

        public AdapterPreise(AdapterHostInfo hostInfo, IDetail<RecordArbeit> datamodul, bool isBrutto, bool enableEmptyItem = false) : 
            base(hostInfo, datamodul, enableEmptyItem) {
            this.istBrutto = isBrutto;
        }
        public override View GetView(int position, View convertView, ViewGroup parent) {
            var item = GetItemAtPosition(position);
            var convView = convertView;
            var itmtype = GetItemViewType(position);

            // A recycled row is reused only if its Tag holds the same view type; otherwise the
            // matching layout is inflated.
            if (convView == null || (int)convView.Tag != itmtype) {
                convView = Context.LayoutInflater.Inflate(GetLayout(itmtype), null);
                convView.Tag = itmtype;
            }

            // Tag, listener and background are reapplied on every call, so a recycled row always
            // points at the current position.
            var loBackground = (View) convView.FindViewById<RelativeLayout>(Resource.Id.loBackground);
            loBackground.Tag = position.ToJavaObject();
            loBackground.SetOnClickListener(this);
            SetBackground(loBackground, new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.adapterStartColor)),
                new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.adapterEndColor)), TypGradient.GradientLineHorizontal);

            convView.FindViewById<TextView>(Resource.Id.txStk).Text = item.Stk.ToString();
            convView.FindViewById<TextView>(Resource.Id.txBezeichnung).Text = item.Bezeichnung;
            // A zero surcharge shows blank; otherwise it is divided by 100 because the 0% format
            // multiplies by 100 again.
            convView.FindViewById<TextView>(Resource.Id.txProz).Text = item.Zuschlag != 0 ? $"{item.Zuschlag / 100:0%}" : "";
            // Both price fields are set to empty text, so a recycled row does not keep an earlier
            // price.
            if (Ctrl.DevInfo.Config.AndroidSettings.NurLieferscheine && !Ctrl.DevInfo.Config.AndroidSettings.ShowPreise) {
                convView.FindViewById<TextView>(Resource.Id.txSumme).Text = "";
                var x = convView.FindViewById<TextView>(Resource.Id.txHlPreis);
                if (x != null) x.Text = "";
            }
            else {
                convView.FindViewById<TextView>(Resource.Id.txSumme).Text = istBrutto ? $"{item.Brutto:c}" : $"{item.Netto:c}";
                // Only view type 0 gets txHlPreis filled; the c format uses the current culture's
                // currency.
                if (itmtype == 0) {
                    var x = convView.FindViewById<TextView>(Resource.Id.txHlPreis);
                    if (x != null) x.Text = istBrutto ? $"{item.HlPreisBrutto:c}" : $"{item.Hlpreis:c}";
                }
            }
            return convView;
        }

        /// <summary>
        /// Virtual so a subclass can map view types to its own layouts.
        /// </summary>
        protected virtual int GetLayout(int viewType) {
            return viewType switch {
                0 => Resource.Layout.AdpPreiseSelected,
                _ => Resource.Layout.AdpPreise
            };
        }

        protected override RecordArbeit GetEmptyItem() {
            return new RecordArbeit();
        }
    }
}
