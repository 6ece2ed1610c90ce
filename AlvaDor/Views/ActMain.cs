using Android.App;
using Android.OS;
using Android.Widget;
using AlvaDor.Engine;
using BriteDor;
using LorleVel;

namespace AlvaDor.Views
{
    /// <summary>
    /// Der Start der App: setzt den Controller in Gang und geht weiter zur Arbeitsliste (oder zu den Einstellungen);
    /// zeigt die gewählten Listen (AdapterAuswahlParameter) und speichert sie für den nächsten Start
    /// </summary>
    [Activity(Label = "AlvaDor", MainLauncher = true, Icon = "@drawable/icon")]
    public class ActMain : ActivityBase
    {
        /// <summary>
        /// Stays null until OnCreate has built it; Ctrl_OnNotifyChange checks for that.
        /// </summary>
        private AdapterAuswahlParameter adapter;

        public override int GetViewId()
        {
            return UnitTypeDefs.VIEW_MAIN;
        }

        protected override void LoadContentView()
        {
            SetContentView(Resource.Layout.ActMain);
        }

        protected override int? GetMenuInflater()
        {
            return Resource.Layout.MenuMain;
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // The adapter is built before the bundle check, so a recreated ActMain still shows the
            // lists.
            adapter = new AdapterAuswahlParameter(new AdapterHostInfo(this, GetViewId(), false), Ctrl.Dm.ListenAuswahl);
            adapter.OnClickRowItem += OnClickRowItem;
            FindViewById<ListView>(Resource.Id.listParameter).Adapter = adapter;
            // die Anwendung läuft einmal, beim Start des Programms; ein späteres ActMain zeigt nur sich selbst
            if (bundle != null)
                return;
            // Starts the application only when this activity is the root of its task.
            if (IsTaskRoot)
                Ctrl.RunApplication();
            // ein nicht verbundenes Gerät zeigt zuerst die Gerätekennung (ViewGeneratorAndroid.RunApplication)
            if (Ctrl.DevInfo.DbLoader.IsPaired)
                Ctrl.DoNext(GetViewId(), 0, false);
        }

        // die Listenauswahl hat sich geändert: neu anzeigen und für den nächsten Start speichern
        protected override void Ctrl_OnNotifyChange(object sender, ControllerBase.NotifyChangeEventArgs e)
        {
            base.Ctrl_OnNotifyChange(sender, e);
            // adapter == null: Ctrl.Dm wird gerade erst angelegt (die Listen des ersten Starts)
            if (e.ChangeId != UnitTypeDefs.DCID_LISTENAUSWAHL || adapter == null)
                return;
            Ctrl.Dm.SaveAuswahlListe();
            // The adapter notification is posted to the UI thread, where the ListView must be
            // updated.
            RunOnUiThread(() => adapter.NotifyDataSetChanged());
        }

        /// <summary>
        /// liste is null when the row item is not a ListenParameter. Any other click id is ignored.
        /// </summary>
        private void OnClickRowItem(object sender, GetRowItemEventArgs e)
        {
            var liste = e.Item as ListenParameter;
            switch (e.Id)
            {
                case (int)AndroidClickMode.DELETEPARAMETER:
                    Ctrl.Dm.RemoveListenAuswahl(liste);
                    break;
                case (int)AndroidClickMode.DELETEPOOLITEM:
                    Ctrl.Dm.ClearObjektPool(liste);
                    break;
                case (int)AndroidClickMode.SENDSMS:
                    Ctrl.HandleAction(UnitTypeDefs.VIEW_SMS, liste);
                    break;
            }
        }
    }
}
