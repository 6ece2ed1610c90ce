/*
 * Collects a new Feuerstätte as a RecordKessel taken from the data module's edit record. The
 * screen offers a template spinner, a designation field prefilled with the highest Kessel number,
 * and manufacturer and type fields driven by KesaHelper. Each change to the designation re-runs
 * the options menu, so Next is enabled only while text exists. Next validates and saves the
 * record, then either opens the configured standard form for it or finishes and hands action 703
 * to the controller.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AlvaDor;
using AlvaDor.Views.Activities;
using AlvaDor.Views.Adapter;
using AlvaDor.Views.Helper;
using BraneRa;
using PDF.Engine;
using PDF.Parser.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using QuaneNo;
using ValreVio;
using QuaneNo.Records;
using QuaneNo.Records.Anlage;
using QuaneNo.Records.Anlage.EntityEnhanced;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using LorleVel;
using PDF.Records;

namespace AlvaDor.Views
{
    [Activity(Label = "Neue Feuerstätte", Icon = "@drawable/icon")]
    public class ActNeuesFeuer : StandardActivity
    {
        RecordKessel feuer;
        private KesaHelper kesaHelper;

        AutoCompleteTextView actvKesakesselhersteller;
        AutoCompleteTextView actvKesakesseltyp;
        EditText etNeueBezeichnung;

        public override int GetViewId()
        {
            return UnitTypeDefs.VIEW_NEUES_FEUER;
        }

        protected override void LoadContentView()
        {
            SetContentView(Resource.Layout.ActNeuesFeuer);
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // feuer holds the edit record; every handler below writes into this instance until
            // DoOnNext saves it.
            feuer = Dm.GetEditRecord();

            Spinner vorlagenSpinner = FindViewById<Spinner>(Resource.Id.vorlagen_spinner);
            actvKesakesselhersteller = FindViewById<AutoCompleteTextView>(Resource.Id.kesa_hersteller_actv);
            actvKesakesseltyp = FindViewById <AutoCompleteTextView>(Resource.Id.kesa_kesseltyp_actv);
      
          
            vorlagenSpinner.Adapter = new AdpVorlage(this, Resource.Layout.AdpVorlage, Dm.Vorlagen.ToList());
            // Choosing a template copies its Kessel data by spinner position, then writes the
            // currently typed designation back onto feuer so the entered name is kept.
            vorlagenSpinner.ItemSelected += (o, args) =>
            {
                Dm.CopyKesselFromVorlage(args.Position);
                feuer.Bezeichnung = etNeueBezeichnung.Text;
            };
           
            etNeueBezeichnung = FindViewById<EditText>(Resource.Id.neue_bezeichnung_edittext);
            if (etNeueBezeichnung != null)
            {
                // Directly bind the text to the record's Bezeichnung property
                etNeueBezeichnung.EditTextSetter(s => feuer.Bezeichnung = s, feuer?.Bezeichnung, this, nameof(feuer.Bezeichnung), Dm.MandatoryFeuerFields);

                // Add TextChanged event handler
                etNeueBezeichnung.TextChanged += (sender, e) =>
                {
                    InvalidateOptionsMenu(); // Refresh the menu to reflect the enabled/disabled state
                };

              
                // Get the highest Kessel number using the helper function
                string highestKesselNumber = Dm.GetHighestKesselNumber();

                // Set the initial value of the EditText
                etNeueBezeichnung.Text = highestKesselNumber;

                // Initialize feuer.Bezeichnung with the initial value of etNeueBezeichnung
                feuer.Bezeichnung = highestKesselNumber;

                
            }


            // Chains the designation, manufacturer and type fields in this order.
            FormatHelper.SetNavigationChain(new EditText[] { etNeueBezeichnung, actvKesakesselhersteller, actvKesakesseltyp });

   

        }

        protected override void DoOnNext()
        {
            try
            {
                // CheckRecord runs before saving, so an exception there skips both saving and
                // navigation; the catch passes it to ErrorCollector and the activity is not
                // finished.
                Dm.CheckRecord(feuer);

                Dm.SetEditRecord(feuer);
                Dm.SaveRecord(feuer);

                // Standardmaske Feuer aus zugehöriger Settings Klasse verfügbar		

                string standardMaskeFeuer = Ctrl.DevInfo.Config.AndroidSettings.MaskeFeuerstaette;
                // With a configured standard form, that form is started for the saved feuer
                // together with the object's master record. With none (null or empty), the
                // activity finishes and the controller gets action 703 with a tablet flag of 1 or
                // 0 and selection 0.
                if (!string.IsNullOrEmpty(standardMaskeFeuer))
                {
                    var params1 = new BefundParams(Ctrl, feuer);

                    FrmLauncher flauncher = new FrmLauncher(Ctrl, this, true, new List<IRecBase>() { Ctrl.Dm.DmObjekt.MasterRecord});
                    flauncher.StartFormular(standardMaskeFeuer, params1);						
			
                }
                else
                {
                    Finish();
                    var parameter = new Dictionary<string, int> { { "tablet", Resources.GetBoolean(Resource.Boolean.isTablet) ? 1:0 }, { "selection", 0 } };
                    Ctrl.HandleAction(GetViewId(), 703, parameter);
                }

           }
            catch (Exception e)
            {
                SingletonProvider<ErrorCollector>.Instance.Add(e);
            }
        }

        protected override void OnResume()
        {
            // A new KesaHelper is built on every resume and paired with the Unregister call in
            // OnPause. Its lambdas write the chosen manufacturer, manufacturer id, type and type
            // id straight into feuer.
            kesaHelper = new KesaHelper(feuer, this, actvKesakesselhersteller, actvKesakesseltyp, s => feuer.Kesselhersteller = s,
                i => feuer.Kesaherstellerid = i, a => feuer.W_type = a, o => feuer.Kesatypid = o, nameof(feuer.Kesselhersteller),
                Dm.MandatoryFeuerFields);

            base.OnResume();
        }

        protected override void OnPause()
        {
            kesaHelper?.Unregister();

            base.OnPause();
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Layout.MenuNext, menu);

            // Enable or disable the next button based on text content
            if (etNeueBezeichnung != null && etNeueBezeichnung.Text.Length > 0)
            {
                // An enabled item gets full alpha 255, while 130 dims the icon of a disabled one.
                // This runs again after each text change through InvalidateOptionsMenu.
                menu.FindItem(Resource.Id.itemWeiter)?.SetEnabled(true);
                menu.FindItem(Resource.Id.itemWeiter)?.Icon?.SetAlpha(255);
            }
            else
            {
                menu.FindItem(Resource.Id.itemWeiter)?.SetEnabled(false);
                menu.FindItem(Resource.Id.itemWeiter)?.Icon?.SetAlpha(130);
            }

            return true;
        }

    }
}
