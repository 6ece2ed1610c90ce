/*
 * Static helpers for activities. The permission checks request whatever is missing and report
 * whether everything was already granted at call time. DisplayButtons sets up the upper row of
 * status image buttons on a detail view from a DataModulObjekt and wires their clicks to the
 * ControllerMobile. Both preference methods use the same default shared preferences, and the
 * evidence button's click handler writes to them through PutIntPreference before it dispatches.
 * Preference failures go to the ErrorCollector singleton instead of being thrown.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using BraneRa;
using LorleVel;

namespace AlvaDor.Views
{
    public static class ViewHelpers
    {
        private const int NOTIFICATION_PERMISSION_REQUEST_CODE = 1002;
        /// <summary>
        /// Public request codes so that callers' permission-result handlers can tell these requests
        /// apart.
        /// </summary>
        public const int PERM_WRITEEXTERNALSTORAGE = 1;
        public const int PERM_INTERNET = 2;
        public const int PERM_BLUETOOTH = 3;

        /// <summary>
        /// Requests storage permission, then internet plus network-state permissions, in separate
        /// calls when they are missing. It returns true only when both network permissions are
        /// granted and storage is either granted or the SDK level is 11 or higher. Android answers
        /// requests asynchronously, so a call that has just requested something still returns
        /// false.
        /// </summary>
        public static bool CheckPermissions(Activity activity)
        {
            if (ContextCompat.CheckSelfPermission(Application.Context, Android.Manifest.Permission.WriteExternalStorage) != Permission.Granted)
            {
                ActivityCompat.RequestPermissions(activity, new string[] { Android.Manifest.Permission.WriteExternalStorage }, PERM_WRITEEXTERNALSTORAGE);
            }
            if (ContextCompat.CheckSelfPermission(Application.Context, Android.Manifest.Permission.Internet) != Permission.Granted || ContextCompat.CheckSelfPermission(Application.Context, Android.Manifest.Permission.AccessNetworkState) != Permission.Granted)
            {
                ActivityCompat.RequestPermissions(activity, new string[] { Android.Manifest.Permission.Internet, Android.Manifest.Permission.AccessNetworkState }, PERM_INTERNET);
            }
            // At API level 11 or later the storage clause is always satisfied, so on such devices
            // the result depends only on the two network permissions.
            if ((ContextCompat.CheckSelfPermission(Application.Context, Android.Manifest.Permission.WriteExternalStorage) == Permission.Granted || (int)Build.VERSION.SdkInt >= 11)
                && (ContextCompat.CheckSelfPermission(Application.Context, Android.Manifest.Permission.Internet) == Permission.Granted && ContextCompat.CheckSelfPermission(Application.Context, Android.Manifest.Permission.AccessNetworkState) == Permission.Granted))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Request notification permission
        /// </summary>
        /// <param name="activity">Current Activity</param>
        public static void CheckNotificationPermission(Activity activity)
        {
            // Checks the permission against the activity itself, whereas the other checks use
            // Application.Context.
            if (ContextCompat.CheckSelfPermission(activity, Android.Manifest.Permission.PostNotifications)
                != Permission.Granted)
            {
                ActivityCompat.RequestPermissions(activity, 
                    new string[] { Android.Manifest.Permission.PostNotifications }, 
                    NOTIFICATION_PERMISSION_REQUEST_CODE);
            }
        }

        /// <summary>
        /// Returns true without prompting only when every listed permission is granted. Otherwise
        /// it requests the whole array under permissionId, including entries already granted, and
        /// returns false. An empty array counts as all granted.
        /// </summary>
        public static bool CheckPermission(Activity activity, string[] permissions, int permissionId)
        {
            bool allPermissionsThere = true;
            foreach (string permission in permissions)
            {
               // The && short-circuits, so once one permission is found denied the remaining ones
               // are not queried.
               allPermissionsThere = allPermissionsThere && (ContextCompat.CheckSelfPermission(Application.Context, permission) == Permission.Granted);
            }
            if (allPermissionsThere == true)
            {
                return true;
            }
            else
            {
                ActivityCompat.RequestPermissions(activity, permissions, permissionId);
            }
            return false;
        }



        /// <summary>
        /// Sets each upper-row button's icon and visibility from the data module's records, then
        /// attaches click handlers that pass the activity's view id and a fixed action number to
        /// ctrl.HandleAction.
        /// </summary>
        public static void DisplayButtons(ActivityBase act, Android.Views.View view, AlvaDor.Engine.DataModulObjekt dm, JALVORO.Controller.ControllerMobile ctrl)
        {
            ImageButton? btnMangel;

            AlvaDor.Engine.DataDetailMangel dtMangel = dm.DtMangel;
            bool containsMangel = dtMangel.ContainsRelevantRecord(null);
            AlvaDor.Engine.DataDetailEvidenz dtEvidenz = dm.DtEvidenz;
            bool containsEvidenz = dtEvidenz.ContainsRelevantRecord(null);
            bool containsMesspunkt = dm.DtEvidenz.ContainsRelevantRecord(3);
            bool containsInfo = dm.DtObjekt.ContainsRelevantRecord(1);
            bool containsVereinbarung = dm.DtObjekt.ContainsRelevantRecord(2);
            bool containsMitarbeiterotiz = dm.DtObjekt.ContainsRelevantRecord(3);
            AlvaDor.Engine.DataDetailNotiz dtNotiz = dm.DtNotiz;
            bool containsNotiz = dtNotiz.ContainsRelevantRecord(null);
            // Takes Zahlungsart from the first Kunde row and refines the value 2 by Saldo: below
            // -0.10 becomes 12, above 0.10 becomes 13. For example, Saldo -0.50 gives 12, while
            // Saldo 0.05 stays 2. With no Kunde row it stays 0.
            int displayExtraIcon = 0;
            if(dm.DtKunde.Kunde.Count > 0)
            {
                displayExtraIcon = dm.DtKunde.Kunde[0].Zahlungsart;
                if (displayExtraIcon == 2 && (dm.DtKunde.Kunde[0].Saldo < -0.10))
                {
                    displayExtraIcon = 12;
                }
                else if (displayExtraIcon == 2 && (dm.DtKunde.Kunde[0].Saldo > 0.10))
                {
                    displayExtraIcon = 13;
                }
            }
            // With nothing to show and a master view id other than 68, the whole button row is
            // hidden and no click handlers are attached.
            if (displayExtraIcon == 0 && !containsMangel && !containsEvidenz && !containsMesspunkt && !containsInfo && !containsVereinbarung && !containsMitarbeiterotiz && !containsNotiz && ctrl.ViewIdMaster != 68)
            {
                LinearLayout layoutButtons = view.FindViewById<LinearLayout>(Resource.Id.linUpperButtons);
                layoutButtons.Visibility = Android.Views.ViewStates.Gone;
                return;
            }

            btnMangel = view.FindViewById<ImageButton>(Resource.Id.btnOdMangel);
            // Only this button and the Evidenz button are null-checked. The later buttons, and
            // these two again in the wiring section, are dereferenced directly, so the layout must
            // contain every one of them.
            if(btnMangel != null)
            {
                if(!containsMangel)
                    btnMangel.Visibility = Android.Views.ViewStates.Gone;
                else
                {
                    // The lowest Mangel status chooses the icon. Statuses 0 to 6 map to Mangel0
                    // through Mangel6, for example 3 shows Mangel3, while null or any other value
                    // uses the generic Mangel drawable.
                    short? status = dm.DtMangel.GetMinMangelStatus();
                    int? intStatus = status;
                    switch(intStatus)
                    {
                        case 0:
                            btnMangel.SetImageResource(Resource.Drawable.Mangel0);
                            break;
                        case 1:
                            btnMangel.SetImageResource(Resource.Drawable.Mangel1);
                            break;
                        case 2:
                            btnMangel.SetImageResource(Resource.Drawable.Mangel2);
                            break;
                        case 3:
                            btnMangel.SetImageResource(Resource.Drawable.Mangel3);
                            break;
                        case 4: btnMangel.SetImageResource(Resource.Drawable.Mangel4);
                            break;
                        case 5:
                            btnMangel.SetImageResource(Resource.Drawable.Mangel5);
                            break;
                        case 6:
                            btnMangel.SetImageResource(Resource.Drawable.Mangel6);
                            break;
                        default:
                            btnMangel.SetImageResource(Resource.Drawable.Mangel);
                            break;
                    }
                    btnMangel.Visibility = Android.Views.ViewStates.Visible;

                }
            }

            ImageButton? btnEvi = view.FindViewById<ImageButton>(Resource.Id.btnOdEvidenz);
            if (btnEvi != null)
            {
                if (containsEvidenz)
                {
                    // Only statuses 2, 4, 5, 6, 100 and 111 have their own drawables. Null and
                    // every other value, for example 1 or 3, use the generic Evidenz icon.
                    short? evidstatus = dm.DtEvidenz.GetEvidenzStatus();
                    int? intStatus = evidstatus;
                    switch (intStatus)
                    {
                        case 2:
                            btnEvi.SetImageResource(Resource.Drawable.Evidenz2);
                            break;
                        case 4:
                            btnEvi.SetImageResource(Resource.Drawable.Evidenz4);
                            break;
                        case 5:
                            btnEvi.SetImageResource(Resource.Drawable.Evidenz5);
                            break;
                        case 6:
                            btnEvi.SetImageResource(Resource.Drawable.Evidenz6);
                            break;
                        case 100:
                            btnEvi.SetImageResource(Resource.Drawable.Evidenz100);
                            break;
                        case 111:
                            btnEvi.SetImageResource(Resource.Drawable.Evidenz111);
                            break;
                        default:
                            btnEvi.SetImageResource(Resource.Drawable.Evidenz);
                            break;
                    }
                }
                // Visibility is set whenever the button exists, independent of which icon was
                // chosen.
                btnEvi.Visibility = containsEvidenz ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;
            }

            ImageButton btnMP = view.FindViewById<ImageButton>(Resource.Id.btnOdMessung);
            btnMP.Visibility = containsMesspunkt ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;

            ImageButton btnInfo = view.FindViewById<ImageButton>(Resource.Id.btnOdInfo);
            btnInfo.Visibility = containsInfo ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;

            ImageButton btnVereinbarung = view.FindViewById<ImageButton>(Resource.Id.btnOdVereinbarung);
            btnVereinbarung.Visibility = containsVereinbarung ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;

            ImageButton btnMitarbeiternotiz = view.FindViewById<ImageButton>(Resource.Id.btnOdMitarbeiternotiz);
            btnMitarbeiternotiz.Visibility = containsMitarbeiterotiz ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;

            ImageButton btnLeistung = view.FindViewById<ImageButton>(Resource.Id.btnOdLeistung);
            // The Leistung button depends only on the master view id, not on any record.
            btnLeistung.Visibility = (ctrl.ViewIdMaster == UnitTypeDefs.VIEW_SONDERARBEITEN) ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;

            ImageButton btnNotiz = view.FindViewById<ImageButton>(Resource.Id.btnOdNotiz);
            btnNotiz.Visibility = containsNotiz ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;

            // The btnMangel variable is reused for the payment-type button. The values 1, 2, 12
            // and 13 pick creditcard, Cash, Guthaben and Rueckstand; 0 or any other value hides
            // it.
            btnMangel = view.FindViewById<ImageButton>(Resource.Id.btnOdZahlungsart);
            if(displayExtraIcon == 1)
            {
                btnMangel.SetImageResource(Resource.Drawable.creditcard);
                btnMangel.Visibility = Android.Views.ViewStates.Visible;
            }
            else if (displayExtraIcon == 2)
            {
                btnMangel.SetImageResource(Resource.Drawable.Cash);
                btnMangel.Visibility = Android.Views.ViewStates.Visible;
            }
            else if (displayExtraIcon == 12)
            {
                btnMangel.SetImageResource(Resource.Drawable.Guthaben);
                btnMangel.Visibility = Android.Views.ViewStates.Visible;
            }
            else if (displayExtraIcon == 13)
            {
                btnMangel.SetImageResource(Resource.Drawable.Rueckstand);
                btnMangel.Visibility = Android.Views.ViewStates.Visible;
            }
            else
            {
                btnMangel.Visibility = Android.Views.ViewStates.Gone;
            }


            // Handlers are attached to every button whether it is visible or Gone. Each handler
            // reads act.GetViewId() when it is clicked, not when it is attached.
            btnMangel = view.FindViewById<ImageButton>(Resource.Id.btnOdMangel);
            btnMangel.Click += (a, c) =>
            {
                ctrl.HandleAction(act.GetViewId(), 57, null);
            };
            btnEvi = view.FindViewById<ImageButton>(Resource.Id.btnOdEvidenz);
            btnEvi.Click += (a, c) =>
            {
                // Resets Auswahl_Terminart to 0 in the default preferences before action 54 is
                // dispatched.
                PutIntPreference("Auswahl_Terminart", 0);
                ctrl.HandleAction(act.GetViewId(), 54, null);
            };
            btnMP = view.FindViewById<ImageButton>(Resource.Id.btnOdMessung);
            btnMP.Click += (a, c) =>
            {
                ctrl.HandleAction(act.GetViewId(), 52, null);
            };
            btnInfo = view.FindViewById<ImageButton>(Resource.Id.btnOdInfo);
            // Info, Vereinbarung and Mitarbeiternotiz all dispatch the same action 55.
            btnInfo.Click += (a, c) =>
            {
                ctrl.HandleAction(act.GetViewId(), 55, null);
            };
            btnVereinbarung = view.FindViewById<ImageButton>(Resource.Id.btnOdVereinbarung);
            btnVereinbarung.Click += (a, c) =>
            {
                ctrl.HandleAction(act.GetViewId(), 55, null);
            };
            btnMitarbeiternotiz = view.FindViewById<ImageButton>(Resource.Id.btnOdMitarbeiternotiz);
            btnMitarbeiternotiz.Click += (a, c) =>
            {
                ctrl.HandleAction(act.GetViewId(), 55, null);
            };
            // Reuses the reference looked up during the visibility step instead of looking the
            // view up again.
            btnNotiz.Click += (a, c) =>
            {
                ctrl.HandleAction(act.GetViewId(), 80, null);
            };
            btnMangel = view.FindViewById<ImageButton>(Resource.Id.btnOdZahlungsart);
            btnMangel.Click += (a, c) =>
            {
                ctrl.HandleAction(act.GetViewId(), 60, null);
            };

            btnLeistung.Click += (a, c) =>
            {
                // Unlike the other buttons, this one goes through DoNext with AID_GOTOLEISTUNG
                // rather than HandleAction.
                ctrl.DoNext(UnitTypeDefs.AID_GOTOLEISTUNG, 0, false);
            };
        }



        /// <summary>
        /// Writes through an editor with Apply, which updates the in-memory preferences at once and
        /// persists them to disk asynchronously. If the preferences object or editor is null, the
        /// write is skipped silently, and any exception is logged instead of propagated.
        /// </summary>
        public static void PutIntPreference(string prefName, int val)
        {
            try
            {
                var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(Android.App.Application.Context)?.Edit();
                if (prefs != null)
                {
                    prefs.PutInt(prefName, val);
                    prefs.Apply();
                }
            }
            catch (Exception ex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(ex, DalnoNor.MessageStatus.IS_ERROR, null);
            }
        }

        /// <summary>
        /// Returns defaultValue when the key is absent, when the preferences object is null, or
        /// when reading throws. Reading throws, for example, when a non-int value is stored under
        /// the key, and that exception is logged first.
        /// </summary>
        public static int GetIntPreference(string prefName, int defaultValue)
        {
            try
            {
                var prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(Android.App.Application.Context);
                if (prefs != null)
                    return prefs.GetInt(prefName, defaultValue);
                else
                    return defaultValue;
            }
            catch (Exception ex)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(ex, DalnoNor.MessageStatus.IS_ERROR, null);
                return defaultValue;
            }
        }
    }
}
