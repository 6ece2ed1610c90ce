/*
 * Lists work items in a searchable single-choice list and loads the chosen item into the
 * controller's object data module. OnActivityCreated wires the adapter and data-change events. It
 * restores scroll and selection from static fields, honours a search result passed through
 * ctrl.ExchangeObject and then clears that object. In dual-pane layouts a selection replaces the
 * details fragment. In single-pane layouts taking a row or pressing NEXT moves on through
 * ctrl.DoNext. Search text sets dm.FilterText and reloads the adapter.
 */
using System;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Preferences;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using AlvaDor.Engine;
using ValreVio;
using QuaneNo.Records;
using JALVORO.Controller;
using BriteDor;
using LorleVel;
using BraneRa;
using Debug = System.Diagnostics.Debug;
using SearchView = AndroidX.AppCompat.Widget.SearchView;

namespace AlvaDor.Views
{
	public class FragmentArbeitsliste : ListFragment, SearchView.IOnQueryTextListener
	{
		/// <summary>
		/// Static, so scroll position and selection outlive a single fragment instance and are
		/// shared by all instances.
		/// </summary>
		private static int _lastTopPosition;
		private static int _lastSelected;
		private AdapterArbeitsliste adapter;
		private ControllerMobile ctrl;
		private string currentObjektNr;
		private DataModulArbeitsliste dm;
		private bool isDualPane;
		private SearchView mSearchView;

		[Obsolete("deprecated")]
		public override void OnActivityCreated(Bundle savedInstanceState)
		{
			base.OnActivityCreated(savedInstanceState);
			if (Activity?.Application == null)
				return;
			try
			{
				HasOptionsMenu = true;
				View detailsFrame = Activity.FindViewById<View>(Resource.Id.details);
				// Dual-pane mode depends only on whether the host activity's layout has a visible
				// details frame.
				isDualPane = (detailsFrame != null) && (detailsFrame.Visibility == ViewStates.Visible);
				ctrl = ((IChimApplication)Activity.Application).GetController();
				dm = ctrl.Dm.DmArbeitsliste;
				dm.OnDataChange += dm_OnDataChange;
				adapter = new AdapterArbeitsliste(new AdapterHostInfo(Activity, 30, false), dm.GetArbeitsliste().ToList(), dm.Listentyp);
				adapter.AlwaysSelected = true;
				adapter.OnClickRowItem += OnClickRowItem;
				adapter.OnSelectionChanged += OnSelectionChanged;
				adapter.OnTakeSelected += TakeSelected;
				ListAdapter = adapter;
				ListView.ChoiceMode = ChoiceMode.Single;
				ListView.SetSelectionFromTop(_lastTopPosition, 0);
				if (savedInstanceState != null)
					currentObjektNr = savedInstanceState.GetString("current_Objektnr", "");
				var par = ctrl.ExchangeObject as ListenParameter;
				// A search result overrides the stored selection: its row is looked up by item
				// first and, if that gives a negative position, by its Id key.
				if (par != null && par.Suchliste.Count > 0)
				{
					var x = par.Suchliste[0];
					_lastSelected = adapter.GetItemPos(x);
					if (_lastSelected < 0)
						_lastSelected = adapter.GetKeyPos(x.Id);
				}
				// The position returned by SetSelectedPosition replaces the stored one. Details
				// always open in dual pane, but in single pane only when a search result resolved
				// to a row.
				if (_lastSelected >= 0)
				{
					ListView.SetSelection(_lastSelected);
					_lastSelected = adapter.SetSelectedPosition(_lastSelected, true);
					if (isDualPane || (par != null && _lastSelected >= 0))
						ShowDetails(_lastSelected);
				}
				// Clearing ExchangeObject makes the passed search result apply to this one
				// creation only.
				ctrl.ExchangeObject = null;
			}
			catch (Exception e)
			{
                // Setup exceptions go to the ErrorCollector instead of propagating out of the
                // lifecycle call.
                SingletonProvider<ErrorCollector>.Instance.Add(e);
			}
		}

