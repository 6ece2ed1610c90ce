/*
 * Base activities for the app's Android screens, which pass lifecycle, menu, back and swipe input
 * to a shared controller taken from the application object. ActivityBase subscribes to the
 * controller's change notifications in OnCreate and unsubscribes in OnDestroy. It reports pause
 * and resume with the subclass's view id. Menu picks, back presses and swipes become virtual
 * DoOn... hooks, which go either to an optional tab wrapper or to controller calls keyed by
 * GetViewId(). ActEditBase adds save and cancel handling for edit screens, and ListActivityBase
 * adds nothing to ListActivity.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using AlvaDor.Engine;
using AlvaDor.Views.Helper;
using BraneRa;
using LorleVel;
using JALVORO.Controller;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;
using Fragment = AndroidX.Fragment.App.Fragment;
using FragmentTransaction = AndroidX.Fragment.App.FragmentTransaction;


namespace AlvaDor.Views
{
    /// <summary>
    /// Abstract base for screens driven by the controller; subclasses supply the view id, the
    /// content view, the menu resource and an optional tab wrapper through the virtual members
    /// below.
    /// </summary>
    [Activity(Label = "Base Activity", Icon = "@drawable/icon")]
    public abstract class ActivityBase : AppCompatActivity, View.IOnTouchListener
    {
        /// <summary>
        /// Minimum finger travel, in raw screen pixels along the dominant axis, for OnTouch to
        /// count a gesture as a swipe.
        /// </summary>
        private const int KO_THRESHHOLD = 200;
        private ControllerMobile ctrl;
        /// <summary>
        /// Raw position of the last Down event, kept until the matching Up event so OnTouch can
        /// measure the swipe distance.
        /// </summary>
        private float touchX;
        private float touchY;
        private TabWrapperBase tabWrapper;
        private DataParserVorlagen dataVorlagen;

        /// <summary>
        /// Fetched lazily from the application object and then cached; the cast throws
        /// InvalidCastException if the application does not implement IChimApplication.
        /// </summary>
        public ControllerMobile Ctrl => ctrl ?? (ctrl = ((IChimApplication)Application).GetController());

        /// <summary>
        /// Identifies this screen in every controller call (pause, resume, next, add, edit, delete,
        /// options); subclasses that do not override it send 0.
        /// </summary>
        public virtual int GetViewId()
        {
            return 0;
        }

        protected TabWrapperBase TabWrapper => tabWrapper;

        /// <summary>
        /// Falls back to 0 when no tab wrapper exists, which is also the value OnBackPressed treats
        /// as the first tab.
        /// </summary>
        public int SelectedTabIndex => TabWrapper?.SelectedTabIndex ?? 0;

        /// <summary>
        /// Any exception during setup is logged as fatal and swallowed, so the activity keeps
        /// running with whatever setup steps completed before the failure.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);

                // The subscription holds a reference to this activity, so OnDestroy must remove
                // it.
                Ctrl.OnNotifyChange += Ctrl_OnNotifyChange;

                // The tab wrapper is created and its tab view set up before LoadContentView, so
                // subclasses can rely on it while building their layout.
                tabWrapper = InitializeTabWrapper();
                tabWrapper?.InitTabView();

                LoadContentView();
                
                // The toolbar lookup has to follow LoadContentView, because FindViewById searches
                // only the content view that has already been set.
                var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
                SetSupportActionBar(toolbar);
                SupportActionBar?.SetDisplayHomeAsUpEnabled(true);
                SupportActionBar?.SetHomeAsUpIndicator(Resource.Drawable.BackIcon);
            }
            catch (Exception ex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(ex, DalnoNor.MessageStatus.Fatal);
            }
        }

        /// <summary>
        /// Hook for subclasses to call SetContentView; the base sets nothing, so the toolbar lookup
        /// finds nothing unless it is overridden.
        /// </summary>
        protected virtual void LoadContentView()
        { }

        protected virtual TabWrapperBase InitializeTabWrapper()
        {
            return null;
        }

        /// <summary>
        /// Unsubscribing before base.OnDestroy stops the longer-lived controller from calling
        /// Ctrl_OnNotifyChange on a destroyed activity.
        /// </summary>
        protected override void OnDestroy()
        {
            try
            {
                if (Ctrl != null)
                {
                    Ctrl.OnNotifyChange -= Ctrl_OnNotifyChange;
                }
            }
            catch (Exception ex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(ex, DalnoNor.MessageStatus.Fatal);
            }

            base.OnDestroy();
        }


        /// <summary>
        /// Adds the fragment on top of whatever is already in the container, while
        /// SwitchDetailsFragment replaces the container's contents with a fade.
        /// </summary>
        protected void AddDetailsFragment(int contentId, Fragment details)
        {
            FragmentTransaction ft = this.SupportFragmentManager.BeginTransaction();
            ft.Add(contentId, details);
            ft.Commit();
        }

        protected void SwitchDetailsFragment(int contentId, Fragment details)
        {
            FragmentTransaction ft = this.SupportFragmentManager.BeginTransaction();
            ft.Replace(contentId, details);
            ft.SetTransition(FragmentTransaction.TransitFragmentFade);
            ft.Commit();
        }
        

        /// <summary>
        /// The controller may raise this event off the UI thread, so each toast is posted through
        /// RunOnUiThread; change ids not listed here are ignored.
        /// </summary>
        protected virtual void Ctrl_OnNotifyChange(object sender, ControllerBase.NotifyChangeEventArgs e)
        {
            switch (e.ChangeId)
            {
                case ChangeEnum.Notify:
                    // A Notify change shows its parameter as the toast text only when the
                    // parameter is a string; other parameter types are dropped without a toast.
                    if (e.Parameter is string)
                    {
                        RunOnUiThread(() => { Toast.MakeText(this, e.Parameter.ToString(), ToastLength.Short).Show(); });
                    }
                    break;

                case ChangeEnum.DatabaseAvailable:
                    RunOnUiThread(() => { Toast.MakeText(this, "Neue Datenbank vorhanden! - Verbindung wird hergestellt", ToastLength.Short).Show(); });
                    break;

                case ChangeEnum.DatabaseOld:
                    RunOnUiThread(() => { Toast.MakeText(this, "Datenbank veraltet! - Keine Synchronisation", ToastLength.Short).Show(); });
                    break;

                case ChangeEnum.DatabasePerformRequest:
                    RunOnUiThread(() => { Toast.MakeText(this, "Neue Datenbank wird heruntergeladen", ToastLength.Short).Show(); });
                    break;

                case ChangeEnum.DocumentationExported:
                    RunOnUiThread(() => { Toast.MakeText(this, "Befund vorhanden", ToastLength.Short).Show(); });
                    break;
                default:
                    break;
            }
        }

        protected override void OnPause()
        {
            base.OnPause();
            // The controller learns which screen lost focus through GetViewId(); OnResume reports
            // the opposite transition the same way.
            Ctrl?.HandleAction(ActionsEnum.ViewPause, GetViewId());
        }

        protected override void OnResume()
        {
            base.OnResume();
            Ctrl?.HandleAction(ActionsEnum.ViewResume, GetViewId());
        }

        #region Menu

        /// <summary>
        /// Inflates the resource id from GetMenuInflater when one is given; a null id leaves the
        /// menu empty, but the method still returns true so the menu is shown.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            var viewId = GetMenuInflater();
            if (viewId != null)
            {
                this.MenuInflater.Inflate(viewId.Value, menu);
            }
            return true;
        }

        protected virtual int? GetMenuInflater()
        {
            return Resource.Layout.MenuNext;
        }


        /// <summary>
        /// On the first tab, or with no tab wrapper, the base back handling runs, and
        /// DoOnBack(true) runs in both cases.
        /// </summary>
        public override void OnBackPressed()
        {
            if (this.tabWrapper == null || this.tabWrapper.SelectedTabIndex <= 0)
            {
                base.OnBackPressed();
            }

            this.DoOnBack(true);
        }

        /// <summary>
        /// Matching by menu title runs first, then matching by comparing the item id with views of
        /// known ids found in the layout. For example, an item titled "Weiter" goes to DoOnNext
        /// before any id lookup happens. An unmatched item returns false so the framework can
        /// handle it.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (base.OnOptionsItemSelected(item)) return true;

            // Home in Action Bar selected?
            if (item.ItemId == Android.Resource.Id.Home)
            {
                this.DoOnBack(false);
                return true;
            }

            // Delete
            if ("Löschen".Equals(item.TitleFormatted?.ToString()))
            {
                this.DoOnDelete();
                return true;
            }
            
            
            // Edit
            if ("Bearbeiten".Equals(item.TitleFormatted?.ToString()))
            {
                this.DoOnEdit();
                return true;
            }

            // Add
            if ("Hinzufügen".Equals(item.TitleFormatted?.ToString()))
            {
                this.DoOnAdd();
                return true;
            }

            // Next
            if ("Weiter".Equals(item.TitleFormatted?.ToString()))
            {
                this.DoOnNext();
                return true;
            }

            // Settings
            if ("Einstellungen".Equals(item.TitleFormatted?.ToString()))
            {
                this.DoOnSettings();
                return true;
            }

            // FindViewById returns a view only when the layout contains that id, so each id check
            // applies only to screens that have the view.
            var ausblend = this.FindViewById(Resource.Id.itemWeiter);
            if (ausblend != null && ausblend.Id == item.ItemId)
            {
                DoOnNext();
                return true;
            }

            ausblend = this.FindViewById(Resource.Id.itemAdd);
            if (ausblend != null && ausblend.Id == item.ItemId)
            {
                DoOnAdd();
                return true;
            }

            ausblend = this.FindViewById(Resource.Id.itemEdit);
            if (ausblend != null && ausblend.Id == item.ItemId)
            {
                DoOnEdit();
                return true;
            }

            ausblend = this.FindViewById(Resource.Id.itemDelete);
            if (ausblend != null && ausblend.Id == item.ItemId)
            {
                DoOnDelete();
                return true;
            }

            ausblend = this.FindViewById(Resource.Id.itemSettings);
            if (ausblend != null && ausblend.Id == item.ItemId)
            {
                DoOnSettings();
                return true;
            }

            // Überprüfung
            ausblend = this.FindViewById(Resource.Id.itemUeberpr);
            // The two checks below call DoOnUeberpr with true for one menu entry and false for the
            // other, which changes the mode number sent to DoNext.
            if ((ausblend != null && ausblend.Id == item.ItemId) || "Überprüfung".Equals(item.TitleFormatted?.ToString()))
            {
                DoOnUeberpr(true);
                return true;
            }

            // Mängelauswahl
            ausblend = this.FindViewById(Resource.Id.itemMangel);
            if ((ausblend != null && ausblend.Id == item.ItemId) || "Mängelerfassung".Equals(item.TitleFormatted?.ToString()))
            {
                DoOnUeberpr(false);
                return true;
            }

            // Kehrung
            if ("Kehrung".Equals(item.TitleFormatted?.ToString()))
            {
                DoOnNext();
                return true;
            }

            return false;
        }

        /// <summary>
        /// With a tab wrapper, the wrapper decides what back means (typically changing tabs);
        /// otherwise the activity closes.
        /// </summary>
        protected virtual void DoOnBack(bool hardwareButtonPressed)
        {
            if (this.tabWrapper != null)
            {
                this.tabWrapper.DoOnBack();
            }
            else
            {
                this.Finish();
            }
        }

        protected virtual void DoOnSettings()
        {
            Ctrl?.DoOptions(this.GetViewId(), 0);
        }

        /// <summary>
        /// Sends DoNext mode 1 when ueberpr is true and mode 4 when it is false, unlike plain
        /// DoOnNext, which sends 0.
        /// </summary>
        private void DoOnUeberpr(bool ueberpr)
        {
            Ctrl?.DoNext(GetViewId(), ueberpr ? 1 : 4, false);
        }

        /// <summary>
        /// Tabbed screens advance through the wrapper; screens without one ask the controller for
        /// the next screen with mode 0.
        /// </summary>
        protected virtual void DoOnNext()
        {
            if (this.tabWrapper != null)
            {
                this.tabWrapper.DoOnNext();
            }
            else
            {
                Ctrl?.DoNext(GetViewId(), 0, false);
            }
        }

        /// <summary>
        /// Short-circuits to false without a controller, so subclasses can use the result to tell
        /// whether the add was handled.
        /// </summary>
        protected virtual bool DoOnAdd()
        {
            return Ctrl != null && Ctrl.DoAdd(GetViewId(), 0);
        }

        protected virtual bool DoOnEdit()
        {
            return Ctrl != null && Ctrl.DoEdit(GetViewId());
        }

        /// <summary>
        /// Deletion never runs directly; the confirmation dialog's OK button calls DeleteConfirmed.
        /// </summary>
        protected virtual void DoOnDelete()
        {
            this.DisplayDeleteMessage();
        }
        #endregion

        private void DisplayDeleteMessage()
        {
            Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(this);
            builder.SetTitle("Löschen?");
            builder.SetMessage("Soll der Datensatz wirklich gelöscht werden?");
            // Non-cancelable, so the dialog closes only through OK or Abbruch; Abbruch does
            // nothing further.
            builder.SetCancelable(false);
            builder.SetPositiveButton("OK", this.DeleteConfirmed);
            builder.SetNegativeButton("Abbruch", this.CancelClicked);
            builder.Create();
            builder.Show();
        }

        private void CancelClicked(object sender, DialogClickEventArgs dialogClickEventArgs)
        { }

        protected virtual void DeleteConfirmed(object sender, DialogClickEventArgs dialogClickEventArgs)
        {
            Ctrl?.DoDelete(this.GetViewId(), 0);
        }

        /// <summary>
        /// Lets hosted fragments send results through the same path as activity results, ending in
        /// Ctrl.OnResult.
        /// </summary>
        public void OnFragmentResult(int requestCode, Result resultCode, Intent data)
        {
            this.OnActivityResult(requestCode, resultCode, data);
        }

        /// <summary>
        /// Cached after the first successful lookup; if the module is missing or of another type,
        /// 'as' yields null and the lookup runs again on each access.
        /// </summary>
        protected DataParserVorlagen DataVorlagen => dataVorlagen ?? (dataVorlagen = Ctrl.DataProvider.GetDataModul("DataParserVorlagen") as DataParserVorlagen);

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            Ctrl?.OnResult(this, requestCode, resultCode, data);
        }

        #region Touchlistener

        /// <summary>
        /// Overwirte this methods to implement swipe direction functionalities.
        /// </summary>
        /// <param name="view"></param>
        /// <returns>true, if event has been handled. Otherwise false.</returns>
        protected virtual bool DoOnSwipeUp(View view)
        {
            return false;
        }
        protected virtual bool DoOnSwipeDown(View view)
        {
            return false;
        }
        protected virtual bool DoOnSwipeLeft(View view)
        {
            this.DoOnNext();
            return true;
        }
        protected virtual bool DoOnSwipeRight(View view)
        {
            return false;
        }

        /// <summary>
        /// Horizontal or vertical is chosen by the larger of the two deltas between Down and Up,
        /// and a swipe fires only beyond KO_THRESHHOLD. For example, Down at (400,300) and Up at
        /// (150,320) gives dx = -250 and dy = 20; horizontal wins and -250 &lt; -200, so
        /// DoOnSwipeLeft runs.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    {
                        this.touchX = e.RawX;
                        this.touchY = e.RawY;
                    }
                    break;

                case MotionEventActions.Up:
                    {
                        if (Math.Abs(e.RawX - this.touchX) > Math.Abs(e.RawY - this.touchY))
                        {
                            if (e.RawX - this.touchX > KO_THRESHHOLD)
                            {
                                DoOnSwipeRight(v);
                            }

                            if (e.RawX - this.touchX < -KO_THRESHHOLD)
                            {
                                this.DoOnSwipeLeft(v);
                            }
                        }
                        else
                        {
                            if (e.RawY - this.touchY > KO_THRESHHOLD)
                            {
                                this.DoOnSwipeDown(v);
                            }

                            // Written as touchY minus RawY, because screen Y grows downward and an
                            // upward swipe ends at a smaller RawY.
                            if (this.touchY - e.RawY > KO_THRESHHOLD)
                            {
                                this.DoOnSwipeUp(v);
                            }
                        }
                    }
                    break;
            }

            // Always consumes the event, whatever the swipe hooks return, so the touched view gets
            // no further touch handling from it.
            return true;
        }

        #endregion

    }

    // Base for list
    [Activity(Label = "Listenauswahl")]
    public class ListActivityBase : ListActivity
    {
        #region Activity Life Cycle

        /// <summary>
        /// Adds nothing to ListActivity; subclasses get the plain list activity lifecycle.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
        #endregion
    }

    // Base for Dialog activity
    [Activity(Label = "EditDialog", Icon = "@drawable/icon")]
    public class ActEditBase : ActivityBase
    {
        /// <summary>
        /// Store the record and write to the outstate holder.
        /// </summary>
        /// <param name="outState">The holder that receives the values to be set.</param>
        protected override void OnSaveInstanceState(Bundle outState)
        {
            // StoreRecord runs before WriteRecordToContentHolder, so the record is updated from
            // the screen before it is written into the bundle.
            base.OnSaveInstanceState(outState);

            this.StoreRecord();

            this.WriteRecordToContentHolder(outState);
        }

        protected virtual void WriteRecordToContentHolder(Bundle outState)
        { }

        protected virtual void StoreRecord()
        { }

        /// <summary>
        /// Buttons are wired only when btnCancel exists; btnSave is not null-checked, so a layout
        /// with btnCancel needs btnSave as well.
        /// </summary>
        protected void AttachDialogButtons()
        {
            Button btn = FindViewById<Button>(Resource.Id.btnCancel);
            if (btn != null)
            {
                btn.Click += BtnCancelClick;
                FindViewById<Button>(Resource.Id.btnSave).Click += BtnSaveClick;
            }
        }

        /// <summary>
        /// Returning false keeps the screen open on save, Next or a left swipe; the base accepts
        /// every save.
        /// </summary>
        protected virtual bool SaveChanges()
        {
            return true;
        }

        #region Events

        private void BtnCancelClick(object sender, EventArgs e)
        {
            this.Finish();
        }

        private void BtnSaveClick(object sender, EventArgs e)
        {
            if (this.SaveChanges())
            {
                this.Finish();
            }
        }

        #endregion

        /// <summary>
        /// Replaces the base tab and controller navigation: on edit screens Next, and so also a
        /// left swipe, means save and close if saving succeeds.
        /// </summary>
        protected override void DoOnNext()
        {
            if (this.SaveChanges())
            {
                this.Finish();
            }
        }

        private void DisplaySaveMessage()
        {
            Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(this);
            builder.SetTitle("Speichern?");
            builder.SetMessage("Wollen Sie speichern?");
            builder.SetCancelable(false);
            builder.SetPositiveButton("OK", this.OkClicked);
            builder.SetNegativeButton("Abbruch", this.CancelClicked);
            builder.Create();
            builder.Show();
        }

        private void CancelClicked(object sender, DialogClickEventArgs dialogClickEventArgs)
        { }

        /// <summary>
        /// Closes the screen whatever SaveChanges returns, unlike BtnSaveClick, which closes only
        /// on success.
        /// </summary>
        private void OkClicked(object sender, DialogClickEventArgs dialogClickEventArgs)
        {
            this.SaveChanges();
            this.Finish();
        }
    }
}
