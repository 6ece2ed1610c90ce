/*
 * Base class for a tabbed form screen. InitTabView sets the layout, asks the subclass for the
 * tabs, and picks a vertical list in landscape and a horizontal strip otherwise, then shows tab 0.
 * Selecting a tab loads the subclass's fragment into contentFrame. The last tab is never shown;
 * selecting it runs the mandatory-field check and then SaveAndClose. InitTabView must run before
 * SelectTab, DoOnNext or SetTabMandatory, because they use tabItems and tabRecyclerView.
 */
using System;
using System.Collections.Generic;
using Android.Content.Res;
using Android.OS;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using LorleVel;
using MeldaVex.DBLoader;
using JALVORO.Controller;

namespace AlvaDor.Views.Helper
{
  public abstract class TabWrapperBase
  {
    private RecyclerView tabRecyclerView;
    private List<TabItem> tabItems;
    protected AppCompatActivity Activity { get; }
    /// <summary>
    /// SelectedTabIndex stays -1 until the first tab is shown.
    /// </summary>
    public int SelectedTabIndex => selectedTabIndex;
    protected ControllerMobile Ctrl { get; }
    protected IDataTabView Data { get; }
    
    protected abstract List<TabItem> LoadTabItems();
    protected abstract bool CheckMandatoryFields();
    protected abstract Fragment LoadDetailsFragment(int position);
    protected abstract void SaveAndClose(object afterparam);
    
    public TabWrapperBase(AppCompatActivity act, IDataTabView dmData, ControllerMobile controller)
    {
      Activity = act;
      Ctrl = controller;
      Data = dmData;
    }

    public void InitTabView()
    {
      Activity.SetContentView(Resource.Layout.tab_view);

      tabRecyclerView = Activity.FindViewById<RecyclerView>(Resource.Id.tabRecyclerView)!;
      tabRecyclerView.HasFixedSize = true;

      tabItems = this.LoadTabItems();

      var orientation = Activity.Resources.Configuration.Orientation;
      tabRecyclerView.SetLayoutManager(orientation == Orientation.Landscape ?
        new LinearLayoutManager(Activity) :
        new LinearLayoutManager(Activity, LinearLayoutManager.Horizontal, false));
      
      var tabAdapter = new TabAdapter(tabItems, this.InternalSelectTab);
      tabRecyclerView.SetAdapter(tabAdapter);
      // selectedTabIndex is still -1 here, so tab 0 is always drawn. With a single tab, tab 0 is
      // also the last tab, and this call goes straight to the save check.
      this.SelectTab(0, false);
    }
    
    /// <summary>
    /// If the check passes, doAfter runs at once and true is returned. Otherwise a dialog opens and
    /// false is returned immediately, even if the user later picks "Ja" and doAfter runs. The "Ja"
    /// button exists only when VerhaltenPflichtfelder is 1; with any other value the user can only
    /// go back.
    /// </summary>
    private bool InternalCheckMandatoryFields(Action<object> doAfter, object? param) 
    {
      var check = CheckMandatoryFields();
      if (check)
      {
        doAfter(param);
        return check;
      }

      var builder = new AlertDialog.Builder(Activity);
      builder.SetTitle("Warnung");
      builder.SetMessage(
        "Es wurden nicht alle nötigen Informationen(rot hinterlegt) in diesem Formular eingetragen. " +
        "Wollen Sie trotzdem speichern?");
      
      if (Ctrl.DevInfo.Config.AndroidSettings!.VerhaltenPflichtfelder == 1)
        builder.SetPositiveButton("Ja", (_, _) => doAfter(param)); 
      
      builder.SetNegativeButton("Zurück", (_, _) => { });
      
      builder.Create()!.Show();

      return check;
    }


    private void InternalSelectTab(int position)
    {
      SelectTab(position, false);
    }

    public void SelectTab(int position, bool forceRedraw = false) 
    {
      // If the check passes, SaveAndClose has already run and position stays on the last tab, so
      // the block below is skipped. If it fails, the previous tab is shown instead. Example: with
      // 5 tabs, selecting 4 with missing fields redraws tab 3 unless it is already selected.
      if (position == tabItems.Count - 1) // Spezialfall letzter Tab -> hier wird gespeichert und zurück gegangen
      {
        if (!InternalCheckMandatoryFields(this.SaveAndClose, null))
          position--;
      }
      
      if (position < tabItems.Count - 1)
      {
        // Reselecting the current tab does nothing unless forceRedraw is set.
        if (forceRedraw || SelectedTabIndex != position)
        {
          // The index is updated before LoadDetailsFragment, so the subclass already sees the new
          // tab.
          this.selectedTabIndex = position;
          var fragment = LoadDetailsFragment(position);
          (tabRecyclerView.GetAdapter() as TabAdapter)?.SelectTab(position);
          tabRecyclerView.ScrollToPosition(position);
          ShowFragment(fragment);
        }
      }
    }

    private int selectedTabIndex = -1;

    /// <summary>
    /// Out-of-range positions are ignored by the empty catch; the tab row is redrawn only when the
    /// flag actually changes.
    /// </summary>
    public void SetTabMandatory(int position, bool isMandatory)
    {
      try
      {
        var tab = tabItems[position];
        if (tab.ContainsMandatory != isMandatory)
        {
          tab.ContainsMandatory = isMandatory;
          tabRecyclerView.GetAdapter()?.NotifyItemChanged(position);
        }
      }
      catch
      {
      }
    }
    
    private void ShowFragment(Fragment fragment)
    {
      // CommitAllowingStateLoss lets the commit go through after the activity has saved its state,
      // at the cost that the change may be lost on restore.
      this.Activity.SupportFragmentManager.BeginTransaction()
        .Replace(Resource.Id.contentFrame, fragment)
        .CommitAllowingStateLoss();
    }

    public bool DoOnBack()
    {
      // Also returns false before any tab has been shown, when the index is -1.
      if (this.selectedTabIndex <= 0)
      {
        return false; // Im ersten (auswählenden) Tab können wir nicht weiter zurück
      }
      else
      {
        this.SelectTab(this.selectedTabIndex - 1);
        return true;
      }
    }
    
    public bool DoOnNext()
    {
      // From the second-to-last tab this selects the last tab and so starts the save check.
      // Example: 5 tabs at index 3 calls SelectTab(4) and returns true whatever the check decides.
      if (this.selectedTabIndex < this.tabItems.Count - 1)
      {
        this.SelectTab(this.selectedTabIndex + 1);
        return true;
      }
      else
      {
        return false;
      }
    }
  }
}
