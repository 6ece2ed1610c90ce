/*
 * Fragment that shows the details of the object at index 0 of DataModulObjekt: number, Kehrbuch,
 * date, free text, phone numbers and email, plus nested address fragments. OnCreateView fills the
 * views and wires each action button to the controller's HandleAction, with the hosting activity's
 * view id as the source. It also subscribes to the controller's change notifications so the
 * contact lines are redrawn after a History change, and OnDestroyView removes that subscription.
 * Address panes are swapped in through posted fragment transactions, and a shared preference flag
 * is set on create and cleared on pause.
 */
using Android.Content;
using Android.OS;
using Android.Preferences;
using Android.Views;
using Android.Widget;
using AlvaDor;
using AlvaDor.Engine;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using BraneRa;
using LorleVel;
using BriteDor;
using System;

namespace AlvaDor.Views
{
    public class FragmentObjektDetails : FragmentBase
    {
        /// <summary>
        /// Object data module from the controller, set in OnCreateView; the display methods read
        /// record 0 of its tables.
        /// </summary>
        private DataModulObjekt dm;
        private View view;
        public String ShownObjektNr
        {
            get { return Arguments.GetString("current_Objektnr", ""); }
        }

        protected override int GetViewId()
        {
            return (int)StartActivityForResultId.ObjektdetailAktion;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            HasOptionsMenu = true;

            // Marks in the default shared preferences that this fragment exists; OnPause writes
            // false to the same key. Commit writes synchronously.
            var sp = PreferenceManager.GetDefaultSharedPreferences(Activity);
            var editor = sp?.Edit();
            if (editor != null)
            {
                editor.PutBoolean("Fragment_vorhanden", true);
                editor.Commit();
            }
        }

