/*
 * Renders RecordNotiz items as list rows whose colour shows their state, and lets each row's
 * button toggle Quittiert. GetView recycles views per view type and colours the background by
 * acknowledged or due state. It then fills the date, owner and content texts and tags the button
 * with its record. OnClick reads that record back from the tag, flips the flag and redraws, and
 * passes every other click to the base adapter.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using BriteDor;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using MeldaVex.PlattformExtensions;
using System;
using AlvaDor;

namespace AlvaDor.Views
{
    using ValreVio;

    public class AdapterNotiz : AdapterBase<RecordNotiz>
    {
        public AdapterNotiz(AdapterHostInfo hostInfo, IDetail<RecordNotiz> datamodul, bool enableEmptyItem = false)
            : base(hostInfo, datamodul, enableEmptyItem)
        {
            AlwaysSelected = true;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var record = Items[position];
            var view = convertView;
            var type = GetItemViewType(position);

            // A recycled view is reused only if its Tag holds the same view type, because type 0
            // uses the selected layout and other types the normal one. Otherwise a fresh view is
            // inflated and tagged with its type.
            if (view == null || (int)view.Tag != type)
            {
                view = Context.LayoutInflater.Inflate(type == 0 ? Resource.Layout.AdpNotizSelected : Resource.Layout.AdpNotiz, null);
                view.Tag = type;
            }

            var loBackground = view.FindViewById<RelativeLayout>(Resource.Id.loBackground);
            // The row background carries its position as a Java object, so the click handling can
            // tell which item was tapped.
            loBackground.Tag = position.ToJavaObject();
            loBackground.SetOnClickListener(this);

            var txErstelldatum = view.FindViewById<TextView>(Resource.Id.txErstelldatum);
            var txZustaendig = view.FindViewById<TextView>(Resource.Id.txZustaendig);
            var txWarndatum = view.FindViewById<TextView>(Resource.Id.txWarndatum);
            var txInhalt = view.FindViewById<TextView>(Resource.Id.txInhalt);
            var btnToggleQuittiert = view.FindViewById<ImageButton>(Resource.Id.btnToggleQuittiert);

            // The gradient is chosen in priority order. Acknowledged notes go white to
            // notiz_quittiert. Otherwise a note with no Warndatum, or one due today or earlier,
            // uses notiz_faellig (Warndatum equal to today counts as due). Only a future Warndatum
            // gives notiz_nicht_faellig.
            if (record.Quittiert)
            {
                SetBackground(loBackground, new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.White)),
                    new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.notiz_quittiert)), TypGradient.Vertical);
            }
            else if (record.Warndatum == null || record.Warndatum <= DateTime.Today)
            {
                SetBackground(loBackground, new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.kehrung_gradientstart)),
                    new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.notiz_faellig)), TypGradient.Vertical);
            }
            else
            {
                SetBackground(loBackground, new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.kehrung_gradientstart)),
                    new Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.notiz_nicht_faellig)), TypGradient.Vertical);
            }

            if (txErstelldatum != null)
                txErstelldatum.Text = record.Erstelldatum?.ToString("dd.MM.yyyy");

            if (txZustaendig != null)
                txZustaendig.Text = record.Zustaendig;

            if (txWarndatum != null)
                txWarndatum.Text = record.Warndatum?.ToString("dd.MM.yyyy");

            if (txInhalt != null)
                txInhalt.Text = record.Inhalt;

            if (btnToggleQuittiert != null)
            {
                // NotOk is shown on an acknowledged note and OK on an open one. The record itself
                // is stored in the tag so OnClick can find it.
                btnToggleQuittiert.SetImageResource(record.Quittiert ? Resource.Drawable.NotOk : Resource.Drawable.OK);
                btnToggleQuittiert.Tag = record.ToJavaObject();
                btnToggleQuittiert.SetOnClickListener(this);
            }

            return view;
        }

        public override void OnClick(View v)
        {
            if (v.Id == Resource.Id.btnToggleQuittiert)
            {
                var record = v.Tag.ToNetObject<RecordNotiz>();
                // Only the flag is flipped here; NotifyDataSetChanged redraws the rows so colour
                // and icon follow the new state.
                record.Quittiert = !record.Quittiert;
                NotifyDataSetChanged();
            }
            else
            {
                base.OnClick(v);
            }
        }
    }
}
