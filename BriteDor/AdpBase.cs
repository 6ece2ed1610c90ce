#region

using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;
using MeldaVex.DBConnection;

#endregion

namespace BriteDor
{
    /// <summary>
    /// Base adapter over an item list that tracks one selected position; EnableEmptyItem adds an
    /// empty row at position 0, shifting every list index by one.
    /// </summary>
    public class AdpBase<T> : BaseAdapter<T>,View.IOnClickListener ,ISelectableAdapter, IAdapterBase<T> where T : LorleVel.ISelectable
    {
        protected const int VIEW_SELECTED = 0;
        protected const int VIEW_NORMAL = 1;

        private readonly MeldaVex.DBLoader.IDetail<T> dm;
        private int height;
        private int width;
        private IList<T> items;

        protected int SelectedPosition
        {
            get
            {
                return selectedPosition;
            }
        }

        protected IList<T> Items
        {
            get
            {
                return items;
            }
        }

        /// <summary>
        /// setze wenn eine Id wert of 0 verwendet wird (anstatt -1)
        /// </summary>
        protected bool EnableEmptyItem { get; }

        protected Android.App.Activity Context
        {
            get
            {
                return HostInfo.Context as Android.App.Activity;
            }
        }

        public bool Takeable { get; set; }

        public bool AlwaysSelected { get; set; }

        /// <summary>
        /// wenn true wird bei setSelected der hintergrund auch gesetzt.
        ///
        /// default: true
        /// </summary>
        public bool ChangeBackgroundOnSelect { get; set; } = true;

        public override T this[int position]
        {
            get
            {
                return GetItemAtPosition(position);
            }
        }

        /// <summary>
        /// -1 means nothing is selected.
        /// </summary>
        protected int selectedPosition = -1;
        public AdpBase(AdapterHostInfo hostInfo, MeldaVex.DBLoader.IDetail<T> datamodul,bool enableEmpty=false)
        {
            HostInfo = hostInfo;
            dm = datamodul;
            if (dm != null)
            {
                // Without a data module, items stays null until ReloadDataSet, and Count reports
                // 0.
                items = datamodul.GetDetailList();
            }

            this.EnableEmptyItem = enableEmpty;
        }

        public AdpBase(AdapterHostInfo hostInfo, MeldaVex.DBLoader.IDetail<T> datamodul, IList<T> items, bool enableEmpty=false)
        {
            HostInfo = hostInfo;
            dm = datamodul;
            this.items = items;

            this.EnableEmptyItem = enableEmpty;
        }

        public AdpBase(AdapterHostInfo hostInfo, IList<T> items, bool enableEmptyItem=false)
        {
            this.HostInfo = hostInfo;
            this.items = items;
            this.EnableEmptyItem = enableEmptyItem;
        }

        public override int GetItemViewType(int position)
        {
            if (selectedPosition == position && ChangeBackgroundOnSelect)
                return VIEW_SELECTED;
            return VIEW_NORMAL;
        }

        public override int ViewTypeCount
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// The id is the row position, not the record key, so ids change when the list changes.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        /// <summary>
        /// Gibt das item im richtigen index zurück
        ///
        /// beachtet das für EnableEmptyItem the Position um 1 verschoben werden muss
        /// </summary>
        /// <param name="position">index the position</param>
        /// <returns></returns>
        public T GetItemAtPosition(int position)
        {
            // With the empty row, position 0 and anything below it give the empty item, and
            // position 3 reads Items[2].
            if (EnableEmptyItem)
            {
                if (position <= 0)
                    return GetEmptyItem();

                return Items[position - 1];
            }
            else
            {
                // Without the empty row, only negative positions give the empty item.
                if (position < 0)
                    return GetEmptyItem();

                return Items[position];
            }
        }

        public override int Count
        {
            get
            {
                // The empty row adds one: 4 items give a Count of 5.
                if (Items != null)
                {
                    if (!EnableEmptyItem)
                        return Items.Count;
                    else
                        return Items.Count + 1;
                }
                return 0;
            }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Subclasses supply the row views.
            return null;
        }
        #region interface ISelectableAdapter


