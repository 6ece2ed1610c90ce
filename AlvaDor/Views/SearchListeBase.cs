/*
 * List fragment with a search action view. Typed and submitted query text goes to
 * ReloadAdapterFilter, while the adapter's take event and the itemUebernehmen menu item call
 * TakeCurrentSelection; subclasses implement both hooks.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.AppCompat.Widget;
using BriteDor;
using LorleVel;

namespace AlvaDor.Views;

public class SearchListBase<T> : ListeBase<T>, SearchView.IOnQueryTextListener where T : ISelectable
{
	private SearchView mSearchView;

	public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
	{
		View result = base.OnCreateView(inflater, container, savedInstanceState);
		// The take handler is attached after base.OnCreateView, because the adapter exists only
		// from then on.
		Adapter.OnTakeSelected += delegate
		{
			TakeCurrentSelection();
		};
		return result;
	}

	public override void OnCreate(Bundle savedInstanceState)
	{
		base.OnCreate(savedInstanceState);
		HasOptionsMenu = true;
	}

	public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
	{
		// This replaces the base menu setup, so no next item is inflated here.
		inflater.Inflate(Resource.Layout.MenuSearch, menu);
		IMenuItem item = menu.FindItem(Resource.Id.itemsearch);
		mSearchView = item?.ActionView as SearchView;
		if (mSearchView != null)
		{
			mSearchView.SetOnQueryTextListener(this);
		}
	}

	public override bool OnOptionsItemSelected(IMenuItem item)
	{
		// The take item is matched by comparing the id of the activity view found under
		// itemUebernehmen with the selected item's id. Every other item returns false, including
		// the items the base class would handle.
		if ((Activity as Android.App.Activity)?.FindViewById(Resource.Id.itemUebernehmen) is View p && p.Id == item.ItemId)
		{
			TakeCurrentSelection();
			return true;
		}

		return false;
	}

	protected virtual void TakeCurrentSelection()
	{
	}

	protected virtual void ReloadAdapterFilter(string filterText)
	{
	}

	public bool OnQueryTextChange(string newText)
	{
		ReloadAdapterFilter(newText);
		return true;
	}

	public bool OnQueryTextSubmit(string query)
	{
		ReloadAdapterFilter(query);
		// After a submit, the search field loses focus and is hidden.
		mSearchView.ClearFocus();
		mSearchView.Visibility = ViewStates.Gone;
		return true;
	}
}
