#nullable enable

using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using BriteDor;
using ValreVio;
using QuaneNo.Records;
using QuaneNo.Records.Anlage.EntityEnhanced;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using MeldaVex.PlattformExtensions;
using static Android.Views.View;

namespace AlvaDor.Views {

    /// <summary>
    /// Einfaches Datenhaltungsobjekt, besitzt eine Vereinbarung welcher Teil die Kennung
    /// und welcher den "Langtext" liefert.
    /// </summary>
    public class AdpKennungBase<T> : AdapterBase<T> where T : IRecKennung, LorleVel.ISelectable {

        /// <summary>
        /// Kennung wird bei Auswahl angezeigt
        /// </summary>
        protected bool showKennung = true;

        /// <summary>
        /// konstruktor
        /// </summary>
        public AdpKennungBase(AdapterHostInfo hostInfo, IList<T> items) : base(hostInfo,items,false) {
        }

        /// <summary>
        /// konstruktor
        /// </summary>
        public AdpKennungBase(AdapterHostInfo hostInfo, IList<T> items, bool enableEmptyItem) : base(hostInfo,items,enableEmptyItem) {
        }

        /// <summary>
        /// liefert das ID des darzustellenden Layouts
        /// überschreibbar in Deriver
        /// </summary>
        protected virtual int GetLayout() {
            return Resource.Layout.AdpKennung;
        }
        /// <summary>
        /// liefert das ID des selektierten Layouts
        /// überschreibbar in Deriver
        /// </summary>
        protected virtual int GetSelectedLayout() {
            return Resource.Layout.AdpKennungSelected;
        }
        /// <summary>
        /// überschreibbar
        /// </summary>
        /// <param name="convertView"></param>
        /// overrides an existing view that is no longer visible
        /// <param name="parent"></param>
        public override View GetView(int position, View? convertView, ViewGroup? parent) {
            T item = GetItemAtPosition(position);
            View? v = convertView;
            int t = GetItemViewType(position); // 0/1 => Selected(fett) / Normal
            // A recycled view is reused only if its Tag holds the same type. Otherwise the
            // matching layout is inflated.
            if (v == null || (int)v.Tag! != t) {
                v = t switch {
                    0 => Context.LayoutInflater.Inflate(GetSelectedLayout(), null)!,
                    _ => Context.LayoutInflater.Inflate(GetLayout(), null)!
                };
                v.Tag = t;
            }

            // Kurz supplies the Kennung and Lang the long text.
            var k = item.Kurz();
            TextView? b = v.FindViewById<TextView>(Resource.Id.txKennung);
            TextView? d = v.FindViewById<TextView>(Resource.Id.tvKennungBez);

            // Without a Kennung, or with showKennung off, the long text moves into the Kennung
            // field and the description is cleared. Both branches write both fields so recycled
            // rows keep no old text.
            if (string.IsNullOrEmpty(k) || !showKennung) {
                // A layout may lack either field, hence the null checks.
                if(b != null) {
                    b.Text = item.Lang();
                }
                if (d != null) {
                    d.Text = "";
                }
            } else {
                if (b != null) {
                    b.Text = k;
                }
                if (d != null) {
                    d.Text = item.Lang();
                }
            }
            return v;
        }


        /// <summary>
        /// Gibt den Index  für eine Kennung zurück
        /// Adapter muss sortierte Items enthalten, danach wird
        /// die Suche erledigt
        /// </summary>
        /// <param name="kennung"></param>
        /// <returns></returns>
        public int GetKennungPosition(string kennung) {
            // With the empty item enabled, position 0 is the empty entry, and an empty or null
            // kennung maps to it.
            if (EnableEmptyItem && string.IsNullOrEmpty(kennung)) {
                return 0;
            }
            // Linear search with an exact, case-sensitive comparison. The first match wins.
            for (int i = 0; i < Items.Count; i++) {
                if (Items[i].Kurz().Equals(kennung)) {
                    // Shifted by one for the empty entry: the item at index 2 is shown at position
                    // 3.
                    return EnableEmptyItem ? i + 1 : i;
                }
            }
            // Nothing matched. Without an empty item, a null kennung also ends here because
            // Equals(null) is false.
            return -1;
        }
    }

