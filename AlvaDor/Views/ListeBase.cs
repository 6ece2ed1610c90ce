/*
 * Generic list fragment that binds an adapter supplied by a subclass to a ListView in the inflated
 * layout, or to a GridView when there is no ListView. While the fragment is attached, the
 * adapter's data module raises OnDataChange, which reloads the adapter. Selection changes are
 * reported to the controller as focus changes. In a non-detail list hosted by an
 * ActivityDetailBase, they also switch the detail pane. Subclasses customize the fragment through
 * the adapter, the layout resource, the title and the FillView and UpdateView hooks.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using BriteDor;
using LorleVel;
using MeldaVex.DBLoader;

namespace AlvaDor.Views;

public class ListeBase<T> : FragmentBase where T : ISelectable
{
    private IDetail<T> dm;

    private IAdapterBase<T> adapter;

    protected IAdapterBase<T> Adapter => adapter;

    protected virtual IAdapterBase<T> GetAdapter()
    {
        return null;
    }

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
        // GetAdapter must return an adapter here, because Adapter is used without a null check
        // further down; only the data module lookup tolerates null.
        adapter = GetAdapter();
        dm = Adapter?.GetDataModule();
        View view = inflater.Inflate(GetAdapterResource(), container, attachToRoot: false);
        if (dm != null)
        {
            // The handler is removed again in OnDetach.
            dm.OnDataChange += Dm_OnDataChange;
        }

        FillView(view);
        TextView textView = view.FindViewById<TextView>(Resource.Id.listeTitel);
        if (textView != null)
        {
            textView.Text = GetListenTitel();
        }

        ListView p = view.FindViewById<ListView>(Resource.Id.listView);
        Adapter.OnSelectionChanged += delegate(object o, SelectedChangedEventArgs args)
        {
            Ctrl.HandleAction(Adapter.HostInfo.AdapterId, UnitTypeDefs.AID_FOCUSCHANGED, Adapter.HostInfo.IsDetail);
            if (Activity is ActivityDetailBase activityDetailBase && !Adapter.HostInfo.IsDetail)
            {
                // An index of 0 or more counts as a selection, and a negative index reports none.
                activityDetailBase.SwitchDetailSelected(args.SelectedIndex >= 0, args.Item);
            }
        };
        Adapter.OnClickRowItem += OnClickRowItem;
        // The first row is preselected only when the subclass opts in, the adapter has rows and
        // the fragment is not a detail fragment. Here false is passed as the second argument.
        if (SelectFirstRec() && Adapter.Count > 0 && !IsDetailFragment)
        {
            Adapter.SetSelectedPosition(0, false);
        }

        // A layout with a ListView uses it; otherwise a GridView with the gridView id is tried,
        // and when neither exists the adapter stays unbound.
        if (p == null)
        {
            GridView gridView = view.FindViewById<GridView>(Resource.Id.gridView);
            if (gridView != null)
            {
                gridView.Adapter = Adapter;
                gridView.ItemClick += ListViewItemClick;
            }
        }
        else
        {
            p.Adapter = Adapter;
            p.ItemClick += ListViewItemClick;
        }

        UpdateView(view);
        return view;
    }

    protected virtual void UpdateView(View view)
    {
    }

    protected virtual void OnClickRowItem(object sender, GetRowItemEventArgs e)
    {
    }

    protected virtual void FillView(View view)
    {
    }

    protected virtual int GetAdapterResource()
    {
        return Resource.Layout.ListeMitTitel;
    }

    protected virtual string GetListenTitel()
    {
        // Without a data module the title is empty; otherwise it is the module's table name.
        if (dm == null)
        {
            return "";
        }

        return dm.GetTableName();
    }

    protected virtual bool SelectFirstRec()
    {
        return false;
    }

    public override void OnDetach()
    {
        if (dm != null)
        {
            dm.OnDataChange -= Dm_OnDataChange;
        }

        base.OnDetach();
    }

    protected virtual void Dm_OnDataChange(object sender, DataChangeEventArgs e)
    {
        Adapter.ReloadDataSet();
    }

    private void ListViewItemClick(object sender, AdapterView.ItemClickEventArgs e)
    {
        // Row clicks set the adapter selection with true as the second argument, unlike the
        // preselection in OnCreateView.
        Adapter.SetSelectedPosition(e.Position, true);
    }
}
