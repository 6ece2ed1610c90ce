/*
 * Fills the header view from the first entry of dm.DtObjekt.Objekt: name and address lines, the
 * two numbers, three info texts and a phone button. Taps on the header, the phone button and the
 * info texts go to Ctrl.HandleAction with the hosting ActivityBase's view id and a
 * ControllerMethodes value. All setup runs inside one try block. An exception goes to the
 * ErrorCollector singleton, and the inflated view is still returned, possibly only partly filled.
 * TelVorhanden decides whether the phone button is shown.
 */
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;

using System;
using System.Linq;
using BriteDor;
using LorleVel;
using ValreVio;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using BraneRa;
using MeldaVex.PlattformExtensions;
using AlvaDor.Engine;
using AlvaDor.Views.Helper;

namespace AlvaDor.Views
{
    public class FragmentObjektHeader : FragmentBase
    {
        public static FragmentObjektHeader NewInstance()
        {
            // Unlike the detail fragments, IsDetailFragment is not set here.
            return new FragmentObjektHeader { Arguments = new Bundle() };
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            View view = inflater.Inflate(Resource.Layout.FragObjektHeader, container, false);

            try
            {
                DataModulObjekt dm = Ctrl.Dm.DmObjekt;
                // If dm is null, the view is returned as inflated, without data or buttons.
                if (dm != null && view != null)
                {
                    RelativeLayout rlObjekt = view.FindViewById<RelativeLayout>(Resource.Id.rlObjekt);
                    if (rlObjekt != null)
                    {
                        // Only the CHM_ZUBUCHUNG edit mode recolours the background, using the
                        // Notiz_Objektdetails colour resource; other modes keep the layout's
                        // background.
                        if (Ctrl.Bearbeitungsart == LorleVel.UnitTypeDefs.Bearbeitungsart.CHM_ZUBUCHUNG)
                        { 
                            rlObjekt.SetBackgroundColor(new Color(AndroidX.Core.Content.ContextCompat.GetColor(Android.App.Application.Context, Resource.Color.Notiz_Objektdetails)));
                        }
                        // Every click handler casts Activity to ActivityBase when it fires, so the
                        // host must be an ActivityBase.
                        rlObjekt.Click += (a, b) => Ctrl.HandleAction(((ActivityBase)Activity).GetViewId(), (int)ControllerMethodes.Details, null);
                    }

                    if (dm.DtObjekt.ContainsRelevantRecord())
                    {
                        // Fields are only filled when a relevant record exists and the first entry
                        // is non-null.
                        if (dm.DtObjekt.Objekt.Any() && dm.DtObjekt.Objekt[0] != null)
                        {
                            RecordObjekt objektRec = dm.DtObjekt.Objekt[0];
                            // SwapKbNr exchanges which value goes where: when false, Kehrbuch goes
                            // to txOdKehrbuch and Objekt to txOdObjektNr; when true, the reverse.
                            bool swapKbNr = Ctrl.DevInfo.Config.AndroidSettings.SwapKbNr;
                            view.FindViewById<TextView>(Resource.Id.txOdKehrbuch).SetTextOrVanish(swapKbNr ? objektRec.Objekt: objektRec.Kehrbuch);
                            view.FindViewById<TextView>(Resource.Id.txOdName).Text = objektRec.Titelname;
                            view.FindViewById<TextView>(Resource.Id.txOdName2).SetTextOrVanish(objektRec.Name2);
                            view.FindViewById<TextView>(Resource.Id.txOdName3).SetTextOrVanish(objektRec.Name3);
                            view.FindViewById<TextView>(Resource.Id.txOdAdresse).Text = objektRec.StrAdresse;
                            view.FindViewById<TextView>(Resource.Id.txOdOrt).Text = objektRec.Plz + " " + objektRec.Ort;

                            TextView txObNr = view.FindViewById<TextView>(Resource.Id.txOdObjektNr);
                            txObNr.Text = swapKbNr? objektRec.Kehrbuch : objektRec.Objekt;

                            // Highlights the number when Hk equals Monat and Monat is positive. Hk
                            // 5 with Monat 5 gives dark red and underlined, and Monat 0 gives
                            // black. Both branches set the colour explicitly, so no earlier state
                            // carries over.
                            if(objektRec.Hk == objektRec.Monat && objektRec.Monat>0)
                            {
                                txObNr.SetTextColor(Color.DarkRed);
                                txObNr.PaintFlags |= PaintFlags.UnderlineText;
                            }
                            else
                            {
                                txObNr.SetTextColor(Color.Black);
                                // Clears only the underline bit and leaves the other paint flags
                                // untouched.
                                txObNr.PaintFlags &= ~PaintFlags.UnderlineText;
                            }

                            TextView txOdPartei = view.FindViewById<TextView>(Resource.Id.txOdPartei);
                            if (txOdPartei != null)
                            {
                                // The party line is hidden whenever Parteiid is null.
                                txOdPartei.Visibility = objektRec.Parteiid == null ? ViewStates.Gone : ViewStates.Visible;
                                txOdPartei.Text = objektRec.StiegeGeschossTuer;
                            }

                            View btnTel = view.FindViewById<ImageButton>(Resource.Id.btnTel);
                            // The record is passed to TelVorhanden as a RecPerson; the same record
                            // goes to the WainzuTel action on click.
                            btnTel.Visibility = TelVorhanden(objektRec) ? ViewStates.Visible : ViewStates.Gone;
                            btnTel.Click += (a, b) => Ctrl.HandleAction(((ActivityBase)Activity).GetViewId(), (int)ControllerMethodes.WainzuTel, objektRec);

                            TextView txObInfo1 = view.FindViewById<TextView>(Resource.Id.txObInfo1);
                            txObInfo1.Text = objektRec.LetzteKehrungStr;
                            txObInfo1.Click += (a, b) => Ctrl.HandleAction(((ActivityBase)Activity).GetViewId(), (int)ControllerMethodes.EletzteErledigung, null);

                            TextView txObInfo2 = view.FindViewById<TextView>(Resource.Id.txObInfo2);
                            // Shows "M:" plus the date, or an empty text when Letztertermin3 is
                            // null.
                            txObInfo2.Text = (objektRec.Letztertermin3 == null)
                                ? ""
                                : "M:" + objektRec.Letztertermin3.ToFormatString("dd.MM.yyyy");
                            txObInfo2.Click += (a, b) => Ctrl.HandleAction(((ActivityBase)Activity).GetViewId(), (int)ControllerMethodes.EmesstechnErledigung, null);

                            TextView txObInfo3 = view.FindViewById<TextView>(Resource.Id.txObInfo3);
                            // Example: with Aufnahme set, Mitarbeiter "AB" and Hk 3, the text
                            // becomes "3 A:<date> AB"; without Aufnahme it is "3 AB".
                            if (objektRec.Aufnahme != null)
                            {
                                txObInfo3.Text = "A:" + objektRec.Aufnahme.ToFormatString("dd.MM.yyyy") + " " + objektRec.Mitarbeiter;
                            }
                            else
                            {
                        
                                txObInfo3.Text = objektRec.Mitarbeiter;
                            }
                            if(objektRec.Hk!=null)
                            {
                                txObInfo3.Text = objektRec.Hk.ToString() + " " + txObInfo3.Text;
                            }
                            
                            // This action receives 0 as its argument, whereas the other info
                            // actions receive null.
                            txObInfo3.Click += (a, b) => Ctrl.HandleAction(((ActivityBase)Activity).GetViewId(), (int)ControllerMethodes.Aufnahme, 0);

                            // Update des Strings bei erledigter Überprüfung.
                            TextView vwObInfo1 = view.FindViewById<TextView>(Resource.Id.txObInfo1);
                            vwObInfo1.Text = objektRec.LetzteKehrungStr;
                        }
                    }

                    // Buttons are set up whenever dm and the view exist, even without a relevant
                    // record.
                    ViewHelpers.DisplayButtons((ActivityBase)Activity, view, dm, Ctrl);
                }
            }
            catch (Exception ex)
            {
                // The error is recorded with Error status and not rethrown.
                SingletonProvider<ErrorCollector>.Instance.Add(ex, DalnoNor.MessageStatus.Error);
            }

            return view;
        }

        /// <summary>
        /// Returns true as soon as any of Tel1, Tel2 or Tel3 is non-null and non-empty; a
        /// whitespace-only number also counts as present.
        /// </summary>
        private bool TelVorhanden(RecPerson record)
        {
            if (!string.IsNullOrEmpty(record.Tel1) ||
                !string.IsNullOrEmpty(record.Tel2) ||
                !string.IsNullOrEmpty(record.Tel3))
            {
                return true;
            }

            return false;
        }
    }
    
}