        public static FragmentObjektDetails NewInstance(String objektNr, bool isDetail)
        {
            // The argument bundle is created here so ShownObjektNr can read the object number back
            // from Arguments.
            FragmentObjektDetails fragment = new FragmentObjektDetails()
                                                 {Arguments = new Bundle(), IsDetailFragment = isDetail};
            fragment.Arguments.PutString("current_Objektnr", objektNr);

            return fragment;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            try
            {
                // The controller is taken from the application, which must implement
                // IChimApplication; the handler added here is removed again in OnDestroyView.
                var ctrl = ((IChimApplication) Activity?.Application).GetController();
                ctrl.OnNotifyChange += Ctrl_OnNotifyChange;

                dm = ctrl.Dm.DmObjekt;

                view = inflater.Inflate(Resource.Layout.FragObjektdetail, container, false);
                // If either the data module or the view is missing, the bare unfilled view is
                // returned; if there is no relevant record at index 0, null is returned and
                // nothing is shown.
                if (null != dm && (null != view))
                {
                    view.FindViewById<RelativeLayout>(Resource.Id.rlObjekt).SetOnTouchListener(this);

                    if (dm.DtObjekt.ContainsRelevantRecord(0))
                    {
						view.FindViewById<TextView>(Resource.Id.txOdObjektNr).Text = dm.DtObjekt.Objekt[0].Objekt;
                        view.FindViewById<TextView>(Resource.Id.txOdKehrbuch).Text = dm.DtObjekt.Objekt[0].Kehrbuch;
                        // A date with a non-zero hour is shown with day, month and time. Otherwise
                        // the Wunschzeit text follows day and month, and Trim removes the trailing
                        // space when Wunschzeit is empty, so a date at 00:00 with an empty
                        // Wunschzeit shows only the day.month part.
                        view.FindViewById<TextView>(Resource.Id.txOdDatum).Text = ctrl.CurrentRecord.Datum?.Hour > 0 ? ctrl.CurrentRecord.Datum.ToFormatString("dd.MM - HH:mm") : (ctrl.CurrentRecord.Datum.ToFormatString("dd.MM") + " " + dm.DtObjekt.Objekt[0].Wunschzeit).Trim();
                        view.FindViewById<TextView>(Resource.Id.txOdFreitext).Text = dm.DtObjekt.Objekt[0].Freitext;

                        ViewHelpers.DisplayButtons((ActivityBase)Activity, view, dm, Ctrl);

                        // Each action button forwards to HandleAction with the activity's view id
                        // and a target id; buttons without extra data pass null.
                        view.FindViewById<ImageButton>(Resource.Id.btnOaMangel).Click += (a, c) =>
                            {
                                ctrl.HandleAction(((ActivityBase)Activity).GetViewId(), (int)StartActivityForResultId.Defekterfassung, null);
                            };

                        view.FindViewById<ImageButton>(Resource.Id.btnOaFang).Click += (a, c) =>
                        {
                            ctrl.HandleAction(((ActivityBase)Activity).GetViewId(), (int)StartActivityForResultId.Fehleranlage, null);
                        };

                        view.FindViewById<ImageButton>(Resource.Id.btnOaFeuer).Click += (a, c) =>
                        {
                            ctrl.HandleAction(((ActivityBase)Activity).GetViewId(), (int)StartActivityForResultId.Feueranlage, null);
                        };

                        view.FindViewById<ImageButton>(Resource.Id.btnOaPartei).Click += (a, c) =>
                        {
                            ctrl.HandleAction(((ActivityBase)Activity).GetViewId(), (int)StartActivityForResultId.ListePartei, null);
                        };

                        view.FindViewById<ImageButton>(Resource.Id.btnOaFoto).Click += (a, c) =>
                        {
                            ctrl.HandleAction(((ActivityBase)Activity).GetViewId(), (int)StartActivityForResultId.Foto, null);
                        };

                        view.FindViewById<ImageButton>(Resource.Id.btnOaBefund).Click += (a, c) =>
                        {
                            ctrl.HandleAction(((ActivityBase)Activity).GetViewId(), (int)StartActivityForResultId.Befund, null);
                        };

                        view.FindViewById<ImageButton>(Resource.Id.btnOaTermine).Click += (a, c) =>
                        {
                            // The Termine view is opened with the preference Auswahl_Terminart set
                            // to 1 beforehand.
                            ViewHelpers.PutIntPreference("Auswahl_Terminart", 1);
                            ctrl.HandleAction(((ActivityBase)Activity).GetViewId(), (int) StartActivityForResultId.Termine, null);
						};

                        view.FindViewById<ImageButton>(Resource.Id.btnOaInfo).Click += (a, c) =>
                        {
                            ctrl.HandleAction(((ActivityBase)Activity).GetViewId(), (int) StartActivityForResultId.ZusatzInfoantrag, null);
						};

                        view.FindViewById<ImageButton>(Resource.Id.btnOaNotiz).Click += (a, c) =>
                        {
                            ctrl.HandleAction(((ActivityBase)Activity).GetViewId(), (int)StartActivityForResultId.Notiz, null);
                        };

                        view.FindViewById<ImageButton>(Resource.Id.btnOaZahlungsart).Click += (a, c) =>
                        {
							ctrl.HandleAction(((ActivityBase)Activity).GetViewId(), (int) StartActivityForResultId.Zahlung, null);
						};

                        view.FindViewById<ImageButton>(Resource.Id.btnOaObjektstamm).Click += (a, c) =>
                        {
                            ctrl.HandleAction(((ActivityBase)Activity).GetViewId(), (int) StartActivityForResultId.Objektstamm,
                                dm.DtObjekt.Objekt[0].Bewohner);
						};

                        view.FindViewById<ImageButton>(Resource.Id.btnOaGoogle).Click += (a, c) =>
                        {
                            ctrl.HandleAction(((ActivityBase)Activity).GetViewId(), (int) StartActivityForResultId.GoogleMap,
                                dm.DtObjekt.Objekt[0]);
						};

                        // Kundenstamm reuses the Objektstamm target. When the customer person is
                        // the object's resident, the Antwort.Yes value is passed instead of a
                        // person; otherwise the customer person is passed.
                        view.FindViewById<ImageButton>(Resource.Id.btnOaKundenstamm).Click += (a, c) =>
                        {
                            ctrl.HandleAction(((ActivityBase)Activity).GetViewId(), (int) StartActivityForResultId.Objektstamm,
                                dm.DtKunde.Kunde[0].Person ==
                                dm.DtObjekt.Objekt[0].Bewohner ?
                                    (int?) Antwort.Yes : dm.DtKunde.Kunde[0].Person);
						};

                        // The edit action carries both the resident and the customer person in one
                        // TwoObjects argument.
                        view.FindViewById<ImageButton>(Resource.Id.btnEdit).Click += (a, c) =>
                        {
                            Ctrl.HandleAction(((ActivityBase)Activity).GetViewId(), (int)EditEntireFormId.EditProtokoll,
                                new TwoObjects() { First = dm.DtObjekt.Objekt[0].Bewohner, Second = dm.DtKunde.Kunde[0].Person });
                        };

                        var sc = view.FindViewById<ImageButton>(Resource.Id.btnOaSketchChim);
                        if (null != sc)
                        {
                            // The button is visible only when the device configuration reports
                            // SketchChimDetected equal to 1.
                            sc.Visibility = ctrl.DevInfo.Config.SketchChimDetected == 1 ? ViewStates.Visible : ViewStates.Gone;
                            sc.Click += (a, c) =>
                            {
                                try
                                {
                                    // Starts an external activity through an ACTION_VIEW deep link
                                    // and passes the object number as the Objekt extra. The
                                    // SketchChim request id routes the result back to this
                                    // fragment. Any exception while starting is recorded in the
                                    // ErrorCollector instead of escaping the click handler.
                                    var uri = Android.Net.Uri.Parse("beldadex.sketchchim://appchimstart");
                                    var intent = new Intent(Intent.ActionView, uri);
                                    intent.SetAction(Intent.ActionView);
                                    intent.AddFlags(ActivityFlags.SingleTop | ActivityFlags.ExcludeFromRecents);
                                    intent.PutExtra("Objekt", dm.DtObjekt.Objekt[0].Objekt);
                                    StartActivityForResult(intent, (int) StartActivityForResultId.SketchChim);
                                }
                                catch (Exception e)
                                {
                                    SingletonProvider<ErrorCollector>.Instance.Add(e);
                                }
							};
						}

                        DisplayObjektAdresse();

                        DisplayTelEmail();
                        // The customer address pane is added only when the customer is a different
                        // person from the resident.
                        if (dm.DtKunde.Kunde[0].Person != dm.DtObjekt.Objekt[0].Bewohner)
                            DisplayKundenAdresse();

                        return view;
                    }

                    return null;
                }

                return view;
            }
            catch (Exception e)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(e);
            }

