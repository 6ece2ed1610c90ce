using System.Collections.Generic;
using Android.Widget;
using LorleVel;
using MeldaVex.DBLoader;

namespace BriteDor
{
    //Das Interface für den Adapter der alle benötigten EventArgs verwwendet
    /// <summary>
    /// Das interface für alle die sich als Observer hinzufügen
    ///
    /// it is the Adapter implementation that inflate alle views
    /// </summary>
    /// <typeparam name="T">type der ComponentList</typeparam>
    public interface IAdapterBase<T>:IListAdapter
    {
        AdapterHostInfo HostInfo { get; }

        IDetail<T> GetDataModule();

        void ReloadDataSet();

        void ReloadDataSet(IList<T> list);

        /// <summary>
        /// Declared because IListAdapter lacks NotifyDataSetChanged, so callers holding only this
        /// interface can still request a refresh.
        /// </summary>
        void NotifyDataSetChanged();

        int SetSelectedPosition(int position, bool toggle);
        int GetItemPos(T item);
        int GetKeyPos(object key);

        int GetNamePos(object value);

        /// <summary>
        /// Returns T, unlike ISelectableAdapter.GetItemAtPosition, so a class implementing both
        /// must implement one of them explicitly.
        /// </summary>
        T GetItemAtPosition(int position);

        object GetSelectedItem();

        event SelectedChangedEventHandler OnSelectionChanged;

        event SelectedChangedEventHandler OnTakeSelected;

        event ClickRowItemEventHandler OnClickRowItem;




    }
}