		void OnSelectionChanged(object sender, SelectedChangedEventArgs e)
		{
			// newItem is computed before _lastSelected is overwritten, so re-selecting the same
			// IstSubTermin row does not navigate again.
			bool newItem = _lastSelected != e.SelectedIndex;
			ListView.SetItemChecked(e.SelectedIndex, true);
			_lastSelected = e.SelectedIndex;
			_lastTopPosition = ListView.FirstVisiblePosition;
			var arblItem = ShowDetails(_lastSelected);
			if (arblItem != null && arblItem.IstSubTermin && newItem)
			{
				ctrl.Dm.DmObjekt.GetObjekt(arblItem);
				// A Termintyp of null or 1 passes 0 to DoNext, and any other value passes 2.
				ctrl.DoNext(UnitTypeDefs.VIEW_ARBEITSLISTE, arblItem.Termintyp == null || arblItem.Termintyp == 1 ? 0 : 2, false);
			}
		}

		void TakeSelected(object sender, SelectedChangedEventArgs e)
		{
			if (!isDualPane)
			{
				var arblItem = e.Item as RecordArbeitsliste;
				ctrl.Dm.DmObjekt.GetObjekt(arblItem);
				// Here only the value 1 maps to 0, so a null Termintyp passes 2.
				ctrl.DoNext(UnitTypeDefs.VIEW_ARBEITSLISTE, arblItem?.Termintyp == 1 ? 0 : 2, false);
				SendTimeChimMessage();
			}
		}

		void OnClickRowItem(object sender, GetRowItemEventArgs e)
		{
			var arblItem = e.Item as RecordArbeitsliste;
			// Click modes are tested one after another rather than as else-if; after parties are
			// loaded, the list is rebuilt from dm.GetArbeitsliste.
			if (e.Id == (int)AndroidClickMode.ONPARTNERCLICK)
			{
				dm.LoadParteienToObjekt(arblItem);
				adapter.ReloadDataSet(dm.GetArbeitsliste().ToList());
			}

			if (e.Id == (int)AndroidClickMode.ONRUECKSTANDCLICK)
			{
				ctrl.Dm.DmObjekt.ObjektZuResteliste(arblItem);
			}

			if (e.Id == (int)AndroidClickMode.ONRUECKSTANDREMOVE)
			{
				ctrl.Dm.DmObjekt.ObjektAusRestelisteEntfernen(arblItem);
			}

			if (e.Id == (int)AndroidClickMode.ONARCHIVCLICK)
			{
				ctrl.Dm.DmObjekt.ObjektAusListeEntfernen(arblItem);
			}

			// NEXT is ignored in dual pane, where selecting a row already shows its details beside
			// the list.
			if (e.Id == (int)AndroidClickMode.NEXT && !isDualPane)
			{
				ctrl.Dm.DmObjekt.GetObjekt(arblItem);
				ctrl.DoNext(UnitTypeDefs.VIEW_ARBEITSLISTE, arblItem?.Termintyp == 1 ? 0 : 2, false);
				SendTimeChimMessage();
			}
		}

		private void SendTimeChimMessage()
		{
			try
			{
				// Sent only when TimeChimDetected is 1. It reads the first object record and the
				// edited service record, which both callers load through GetObjekt just before.
				// Failures are only recorded.
				if (ctrl.DevInfo.Config.TimeChimDetected == 1)
					ctrl.SendTimeChimBroadcast(this, ctrl.Dm.DmObjekt.DtObjekt.Objekt[0].Objekt, "Start", ctrl.Dm.DmObjekt.DtLeistung.GetEditRecord().AnzBezeichnung,
						"00000000-0000-0000-0000-000000000000");
			}
			catch (Exception e)
			{
                SingletonProvider<ErrorCollector>.Instance.Add(e);
			}
		}

		public override void OnDetach()
		{
			if (dm != null)
				dm.OnDataChange -= dm_OnDataChange;
			base.OnDetach();
		}

		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
			outState.PutString("current_Objektnr", currentObjektNr);
		}