            return null;
        }

        void Ctrl_OnNotifyChange(object sender, ControllerBase.NotifyChangeEventArgs e)
        {
            // Only History changes refresh the contact lines; other change ids are ignored.
            if (e.ChangeId == (int)EnDataModulChangeId.History)
            {
                DisplayTelEmail();
            }
        }

        private void DisplayObjektAdresse()
        {
            if (null == view) return;
            var fl = view.FindViewById<FrameLayout>(Resource.Id.detailsAdresse);
            if (null == fl) return;
            if (!IsAdded) return;

            // The replacement is posted so it runs after OnCreateView has returned the view, when
            // the detailsAdresse container is part of the hierarchy the transaction searches.
            view.Post(() =>
            {
                    var fa = FragmentAdresse.NewInstance();
                    using (FragmentTransaction ft = Activity.SupportFragmentManager.BeginTransaction())
                    {
                        ft.Replace(Resource.Id.detailsAdresse, fa);
                            ft.SetTransition(FragmentTransaction.TransitFragmentFade);
                        // CommitAllowingStateLoss lets the commit go ahead even if the activity
                        // has already saved its state, where a plain Commit would throw.
                        ft.CommitAllowingStateLoss();
                    }
            });
        }

        private void DisplayTelEmail()
        {
            if (null == view) return;
            TextView tv = null;
            string telEmail = null;
            int displayed = 0;

            // Fills four slots in order: three phone numbers from the object, then the email from
            // the customer. A slot is hidden when its value is empty and shown otherwise, and each
            // shown slot increments displayed. For example, with only Tel2 set, displayed is 1
            // when the email slot is reached, so an empty email just hides that slot.
            for (int i = 0; i < 4; i++)
            {
                switch (i)
                {
                    case 0:
                        tv = view.FindViewById<TextView>(Resource.Id.txTel1);
                        telEmail = dm.DtObjekt.Objekt[0].Tel1;
                        break;
                    case 1:
						tv = view.FindViewById<TextView>(Resource.Id.txTel2);
						telEmail = dm.DtObjekt.Objekt[0].Tel2;
						break;
                    case 2:
						tv = view.FindViewById<TextView>(Resource.Id.txTel3);
						telEmail = dm.DtObjekt.Objekt[0].Tel3;
						break;
                    case 3:
						tv = view.FindViewById<TextView>(Resource.Id.txEmail);
						telEmail = dm.DtKunde.Kunde[0]?.Email;
                        // If nothing else was shown, the email slot carries the placeholder in the
                        // disabled text colour. For example, when all three numbers and the email
                        // are empty, displayed is 0 and the placeholder appears.
                        if (string.IsNullOrEmpty(telEmail) && displayed == 0)
                        {
                            telEmail = "Keine Telefonnummer";
                            tv.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.disabled_text)));
                        }
                        break;
                }

                if (null != tv)
                {
                    if (string.IsNullOrEmpty(telEmail))
                        tv.Visibility = ViewStates.Gone;
                    else
                    {
                        displayed++;
                        tv.Text = telEmail;
                        tv.Visibility = ViewStates.Visible;
                    }
                }
            }
        }

        private void DisplayKundenAdresse()
        {
            // Uses the same posted replacement as DisplayObjektAdresse, but for the detailsKunde
            // container and with an address fragment created with the true flag.
            var fl = view?.FindViewById<FrameLayout>(Resource.Id.detailsKunde);
            if (null == fl) return;
            if (!IsAdded) return;

            view.Post(() =>
            {
                var fa = FragmentAdresse.NewInstance(true);

                using (FragmentTransaction ft = Activity.SupportFragmentManager.BeginTransaction())
                {
                    ft.Replace(Resource.Id.detailsKunde, fa);
                        ft.SetTransition(FragmentTransaction.TransitFragmentFade);
                    ft.CommitAllowingStateLoss();
                }
            });
        }

        public override void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater)
        {
			// List types below Objekte get the plain details menu; all others get the Ueberpr
			// variant.
			inflater.Inflate(Ctrl.Dm.DmArbeitsliste.Listentyp < (int)UnitTypeDefs.ListenTyp.Objekte ? Resource.Layout.MenuObjektdetail : Resource.Layout.MenuObjektdetailUeberpr, menu);
        }

        protected override bool DoOnNext(int subTyp)
        {
            // For a fragment that is not a detail fragment, subTyp 0 just closes the hosting
            // activity; every other case is delegated to Ctrl.DoNext with this fragment's view id.
            if (!IsDetailFragment && (subTyp == 0))
            {
                Activity.Finish();
                return true;
            }

            return Ctrl.DoNext(GetViewId(), subTyp, IsDetailFragment);
        }

        protected override bool DoOnSwipeRight(View vw)
        {
            Activity.Finish();
            return true;
        }

        public override void OnDestroyView()
        {
            // Activity may already be gone here, so a missing controller simply skips the
            // unsubscribe.
            var ctrl = ((IChimApplication) Activity?.Application)?.GetController();
            if (null != ctrl)
                ctrl.OnNotifyChange -= Ctrl_OnNotifyChange;
            base.OnDestroyView();
        }

        public override void OnPause()
        {
            base.OnPause();

            // The flag stays false after this pause until OnCreate runs again.
            var sp = PreferenceManager.GetDefaultSharedPreferences(Activity);
            var editor = sp?.Edit();
            if (editor != null)
            {
                editor.PutBoolean("Fragment_vorhanden", false);
                editor.Commit();
            }
        }
    }
}
