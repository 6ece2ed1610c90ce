/*
 * Binds app records to Android list, spinner and autocomplete rows. Most adapters inflate one row
 * layout and write one or two text views plus an icon. The AdpBase- and AdapterBase-derived
 * adapters reuse a recycled row only when its Tag still holds the same view type. They also supply
 * a fixed placeholder item for the optional empty entry. AdpRecTextAdapter keeps a full list and a
 * filtered list, and its nested filter swaps in new matches. The title adapters colour rows from a
 * public Selected index that callers set before redrawing.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using LorleVel;
using ValreVio;
using QuaneNo.Records.Anlage;
using QuaneNo.Records.Anlage.EntityEnhanced;
using MeldaVex.DBLoader;
using BraneRa;
using PDF.Records.EntityEnhanced;
using BriteDor;



namespace AlvaDor.Views.Adapter
{
    #region AdpPdfTerminErledigt
    /// <summary>
    /// Shows each DGTerminErledigt as one text row; the placeholder item has no Date, which GetView
    /// turns into a fixed no-entry message.
    /// </summary>
    public class AdpPdfTerminErledigt : AdpBase<DGTerminErledigt>
    {
        /// <summary>
        /// Placeholder returned by GetEmptyItem; its null Date makes GetView show the no-entry text
        /// instead of an empty row.
        /// </summary>
        readonly DGTerminErledigt emptyItem = new DGTerminErledigt() { Date = null };

        public AdpPdfTerminErledigt(AdapterHostInfo hostInfo, IList<DGTerminErledigt> items, bool enableEmptyItem = false) :
            base(hostInfo, items, enableEmptyItem) { }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = GetItemAtPosition(position);
            View view = convertView;

            int viewType = GetItemViewType(position);
            // A recycled row is reused only when its Tag holds the same view type as this
            // position; otherwise a fresh row is inflated and tagged, so rows of different types
            // are never mixed.
            if (view == null || (int)view.Tag != viewType)
            {
                view = Context.LayoutInflater.Inflate(Resource.Layout.AdpEingabe, null);
                view.Tag = viewType;
            }

            string text = "";
            // A null Date formats as an empty string, so the date part is skipped; with a date and
            // Bezeichnung "A" the text becomes "<date> | A".
            if (!string.IsNullOrEmpty(item.Date.ToString()))
                text += item.Date.ToString();
            if (!string.IsNullOrEmpty(item.Bezeichnung))
                text += $" | {item.Bezeichnung}";

            // Rows without a date, including the placeholder, show the fixed message even when
            // Bezeichnung is set, so the text built above is dropped.
            if (!item.Date.HasValue)
            {
                view.FindViewById<TextView>(Resource.Id.tvObjekt).Text = "Kein Eintrag gefunden";
            }
            else
            {
                view.FindViewById<TextView>(Resource.Id.tvObjekt).Text = text;
            }

            return view;
        }

        protected override DGTerminErledigt GetEmptyItem()
        {
            return emptyItem;
        }
    }
    #endregion

    #region Messgeraet
    /// <summary>
    /// Shows each RecordMessgeraet by its FullName in the shared one-line row layout; the
    /// placeholder is a default-constructed record.
    /// </summary>
    public class AdpMessgeraet : AdpBase<RecordMessgeraet>
    {
        private readonly RecordMessgeraet emptyItem = new RecordMessgeraet();

        public AdpMessgeraet(AdapterHostInfo hostInfo, IList<RecordMessgeraet> items, bool enableEmptyItem = false) : base(hostInfo, items, enableEmptyItem)
        {
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = GetItemAtPosition(position);
            View view = convertView;

            int viewType = GetItemViewType(position);
            if (view == null || (int)view.Tag != viewType)
            {
                view = Context.LayoutInflater.Inflate(Resource.Layout.AdpEingabe, null);
                view.Tag = viewType;
            }

            view.FindViewById<TextView>(Resource.Id.tvObjekt).Text = item.FullName;
            return view;
        }

        protected override RecordMessgeraet GetEmptyItem()
        {
            return emptyItem;
        }
    }
    #endregion

    #region AdpMessung
    /// <summary>
    /// Unlike the AdpBase adapters, this reuses any recycled row without checking its type, so
    /// every branch below writes both text views to overwrite leftovers from the previous binding.
    /// </summary>
    public class AdpMessung : ArrayAdapter<ListMessungItem>
    {
        public AdpMessung(Context context, int layout, List<ListMessungItem> items)
            : base(context, layout, items)
        {
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView ??
                        LayoutInflater.From(Context).
                            Inflate(Resource.Layout.AdpMessung, null);

            var item = GetItem(position);

            if (item != null)
            {
                // Entries whose record has an AdrPruefer show its Bezeichnung and the short "d"
                // date with every '/' replaced by '.'; a missing Datum leaves the date empty.
                if (item.Rm.AdrPruefer != null)
                {
                    view.FindViewById<TextView>(Resource.Id.messung_title_textview).Text = item.Rm.AdrPruefer.Bezeichnung;
                    view.FindViewById<TextView>(Resource.Id.messung_date_textview).Text = item.Rm.Datum.HasValue ? item.Rm.Datum.Value.ToString("d").Replace('/', '.') : "";
                }
                else
                    if (position == 0)
                {
                    // Without an AdrPruefer, the first position is treated as the entry for
                    // creating a new measurement, and every other position gets a no-title label.
                    view.FindViewById<TextView>(Resource.Id.messung_date_textview).Text = "";
                    view.FindViewById<TextView>(Resource.Id.messung_title_textview).Text = "Neue Messung anlegen";
                }
                else
                {
                    view.FindViewById<TextView>(Resource.Id.messung_date_textview).Text = "";
                    view.FindViewById<TextView>(Resource.Id.messung_title_textview).Text = "Kein Titel vorhanden";
                }

                // The icon is set for every non-null entry, whatever branch chose the texts.
                view.FindViewById<ImageButton>(Resource.Id.title_img).SetBackgroundResource(item.ImagePath);
            }

            return view;
        }
    }

    #region ListMessungItem
    /// <summary>
    /// Pairs a RecordMessung with the drawable resource id used as its row icon.
    /// </summary>
    public class ListMessungItem
    {
        /// <summary>
        /// Holds a resource id, not a file path; AdpMessung passes it to SetBackgroundResource.
        /// </summary>
        internal int ImagePath;
        internal RecordMessung Rm;

        public ListMessungItem(RecordMessung rm, int image)
        {
            Rm = rm;
            ImagePath = image;
        }

        /// <summary>
        /// Wraps a new, blank RecordMessung, so which label the row gets depends on the AdrPruefer
        /// that fresh record carries and on its position.
        /// </summary>
        public ListMessungItem(int image)
        {
            Rm = new RecordMessung();
            ImagePath = image;
        }
    }
    #endregion
    #endregion



    #region RecTextAdapter
    /// <summary>
    /// Autocomplete adapter over IKesa records: allItems keeps every record, matchItems the ones
    /// currently shown, and Count, GetItem and GetView all read matchItems, so the array handed to
    /// the base class only seeds it.
    /// </summary>
    public class AdpRecTextAdapter : ArrayAdapter
    {
        #region Fields
        private readonly IList<MeldaVex.DBConnection.IKesa> allItems;
        private readonly LayoutInflater inflater;
        private List<MeldaVex.DBConnection.IKesa> matchItems = new List<MeldaVex.DBConnection.IKesa>();
        #endregion

        #region Constructor
        /// <summary>
        /// Accepts manufacturer records and stores them through their IKesa interface, so both
        /// constructors fill the same lists; at first every item is a match.
        /// </summary>
        public AdpRecTextAdapter(Activity context, IList<MeldaVex.DBConnection.IKesaHersteller> items)
            : base(context, Resource.Layout.AdpEingabe, items.ToArray())
        {
            inflater = context.LayoutInflater;
            Filter = new AdpRecFilter(this);
            allItems = items.Cast<MeldaVex.DBConnection.IKesa>().ToList();

            matchItems.Clear();
            matchItems.AddRange(allItems);
        }

        public AdpRecTextAdapter(Activity context, IList<MeldaVex.DBConnection.IKesa> items)
            : base(context, Resource.Layout.AdpEingabe, items.ToArray())
        {
            inflater = context.LayoutInflater;
            Filter = new AdpRecFilter(this);
            allItems = items.ToList();

            matchItems.Clear();
            matchItems.AddRange(allItems);
        }
        #endregion

        /// <summary>
        /// Overrides the base count so the list shows only the current matches.
        /// </summary>
        public override int Count => matchItems.Count;

        public override Filter Filter { get; }

        /// <summary>
        /// Returns the record's Anzeige text, or null for an out-of-range position, so the field
        /// receives display text rather than the record.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return GetRecAnzeige(position)?.Anzeige;
        }

        /// <summary>
        /// Gives callers the record behind a visible row; positions refer to the filtered list, so
        /// position 0 after a search is the first match, not the first item overall.
        /// </summary>
        public MeldaVex.DBConnection.IRecAnzeige GetRecAnzeige(int position)
        {
            if (position < 0 || position >= matchItems.Count)
                return null;
            return matchItems[position];
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView ??
                        inflater.Inflate(Resource.Layout.AdpEingabe, null);

            view.FindViewById<TextView>(Resource.Id.tvObjekt).Text = GetItem(position)?.ToString();
            return view;
        }

        #region AdpRecFilter
        /// <summary>
        /// Android runs PerformFiltering on a worker thread and PublishResults on the UI thread, so
        /// the matched records travel between them in pendingMatches under a lock.
        /// </summary>
        private class AdpRecFilter : Filter
        {
            #region Readonly Stuff
            /// <summary>
            /// Static, so one lock is shared by every filter instance, not only this adapter's.
            /// </summary>
            private static readonly object ThisLock = new object();
            private readonly AdpRecTextAdapter adapter;
            private List<MeldaVex.DBConnection.IKesa> pendingMatches;
            #endregion

            #region Constructor
            public AdpRecFilter(AdpRecTextAdapter adapter)
            {
                this.adapter = adapter;
            }
            #endregion

            protected override FilterResults PerformFiltering(Java.Lang.ICharSequence constraint)
            {
                lock (ThisLock)
                {
                    var results = new FilterResults();
                    string searchFor = constraint?.ToString();
                    // Example: with items "Alpha", "Beta" and "alpine", searching "al" keeps
                    // "Alpha" and "alpine" in that order and reports a count of 2.
                    if (!string.IsNullOrEmpty(searchFor))
                    {
                        var matchList = new List<MeldaVex.DBConnection.IKesa>();

                        // display text contains the search term, case-insensitive
                        var m = adapter.allItems.Where(i => i.Anzeige.Contains(searchFor, StringComparison.OrdinalIgnoreCase));

                        List<Java.Lang.String> matchStrings = new List<Java.Lang.String>();
                        foreach (var item in m)
                        {
                            matchStrings.Add(new Java.Lang.String(item.Anzeige));
                            matchList.Add(item);
                        }
                        // PublishResults reads these records; the Java strings in Values only go
                        // into FilterResults.
                        pendingMatches = matchList;

                        results.Values = matchStrings.ToArray();
                        results.Count = matchList.Count;
                    }
                    else
                    {
                        // search for empty, display all
                        pendingMatches = new List<MeldaVex.DBConnection.IKesa>(adapter.allItems);
                    }
                    // For an empty search the results stay at count 0 while pendingMatches holds a
                    // copy of every item, so clearing the text shows the full list again.
                    return results;
                }
            }

            protected override void PublishResults(Java.Lang.ICharSequence constraint, FilterResults results)
            {
                lock (ThisLock)
                {
                    // Replaces the shown list with the last computed matches; before any filtering
                    // the current list is kept, but the adapter is notified either way.
                    if (pendingMatches != null)
                        adapter.matchItems = pendingMatches;
                    adapter.NotifyDataSetChanged();
                }
            }
        }
        #endregion

        #region ResetSearch
        /// <summary>
        /// Restores every item without going through the filter, refilling the current match list
        /// in place and redrawing at once.
        /// </summary>
        public void ResetSearch()
        {
            matchItems.Clear();
            matchItems.AddRange(allItems);
            NotifyDataSetChanged();
        }
        #endregion
    }
    #endregion

    #region Adapter für DataItem
    /// <summary>
    /// Spinner adapter that shows each DataItem's Text in txKennung; subclasses can change the row
    /// layout through GetLayout and the item lookup through InternalGetItemAtPosition.
    /// </summary>
    public class AdpSpinner : AdapterBase<DataItem>
    {
        /// <summary>
        /// Placeholder for the optional empty entry, with empty text and no data.
        /// </summary>
        private readonly DataItem emptyItem = new DataItem("", null);

        public AdpSpinner(AdapterHostInfo hostInfo, IList<DataItem> items)
            : base(hostInfo, items, false)
        {
            // intended to be empty
        }

        public AdpSpinner(AdapterHostInfo hostInfo, IList<DataItem> items, bool enableEmptyItem)
               : base(hostInfo, items, enableEmptyItem)
        {
            // intended to be empty
        }

        protected virtual int GetLayout() { return Resource.Layout.AdpFrmSpinner; }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            return InternalGetView(position, convertView);
        }

        /// <summary>
        /// Shared by the closed spinner and the dropdown rows: a null item returns the recycled
        /// view unchanged, and a new row is inflated only when no recycled row of the same view
        /// type exists and an inflater is available.
        /// </summary>
        private View InternalGetView(int position, View convertView)
        {
            DataItem item = InternalGetItemAtPosition(position);
            View view = convertView;

            if (item == null)
                return view;

            int viewType = GetItemViewType(position);
            if (view == null || (int)view.Tag != viewType)
            {
                if (Context.LayoutInflater != null)
                    view = Context.LayoutInflater.Inflate(GetLayout(), null);
                if (view != null)
                    view.Tag = viewType;
            }

            TextView text = view?.FindViewById<TextView>(Resource.Id.txKennung);
            if (text != null)
            {
                text.Text = item.Text;
            }

            return view;
        }

        /// <summary>
        /// Hook for subclasses; by default it uses the base lookup, which can yield the empty
        /// placeholder.
        /// </summary>
        protected virtual DataItem InternalGetItemAtPosition(int position)
        {
            return GetItemAtPosition(position);
        }

        /// <summary>
        /// Dropdown rows reuse the normal row, then pad the text and hide the ivDrop image, leaving
        /// that image only on the closed spinner.
        /// </summary>
        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            View view = InternalGetView(position, convertView);
            view?.FindViewById<TextView>(Resource.Id.txKennung)?.SetPadding(10, 10, 0, 10);
            var img = view.FindViewById<ImageView>(Resource.Id.ivDrop);
            if (img != null)
                img.Visibility = ViewStates.Gone;
            return view;
        }

        protected override DataItem GetEmptyItem()
        {
            return emptyItem;
        }
    }
    #endregion



    #region FrmTitles
    /// <summary>
    /// Form tab titles with per-row colours: mandatory titles, the Selected position and the
    /// combination of both each get their own background.
    /// </summary>
    public class AdpFrmTitles : ArrayAdapter<PDFParser.Frm.Formfields.FrmTitle>, Views.Formular.IChangeTabColor
    {
        private readonly Activity act;
        /// <summary>
        /// Index of the highlighted title; callers set it and then refresh so GetView recolours the
        /// rows.
        /// </summary>
        public int Selected;

        public AdpFrmTitles(Context act, int layout, List<PDFParser.Frm.Formfields.FrmTitle> titles)
            : base(act, layout, titles)
        {
            // Requires the context to be an Activity; its Resources are used to wrap decoded image
            // files.
            this.act = (Activity) act;
        }

        /// <summary>
        /// Ignores both arguments and only redraws, since each row's colour is recomputed from the
        /// title's Mandatory flag and Selected.
        /// </summary>
        public void CheckAndChange(int position, bool isMandatory)
        {
            NotifyDataSetChanged();
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView ??
                        LayoutInflater.From(Context).
                            Inflate(Resource.Layout.AdpTitle, null);

            var item = GetItem(position);
            try
            {
                if (item != null)
                {
                    // Order matters: a mandatory title keeps a mandatory colour even when
                    // selected, with its own shade for that case, and only non-mandatory rows get
                    // the plain selection grey. Every branch sets a colour, so recycled rows never
                    // keep an old one.
                    if (item.Mandatory && position == Selected)
                    {
                        view.SetBackgroundColor(Color.ParseColor("#993333"));
                    }
                    else if (item.Mandatory)
                    {
                        view.SetBackgroundColor(Color.ParseColor("#FF5050"));
                    }
                    else if (position == Selected)
                    {
                        view.SetBackgroundColor(Color.LightGray);
                    }
                    else
                    {
                        // The neutral colour is looked up from the app resources through the
                        // application context.
                        view.SetBackgroundColor(new Color(AndroidX.Core.Content.ContextCompat.GetColor(Application.Context, Resource.Color.WhiteSmoke)));
                    }

                    view.FindViewById<TextView>(Resource.Id.title_textview).Text = item.MyTitle;

                    // A file path takes precedence over ResImage; the file is decoded from disk on
                    // every bind, without caching.
                    if (!string.IsNullOrEmpty(item.ImagePath))
                    {
                        BitmapFactory.Options options = new BitmapFactory.Options();
                        var bitmap = BitmapFactory.DecodeFile(item.ImagePath, options);
                        view.FindViewById<ImageButton>(Resource.Id.title_img).Background =
                            new BitmapDrawable(act.Resources, bitmap);
                    }
                    else
                    {
                        view.FindViewById<ImageButton>(Resource.Id.title_img).SetBackgroundResource(item.ResImage);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors while binding are collected instead of thrown, and the row is still
                // returned, possibly only partly filled.
                SingletonProvider<ErrorCollector>.Instance.Add(e);
            }
            return view;
        }
    }
    #endregion

    #region Adapter Titles
    /// <summary>
    /// Same row binding as AdpFrmTitles but without mandatory colouring: only the Selected position
    /// turns grey.
    /// </summary>
    public class AdpTitles : ArrayAdapter<Title>
    {
        private readonly Activity act;
        public int Selected;

        public AdpTitles(Context act, int layout, List<Title> titles)
            : base(act, layout, titles)
        {
            this.act = (Activity)act;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView ??
                        LayoutInflater.From(Context).
                            Inflate(Resource.Layout.AdpTitle, null);

            var item = GetItem(position);
            try
            {
                if (item != null)
                {
                    view.SetBackgroundColor(position == Selected ? Color.LightGray : new Color(AndroidX.Core.Content.ContextCompat.GetColor(Application.Context, Resource.Color.WhiteSmoke)));

                    view.FindViewById<TextView>(Resource.Id.title_textview).Text = item.MyTitle;

                    if (!string.IsNullOrEmpty(item.ImagePath))
                    {
                        BitmapFactory.Options options = new BitmapFactory.Options();
                        var bitmap = BitmapFactory.DecodeFile(item.ImagePath, options);
                        view.FindViewById<ImageButton>(Resource.Id.title_img).Background =
                            new BitmapDrawable(act.Resources, bitmap);
                    }
                    else
                    {
                        view.FindViewById<ImageButton>(Resource.Id.title_img).SetBackgroundResource(item.ResImage);
                    }
                }
            }
            catch (Exception e)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(e);
            }
            return view;
        }
    }
    #endregion

    #region Adapter Vorlage
    /// <summary>
    /// Shows each RecordKessel by its Brennstoffart as a label plus the matching icon, in both the
    /// closed view and the dropdown.
    /// </summary>
    public class AdpVorlage : ArrayAdapter<RecordKessel>
    {
        public AdpVorlage(Context act, int layout, List<RecordKessel> vorlagen)
            : base(act, layout, Resource.Id.vorlage_textview, vorlagen)
        {
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView ??
                        LayoutInflater.From(Context).
                            Inflate(Resource.Layout.AdpVorlage, null);

            var item = GetItem(position);
            if (item != null)
            {
                view.FindViewById<TextView>(Resource.Id.vorlage_textview).Text = zeigeBrennstoffArt(item.Brennstoffart);
                view.FindViewById<ImageButton>(Resource.Id.vorlage_img).SetBackgroundResource(FormatHelper.GetResourceIdForBrennstoff(item.Brennstoffart));
            }

            return view;
        }

        /// <summary>
        /// Always inflates a new row against the parent without attaching it, instead of reusing
        /// convertView as GetView does.
        /// </summary>
        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            View view = LayoutInflater.From(Context).
                        Inflate(Resource.Layout.AdpVorlage, parent, false);

            var item = GetItem(position);
            if (item != null)
            {
                view.FindViewById<TextView>(Resource.Id.vorlage_textview).Text = zeigeBrennstoffArt(item.Brennstoffart);
                view.FindViewById<ImageButton>(Resource.Id.vorlage_img).SetBackgroundResource(FormatHelper.GetResourceIdForBrennstoff(item.Brennstoffart));
            }

            return view;
        }

        /// <summary>
        /// Maps one-letter codes to labels, for example "G" gives "Gas"; unknown codes, including
        /// null, are returned unchanged.
        /// </summary>
        private string zeigeBrennstoffArt(string kuerzel)
        {
            switch (kuerzel)
            {
                case "F":
                    return "Fest";
                case "G":
                    return "Gas";
                case "Ö":
                    return "Öl";
                case "-":
                    return "Frei";
                default:
                    return kuerzel;
            }
        }
    }
    #endregion

    // Adapter Spinner for Parser-Project
    #region Adapter Spinner Eingabe
    public class AdpSpinnerEingabe : AdpBase<RecordEingabe>
    {
        /// <summary>
        /// Placeholder for the empty entry; GetView shows an empty string for it and for any record
        /// whose Wert is null or empty.
        /// </summary>
        readonly RecordEingabe emptyItem = new RecordEingabe();

        public AdpSpinnerEingabe(AdapterHostInfo hostInfo, IList<RecordEingabe> items, bool enableEmptyItem = false)
            : base(hostInfo, items, enableEmptyItem) { }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var item = GetItemAtPosition(position);
            View view = convertView;

            int viewType = GetItemViewType(position);
            if (view == null || (int)view.Tag != viewType)
            {
                view = Context.LayoutInflater.Inflate(Resource.Layout.AdpEingabe, null);
                view.Tag = viewType;
            }

            var wert = item.Wert;
            view.FindViewById<TextView>(Resource.Id.tvObjekt).Text = string.IsNullOrEmpty(wert) ? "" : wert;
            return view;
        }

        protected override RecordEingabe GetEmptyItem()
        {
            return emptyItem;
        }
    }
    #endregion
}
