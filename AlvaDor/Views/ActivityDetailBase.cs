using System;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using LorleVel;
using BraneRa;
using Boolean = System.Boolean;

namespace AlvaDor.Views
{
	/// <summary>
	/// Diese Klasse dient als Basisklasse für die folgenden Activities, deren Layout auch 
 	/// entweder über eine ListView- oder ein ListView-Detail-Layout verfügen (Dual-Pane).
 	/// Daher findet hier eine generische Behandlung von Dual-Pane-Ereignissen statt.
 	/// 
 	/// Ansonsten verhalten sie sich weitgehen generisch wie die ActBase-Klasse.
 	/// (https://stackoverflow.com/questions/34325297/is-android-activity-supposed-to-be-generic-is-this-wrong)
	/// </summary>
	[Activity(Label = "Details", Icon = "@drawable/icon")]
	public class ActivityDetailBase : ActivityBase
	{	
		#region Member
		/// <summary>
		/// Edit and delete in the options menu are enabled only while this is true;
		/// SwitchDetailSelected is the only place that sets it.
		/// </summary>
		protected Boolean DetailSelected => detailSelected;
		private Boolean isPaused; //Zustand beim Beenden der Activity
		private Boolean detailSelected;
		protected Boolean IsDualPane => isDualPane;
		private Boolean isDualPane;
		#endregion

		#region Init
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			try
			{
				isPaused = false;
				// Touch-Slider im Header, falls vorhanden mit diesem Activity verküpfen
				var objektHeader = SupportFragmentManager.FindFragmentById(Resource.Id.objekt_header) as FragmentBase;
				if (objektHeader != null)
				{
					objektHeader.SetOnTouchListener(this);
				}

				// Check whether the activity is using the layout version with
				// the fragment_container FrameLayout. If so, we must add the first fragment
				var detailsFrame = FindViewById(Resource.Id.details);
				// Dual pane only when the layout contains the details frame and it is visible; a
				// layout that keeps the frame but hides it counts as single pane.
				isDualPane = detailsFrame != null && detailsFrame.Visibility == ViewStates.Visible;

				// In single pane no detail fragment is added; instead the controller is told the
				// detail view changed, with 0 as argument.
				if (isDualPane)
					ShowDetails(false, null);
				else
					Ctrl.HandleAction(UnitTypeDefs.AID_DETAILVIEW_CHANGED, 0);
			}
			catch (Exception e)
			{
				// Errors are collected instead of rethrown, so the activity stays open with
				// whatever was set up before the failure.
				SingletonProvider<ErrorCollector>.Instance.Add(e);
			}
		}

		/// <summary>
		/// Es handelt sich um eine Spezialfunktion auf die hier der Zugriff nur für Typed Subclasses möglich ist
		/// </summary>
		protected virtual void ShowDetails(Boolean isSelected, Object selectedItem)
		{
			// Adds a fragment only when the details container holds no FragmentUnterschrift yet,
			// so one the fragment manager already restored is reused. The parameters are left to
			// overriding subclasses.
			if (isDualPane)
			{
				try
				{
					// Display the fragment as the main content.
					var fragment = SupportFragmentManager.FindFragmentById(Resource.Id.details) as FragmentUnterschrift;
					if (null == fragment)
					{
						fragment = FragmentUnterschrift.NewInstance();
						fragment.IsDetailFragment = true;
						SwitchDetailsFragment(Resource.Id.details, fragment);
					}
				}
				catch (Exception e)
				{
					SingletonProvider<ErrorCollector>.Instance.Add(e);
				}
			}
		}
		
		public override Boolean OnCreateOptionsMenu(IMenu menu)
		{
			MenuInflater.Inflate(Resource.Layout.MenuDetail, menu);
			return true;
		}
		#endregion
		#region Events

		public override Boolean OnPrepareOptionsMenu(IMenu menu)
		{
	 		EnableMenuItem(menu.FindItem(Resource.Id.itemEdit));
	 		EnableMenuItem(menu.FindItem(Resource.Id.itemDelete));
			return base.OnPrepareOptionsMenu(menu);
		}

		public override Boolean OnOptionsItemSelected(IMenuItem item)
		{
			// In dual pane the detail fragment gets the menu selection first; the base activity
			// handles it only when the fragment does not consume it or the lookup throws.
			if (isDualPane)
			{
				try
				{
					FragmentBase objekt = SupportFragmentManager.FindFragmentById(Resource.Id.details) as FragmentBase;
					if (null != objekt && objekt.DoActivityOptionSelected(item))
						return true;
				}
				catch (Exception e)
				{
					SingletonProvider<ErrorCollector>.Instance.Add(e);
				}
			}

			return base.OnOptionsItemSelected(item);
		}
		/// <summary>
		///  Im Add / Edit/ Delete RadioButton-Menü Inhalte und Caption verwalten
		///  Wird von der MenuSelect Fkt. im Touch-Slider-Fmt. und von der Options-Menu-Fkt aufgerufen.
		///  Für Next sind die Buttons in DoOnDyn enabled und im Dyn-Handler
		///  zurückgesetzt.
		/// </summary>
		protected virtual void EnableMenuItem(IMenuItem item)
		{
			item?.SetEnabled(DetailSelected);
			// Alpha 255 is fully opaque and 130 is dimmed. While paused the icon stays opaque even
			// when the item is disabled.
			item?.Icon?.SetAlpha(DetailSelected || isPaused ? 255 : 130);

		}
        protected override void OnResume()
        {
            base.OnResume();
			isPaused = false;
		}

		protected override void OnPause()
		{
			base.OnPause();
			isPaused = true; //für disable = hellgrau anzeigen
			// isPaused is set before invalidating so the menu is prepared with the paused state.
			InvalidateOptionsMenu();
		}
		/// <summary>
		/// Aufgerufen im OnListenItemClick des ActObjektListe-Fragaments.
		/// Im Smartphone-Format verändert die obere Liste ihre Größe
 	    /// isSelected und selectedItem sind in  datadetail noch nicht umgesetzt worden
		/// </summary>
		/// <param name="isSelected">noch nicht umgesetzt</param>
		public virtual void SwitchDetailSelected(Boolean isSelected, Object selectedItem)
		{
			// Set before InvalidateOptionsMenu so OnPrepareOptionsMenu enables the items from the
			// new selection.
			detailSelected = isSelected;
			InvalidateOptionsMenu();
			ShowDetails(isSelected, selectedItem);
		}
		protected override Boolean DoOnSwipeRight(View view)
		{
			// A right swipe closes this activity.
			Finish();
			return true;
		}
		#endregion
	}
}