        /// <summary>
        /// The ClickRowItem
        /// this is for direct add an Eventlistener to a view input in the Adapter.
        /// and otherview effect over the List
        /// add Listener to a defaultview that spekial sells view1, etc...
        /// is the moust same as ObserverSelectItemEvent
        /// </summary>
        public event ClickRowItemEventHandler OnClickRowItem;

        protected void InvokeClickRowItem(object sender,GetRowItemEventArgs e)
        {
            ClickRowItemEventHandler handler = OnClickRowItem;
            if (handler != null)
                handler(sender, e);
        }

        public event SelectedChangedEventHandler OnSelectionChanged;

        /// <summary>
        /// this event is the common excecute en Selection Change != the data Changet but the position.
        /// </summary>
        protected virtual void InvokeSelectionChanged()
        {
            SelectedChangedEventHandler handler = OnSelectionChanged;
            if (handler != null)
                handler(this, new SelectedChangedEventArgs(selectedPosition, GetSelectedItem()));
        }

        public event SelectedChangedEventHandler OnTakeSelected;

        /// <summary>
        /// Event if the selected Item is taken by Click this is diffrend for selection to see the item
        /// </summary>
        protected virtual void InvokeTakeSelected()
        {
            SelectedChangedEventHandler handler = OnTakeSelected;
            if (handler != null)
                handler(this, new SelectedChangedEventArgs(selectedPosition, GetSelectedItem()));
        }

        public void ReloadDataSet(IList<T> itms)
        {
            this.items = itms;
            NotifyDataSetChanged();
        }

        public void ReloadDataSet()
        {
            if (dm != null)
            {
                items = dm.GetDetailList();
            }

            NotifyDataSetChanged();
        }

        public int GetItemPos(T item)
        {
            return Items.IndexOf(item);
        }

        public MeldaVex.DBLoader.IDetail<T> GetDataModule()
        {
            return dm;
        }

        public virtual int SetSelectedPosition(int position, bool toggle = false)
        {
            // Selecting the current position again fires OnTakeSelected if Takeable or
            // AlwaysSelected; otherwise toggle clears it, and without toggle nothing changes.
            if (position == selectedPosition)
            {
                if (Takeable || AlwaysSelected)
                    InvokeTakeSelected();
                else if (toggle)
                    selectedPosition = -1;
            }
            else
            {
                selectedPosition = position;
            }

            // Runs after the branch above, so any position at or beyond Count, including the empty
            // row, clears the selection.
            if (position >= Count)
                selectedPosition = -1;

            // Fires on every call, even when the position did not change.
            InvokeSelectionChanged();
            base.NotifyDataSetChanged();
            return selectedPosition;
        }

        /// <summary>
        ///  gibt das SelectedItem zurück.
        /// </summary>
        /// <returns></returns>
        public object GetSelectedItem()
        {
            if (selectedPosition != -1)
                return GetItemForNr(EnableEmptyItem ? selectedPosition - 1 : selectedPosition);

            return null;
        }

        public AdapterHostInfo HostInfo { get; }


        public virtual void OnClick(View v)
        {

        }
        #endregion
        /// <summary>
        /// gibt die Position für den Key zurück
        /// </summary>
        /// <param name="key">the Item key</param>
        /// <returns>Position</returns>
        public int GetKeyPos(object key)
        {
            // A null key gives -1 even with the empty row, unlike GetPosForId, which gives 0 for a
            // null id.
            if (key == null)
                return -1;
            // An unmatched key gives IndexOf -1, so the result is -1 without the empty row and 0
            // (the empty row) with it.
            int ret = GetItemPos(Items.FirstOrDefault(p => key.Equals(p.GetKey())));

            //if null return 0 als empty
            if (!EnableEmptyItem)
                return ret;

            return ret + 1;
        }