    /// <summary>
    /// SimpleAdapter für RecordTelNr
    /// </summary>
    public class AdpTelefon : AdpKennungBase<RecordTelNr> {
        /// <summary>
        /// The same empty record is returned on every GetEmptyItem call.
        /// </summary>
        private readonly RecordTelNr emptyKennung = new RecordTelNr();
        /// <summary>
        /// konstruktor
        /// </summary>
        public AdpTelefon(AdapterHostInfo hostInfo, IList<RecordTelNr> items) : base(hostInfo,items) {
        }

        /// <summary>
        /// liefert das ID des darzustellenden Layouts
        /// überschreibbar in Deriver
        /// </summary>
        protected override int GetLayout() {
            return Resource.Layout.AdpTelefon;
        }
        /// <summary>
        /// liefert das ID des selektierten Layouts
        /// überschreibbar in Deriver
        /// </summary>
        protected override int GetSelectedLayout() {
            // Selected and normal rows share one layout, so the layout does not mark a selection.
            return Resource.Layout.AdpTelefon;
        }
        /// <summary>
        /// überschreibbar
        /// </summary>
        /// <returns></returns>
        protected override RecordTelNr GetEmptyItem() {
            return emptyKennung;
        }

        /// <summary>
        /// überschreibbar
        /// </summary>
        /// <param name="convertView"></param>
        /// overrides an existing view that is no longer visible
        /// <param name="parent"></param>
        public override View GetView(int position, View? convertView, ViewGroup? parent) {
            // The base binds the Kennung texts first. Only the call and SMS buttons are added
            // here.
            View v = base.GetView(position, convertView, parent);
            var item = GetItemAtPosition(position);

            View tel = v.FindViewById<ImageButton>(Resource.Id.btnTel)!;
            // A focusable button inside a list row keeps the row itself from receiving item
            // clicks, so focus is turned off.
            tel.Focusable = false;
            tel.Tag = item.ToJavaObject<RecordTelNr>();
            tel.SetOnClickListener(this);

            View sms = v.FindViewById<ImageButton>(Resource.Id.btnSms)!;
            sms.Focusable = false;
            sms.Tag = item.ToJavaObject<RecordTelNr>();
            sms.SetOnClickListener(this);

            return v;
        }

        /// <inheritdoc/>
        public override void OnClick(View? v) {
            // Both buttons report type 0 with the record, so a receiver tells call from SMS by the
            // sender view's Id. Any other view goes to the base handling.
            if (v!.Id == Resource.Id.btnTel) {
                var item = v.Tag.ToNetObject<RecordTelNr>();
                InvokeClickRowItem(v, new GetRowItemEventArgs(0, item));
                return;
            } else if (v.Id == Resource.Id.btnSms) {
                var item = v.Tag.ToNetObject<RecordTelNr>();
                InvokeClickRowItem(v, new GetRowItemEventArgs(0, item));
                return;
            }
            base.OnClick(v);
        }


    }
    
    /// <summary>
    /// Adapter für RecordFang
    /// </summary>
    public class AdpFang : AdpKennungBase<RecordFang> {
        private readonly RecordFang emptyItem = new RecordFang();

        /// <summary>
        /// konstruktor
        /// </summary>
        public AdpFang(AdapterHostInfo hostInfo, IList<RecordFang> items,bool enableEmptyItem = false) : base(hostInfo,items,enableEmptyItem) {
        }

        /// <summary>
        /// liefert das ID des darzustellenden Layouts
        /// überschreibbar in Deriver
        /// </summary>
        protected override int GetLayout() {
            // Normal rows use the Brennstoff layout. Selected rows keep the base's selected
            // layout.
            return Resource.Layout.AdpBrennstoff;
        }

        /// <summary>
        /// überschreibbar
        /// </summary>
        /// <returns></returns>
        protected override RecordFang GetEmptyItem() {
            return emptyItem;
        }
    }