		private RecordArbeitsliste ShowDetails(int position)
		{
			// Fragment_vorhanden is reset to false on every call, before the empty-list check.
			ISharedPreferencesEditor editor = PreferenceManager.GetDefaultSharedPreferences(Activity)?.Edit();
			if (editor != null)
			{
				editor.PutBoolean("Fragment_vorhanden", false);
				editor.Commit();
			}
			if (adapter.Count == 0)
				return null;
			// Negative positions are clamped to 0, and positions past the end yield null.
			if (position < 0)
				position = 0;
			var obj = position < adapter.Count ? adapter[position] : null;
			if (obj == null)
				return null;
			// The row is loaded as the current record, and its Hash becomes currentObjektNr, which
			// OnSaveInstanceState keeps across recreation.
			ctrl.HandleAction(UnitTypeDefs.AID_LOAD_CURRENT_RECORD, obj);
			string hash = obj.Hash;
			currentObjektNr = hash;
			if (isDualPane)
			{
				ctrl.Dm.DmObjekt.GetObjekt(obj);
				ListView.SetItemChecked(position, true);
				var dtlFrag = Activity.SupportFragmentManager.FindFragmentById(Resource.Id.details) as FragmentObjektDetails;
				// The details fragment is replaced only when it is missing or shows a different
				// hash, so re-selecting the same row starts no transaction.
				if (dtlFrag == null || dtlFrag.ShownObjektNr != hash)
				{
					dtlFrag = FragmentObjektDetails.NewInstance(hash, true);
					FragmentTransaction ft = Activity.SupportFragmentManager.BeginTransaction();
					ft.Replace(Resource.Id.details, dtlFrag);
					ft.SetTransition(FragmentTransaction.TransitFragmentFade);
					ft.Commit();
				}
			}
			else
				return obj;
			return null;
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			View view = Activity.FindViewById(Resource.Id.itemOptions);
			// The options entry is matched by the id of a view in the activity. Suchen and SMS are
			// matched by their menu title text.
			if (view != null && view.Id == item.ItemId)
			{
				ctrl.DoOptions(UnitTypeDefs.VIEW_ARBEITSLISTE, 0);
				return true;
			}
			if ("Suchen".Equals(item.TitleFormatted?.ToString()))
			{
				ctrl.DoNext(UnitTypeDefs.VIEW_SUCHE, 0, false);
				return true;
			}
			if ("SMS".Equals(item.TitleFormatted?.ToString()))
			{
				ctrl.DoNext(UnitTypeDefs.VIEW_SMS, 0, false);
				return true;
			}
			return base.OnContextItemSelected(item);
		}

		private void dm_OnDataChange(object sender, DataChangeEventArgs e)
		{
			// The adapter refresh is posted to the UI thread. Selecting a record passed as
			// parameter happens for any change id and outside that post.
			if (e.ChangeId == UnitTypeDefs.AID_NOTIFYARBEITSLISTECHANGED)
				Activity.RunOnUiThread(() => adapter.NotifyDataSetChanged());
			var rec = e.Parameter as RecordArbeitsliste;
			if (rec != null)
			{
				int pos = adapter.GetItemPos(rec);
				adapter.SetSelectedPosition(pos, true);
			}
		}

		public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
		{
			inflater.Inflate(Resource.Layout.MenuArbeitsliste, menu);
			IMenuItem item = menu.FindItem(Resource.Id.itemsearch);
			mSearchView = item.ActionView as SearchView;
			if (mSearchView != null)
				mSearchView.SetOnQueryTextListener(this);
		}

		public bool OnQueryTextChange(string newText)
		{
			if (dm == null)
				return true;
			// Reloads only on a real change, meaning a non-empty filter is cleared or new text
			// differs from the current filter. An empty query over an empty filter does nothing.
			if (string.IsNullOrEmpty(newText) && !string.IsNullOrEmpty(dm.FilterText) ||
			    !string.IsNullOrEmpty(newText) && !newText.Equals(dm.FilterText))
			{
				dm.FilterText = newText;
				adapter.ReloadDataSet(dm.GetArbeitsliste().ToList());
			}
			return true;
		}

		public bool OnQueryTextSubmit(string query)
		{
			// Submitting always reloads, even with unchanged text, then takes focus off the search
			// view.
			dm.FilterText = query;
			adapter.ReloadDataSet(dm.GetArbeitsliste().ToList());
			mSearchView.ClearFocus();
			return true;
		}
	}
}