        /// <summary>
        /// gibt die Position für den Namen zurück
        /// </summary>
        /// <param name="value">the Item Key</param>
        /// <returns>Position</returns>
        public int GetNamePos(object value)
        {
            if (value == null)
                return -1;
            // Same offset as GetKeyPos: with the empty row, an unmatched name maps to position 0.
            int ret = GetItemPos(Items.FirstOrDefault(p => value.Equals(p.GetName())));
            //if null return 0 als empty
            if (!EnableEmptyItem)
                return ret;

            return ret + 1;
        }

        #region ISelectableAdapter

        LorleVel.ISelectable ISelectableAdapter.GetItemAtPosition(int pos)
        {
            return GetItemAtPosition(pos);//if empty use overridetn GetEmptyItem
        }

        #endregion

        /// <summary>
        /// get the pos within the List off  Id
        ///
        /// the first searching is null off PK is use intead the first pos => interface IRecId for searching the id
        /// but if don implement Iderc und Id==null if is item not null then be found the first item.
        /// </summary>
        /// <param name="id"></param>
        /// <returns>int the position for the Item or 0 wenn Id = null</returns>
        public int GetPosForId(int? id)
        {
            // With the empty row, a null id selects position 0.
            if (EnableEmptyItem && id == null)
                return 0;

            if (id == null)
                return -1;

            for (int i = 0; i < Items.Count; i++)
            {
                // Items that do not implement IRecId are skipped; the first match wins.
                var rec = Items[i] as IRecId;
                if (rec != null)
                {
                    if (rec.Id.Equals(id))
                    {
                        if (EnableEmptyItem)
                            return i + 1;
                        return i;

                    }
                }
            }

            return -1;


        }

        /// <summary>
        /// Gibt einen ausgewählten Zeilen item aus der Liste zurück
        /// </summary>
        /// <param name="pos"></param>
        /// <returns></returns>
        protected T GetItemForNr(int pos)
        {
            // Returns default(T) instead of throwing for positions outside the list.
            if (pos < 0 || pos >= Items.Count)
                return default(T);

            return Items[pos];
        }


        protected virtual T GetEmptyItem()
        {
            return default(T);
        }


        #region Background
        //Benutze diese fnktion um die Zelle zu verandenr mit einen Gradient der in endcolor übergeht.
        protected void SetBackground(View view, Color endcolor, TypGradient typGradient)
        {
            // Starts from fully transparent white, so the row fades in towards endcolor.
            SetBackground(view, Color.Argb(0, 255, 255, 255), endcolor, typGradient);
        }

        //Benutze diese fnktion um die Zelle zu verandenr mit einen Gradient der von startcolor nach endcolo übergeht.
        protected void SetBackground(View view, Color startcolor, Color endcolor, TypGradient typGradient)
        {
            if (typGradient != TypGradient.NoGradient)
            {
                if (typGradient == TypGradient.ToDown)
                {
                    // The first non-zero height is cached and reused for every later row; if the
                    // view is not laid out yet, 20 px is used.
                    if (height == 0)
                        height = view.Height;

                    // Eight radii, an x and y pair for each of the four corners, 15 px each.
                    ShapeDrawable r = new ShapeDrawable(new Android.Graphics.Drawables.Shapes.RoundRectShape(new float[] { 15, 15, 15, 15, 15, 15, 15, 15 }, null, null));
                    r.Paint.SetShader(new LinearGradient(0, 0, 0, (height == 0 ? 20 : height), startcolor, endcolor, Shader.TileMode.Clamp));
                    view.Background = r;
                }
                else
                {
                    if (width == 0)
                        width = view.Width / 2;

                    ShapeDrawable r = new ShapeDrawable(new Android.Graphics.Drawables.Shapes.RoundRectShape(new float[] { 15, 15, 15, 15, 15, 15, 15, 15 }, null, null));
                    r.Paint.SetShader(new LinearGradient(0, 0, (width == 0 ? 200 : width), 0, startcolor, endcolor, Shader.TileMode.Clamp));
                    view.Background = r;
                }
            }
            else
                view.SetBackgroundColor(endcolor);
        }
        #endregion

    }

