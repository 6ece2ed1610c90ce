/*
 * Input screen for a follow-up appointment. SaveChanges acts only when the controller's
 * ExchangeObject is UnterschriftData. In that case it builds a new Termin with the staff member,
 * text and time, and raises a notify change with dlgEditBemerkung that carries the data. Without
 * such data it still returns true.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using Android.Widget;

using LorleVel;
using static LorleVel.ControllerBase;
using RalbeDor;
using MeldaVex.DBLoader;
using JALVORO.Controller;
using JALVORO.Engine;
using ValreVio;

namespace AlvaDor.Views
{
    [Activity(Label = "Termineingabe", Icon = "@drawable/icon")]
    public class ActTermineingabe : ActEditTerminBasis
    {
        public override int GetViewId()
        {
            return UnitTypeDefs.VIEW_NACHKEHRTERMIN;
        }

        protected override void LoadContentView()
        {
            SetContentView(Resource.Layout.ActTermineingabe);
        }

        protected override bool SaveChanges()
        {
            ControllerMobile ctrl = ((IChimApplication)Application).GetController();

            try
            {
                UnterschriftData data = ctrl.ExchangeObject as UnterschriftData;

                if (data != null)
                {
                    data.Nachtermin = new Termin() { Mitarbeiter = Mitarbeiter };
                    EditText text = FindViewById<EditText>(Resource.Id.tvText);

                    if (text != null)
                    {
                        data.Nachtermin.Text = text.Text;
                    }

                    // Runs before InvokeNotifyChange, so the appointment already has its time when
                    // listeners receive the data.
                    InternalSaveTime(data.Nachtermin);
                    ctrl.InvokeNotifyChange((int)EDiaTypeID.dlgEditBemerkung, data);
                }

                return true;
            }

            catch (Exception e)
            {
                // Any exception is shown as a modal error message, and the false result reports
                // that saving failed.
                ctrl.DisplayMessage(e.Message, "Fehler", UnitTypeDefs.MessageTyp.MeldungModal);
                return false;
            }
        }
    }
}