    /// <summary>
    /// SimpleAdapter für KennungenListe
    /// </summary>
    public class AdpKennung : AdpKennungBase<RecordKennung> {
        private readonly RecordKennung emptyKennung = new RecordKennung();
        /// <summary>
        /// konstruktor
        /// </summary>
        public AdpKennung(AdapterHostInfo hostInfo, IList<RecordKennung> items) : base(hostInfo,items) {
        }
        /// <summary>
        /// konstruktor
        /// </summary>
        public AdpKennung(AdapterHostInfo hostInfo, IList<RecordKennung> items, bool enableEmptyItem, bool showKennung) : base(hostInfo, items, enableEmptyItem) {
            // With showKennung false, rows show only the long text.
            this.showKennung = showKennung;
        }
        /// <summary>
        /// konstruktor
        /// </summary>
        public AdpKennung(AdapterHostInfo hostInfo, IList<RecordKennung> items, bool enableEmptyItem) : base(hostInfo,items,enableEmptyItem) {
        }
        /// <summary>
        /// überschreibbar
        /// </summary>
        /// <returns></returns>
        protected override RecordKennung GetEmptyItem() {
            return emptyKennung;
        }
    }
    /// <summary>
    /// Brennstoff Adapter
    /// </summary>
    public class AdpKennungBrennstoff : AdpKennungBase<EBrennstoff> {
        private readonly EBrennstoff emptyFang = new EBrennstoff();
        /// <summary>
        /// konstruktor
        /// </summary>
        public AdpKennungBrennstoff(AdapterHostInfo hostInfo, IList<EBrennstoff> items) : base(hostInfo,items) {
        }

        /// <summary>
        /// überschreibbar
        /// </summary>
        /// <returns></returns>
        protected override EBrennstoff GetEmptyItem() {
            return emptyFang;
        }
    }
    /// <summary>
    /// Termintyp Adapter
    /// </summary>
    public class AdpKennungTermintyp : AdpKennungBase<RecordTermintyp> {
        private readonly RecordTermintyp emptyFang = new RecordTermintyp();
        /// <summary>
        /// konstruktor
        /// </summary>
        public AdpKennungTermintyp(AdapterHostInfo hostInfo, IList<RecordTermintyp> items) : base(hostInfo,items) {
        }

        /// <summary>
        /// überschreibbar
        /// </summary>
        /// <returns></returns>
        protected override RecordTermintyp GetEmptyItem() {
            return emptyFang;
        }
    }
    /// <summary>
    /// Feuerstätten Kennung Adapter
    /// </summary>
    public class AdpKennungFeuer : AdpKennungBase<RecordKessel> {
        private readonly RecordKessel emptyFeuer = new RecordKessel();
        /// <summary>
        /// konstruktor
        /// </summary>
        public AdpKennungFeuer(AdapterHostInfo hostInfo, IList<RecordKessel> items, bool enableEmptyItem) : base(hostInfo, items,enableEmptyItem) {
        }

        /// <summary>
        /// überschreibbar
        /// </summary>
        /// <returns></returns>
        protected override RecordKessel GetEmptyItem() {
            return emptyFeuer;
        }
    }

    /// <summary>
    /// Parteien Kennung Adapter
    /// </summary>
    public class AdpKennungPartei : AdpKennungBase<RecordPartei> {
        private readonly RecordPartei emptyPartei = new RecordPartei();
        /// <summary>
        /// konstruktor
        /// </summary>
        public AdpKennungPartei(AdapterHostInfo hostInfo, IList<RecordPartei> items, bool enableEmptyItem) : base(hostInfo,items,enableEmptyItem) {
        }

        /// <summary>
        /// überschreibbar
        /// </summary>
        /// <returns></returns>
        protected override RecordPartei GetEmptyItem() {
            return emptyPartei;
        }
    }
    /// <summary>
    /// Tarif Adapter
    /// </summary>
    public class AdpKennungTarif : AdpKennungBase<RecordTarif> {
        private readonly RecordTarif emptyTarif = new RecordTarif();
        /// <summary>
        /// konstruktor
        /// </summary>
        public AdpKennungTarif(AdapterHostInfo hostInfo, IList<RecordTarif> items) : base(hostInfo,items) {
        }
        /// <summary>
        /// überschreibbar
        /// </summary>
        /// <returns></returns>
        protected override RecordTarif GetEmptyItem() {
            return emptyTarif;
        }
    }

    /// <summary>
    /// Adapter für PDF Formularvorlagen
    /// </summary>
    public class AdapterPdfForm : AdpKennungBase<RecordBefundVorlage> {

        /// <summary>
        /// konstruktor
        /// </summary>
        public  AdapterPdfForm(AdapterHostInfo hostInfo, IList<RecordBefundVorlage> items) : base(hostInfo, items) {
        }
    }


}