    /// <summary>
    /// ein Event der die ursache fürdi Selection angbit
    ///
    /// Und ein EventHandler wird als Delegate erzeugt
    /// </summary>
    public class GetRowItemEventArgs : EventArgs
    {
        public GetRowItemEventArgs(int id, object item)
        {
            Item = item;
            Id = id;
        }

        public object Item { get; }

        public int Id { get; }
    }

    /// <summary>
    /// Represents an methode for Handling ClickRowItemEvent
    /// </summary>
    /// <param name="sender">sender object</param>
    /// <param name="e">Ergänzung Eventargs </param>
    public delegate void ClickRowItemEventHandler(object sender, GetRowItemEventArgs e);

    /// <summary>
    /// Eventargs für SelectionChangedEvent
    /// </summary>
    public class SelectedChangedEventArgs : EventArgs
    {
        public SelectedChangedEventArgs(int selectedIndex, object item)
        {
            SelectedIndex = selectedIndex;
            Item = item;
        }

        public int SelectedIndex { get; }

        public object Item { get; }
    }

    /// <summary>
    /// Represents an methode for Handling Selection Changed
    /// </summary>
    /// <param name="sender">ΤSender</param>
    /// <param name="e">Changet Changer</param>
    public delegate void SelectedChangedEventHandler(object sender, SelectedChangedEventArgs e);

    public enum TypGradient { NoGradient, ToRight, ToDown, Diagonal,
        // Namen, unter denen FormatHelper und die Adapter der Objektansichten die Verläufe führen
        None = NoGradient, Vertikal = ToDown, TopDown = ToDown, gradientBottom = ToDown,
        Vertical = ToDown, GradientLineHorizontal = ToRight, LightTop = ToDown };

    /// <summary>
    /// Die infos für HostAdapter wer alles zugreifen kann.
    ///
    /// die ID is der der für AdaterID bei Aufruf selectItem s
    /// Current is das Hostfenster
    /// isDetail default false,d.h. Master=false und Detail = true wird für SelectItemProgram verwendet um erkennen zu können ob die aufrufende Kompnente ein detailbereich ist.
    /// </summary>
    public class AdapterHostInfo
    {
        /// <summary>
        /// Context is kept as an object; AdpBase.Context reads it as an Activity and gets null for
        /// anything else.
        /// </summary>
        public AdapterHostInfo(object context, int adapterId = 0, bool isDetail = false)
        {
            AdapterId = adapterId;
            IsDetail = isDetail;
            Context = context;
        }

        public int AdapterId { get; }

        public bool IsDetail { get; }

        public object Context { get; }
    }

    #region  common Extenstions
    //Common Extensions

    public static class MdViewExtensions
    {
        public static void SelectValue(this Spinner sp, string str)
        {
            var ad=sp.Adapter as ISelectableAdapter;
            if (ad == null)
                return;

            // Positions come from the adapter, so the empty-row offset is already included.
            var pos = ad.GetNamePos(str);
            sp.SetSelection(pos);
        }
        public static void SelectKey(this Spinner sp, object key)
        {
            var ad=sp.Adapter as ISelectableAdapter;
            if (ad == null)
                return;

            var pos = ad.GetKeyPos(key);
            sp.SetSelection(pos);
        }

        public static LorleVel.ISelectable GetItemAtPos(this Spinner sp,int pos)
        {
            // Negative positions return null before the adapter is asked, so the empty item is
            // never returned for them here.
            if (pos < 0)
                return null;

            var ad = sp.Adapter as ISelectableAdapter;
            if (ad == null)
                return null;

            return ad.GetItemAtPosition(pos);
        }

        public static object GetKeyForPosition(this Spinner sp, int pos)
        {
            var it = GetItemAtPos(sp, pos);
            // Null when the position gives no item, such as a default empty row.
            if (it != null)
                return it.GetKey();

            return null;
        }
    }
    #endregion
}
