/*
 * Shows the object's appointment list and switches between three selections with radio buttons:
 * tasks, appointments and done appointments. The chosen selection goes into DtEvidenz.TeAuswahl
 * and is stored as an int preference, so the next OnCreate restores it. While the done selection
 * is active, adding, editing and deleting are blocked, both in the options menu and in DoOnAdd and
 * DoOnEdit. Each switch invalidates the options menu, so OnPrepareOptionsMenu evaluates these
 * items again.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using Android.Widget;

using FAB = AndroidX.AppCompat.Widget.AppCompatImageButton;
using AlvaDor.Engine;
using JALVORO.Engine;
using JALVORO.Controller;
using QuaneNo.Records;
using LorleVel;

using static LorleVel.ControllerBase;

namespace AlvaDor.Views
{
    [Activity(Label = "Termine", Icon = "@drawable/icon")]
    public class ActTermine : ActTermineBasis
    {
        private RadioButton rbAufgaben;
        private RadioButton rbTermine;
        private RadioButton rbErledigt;

        public override int GetViewId()
        {
            return UnitTypeDefs.VIEW_TERMIN;
        }

        protected override void LoadContentView()
        {
            SetContentView(Resource.Layout.ActTermine);
        }

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);

            rbAufgaben = FindViewById<RadioButton>(Resource.Id.rbAufgaben);
            rbTermine = FindViewById<RadioButton>(Resource.Id.rbTermine);
            rbErledigt = FindViewById<RadioButton>(Resource.Id.rbErledigt);

            // If any of the three radio buttons is missing from the layout, OnCreate stops here.
            // The selection is then not restored and no click handlers are attached.
            if (rbAufgaben == null)
            {
                return;
            }

            if (rbTermine == null)
            {
                return;
            }

            if (rbErledigt == null)
            {
                return;
            }

            // The preference defaults to 0. Any value other than 0, 1 or 2 leaves the three
            // buttons as the layout set them.
            int auswahl = ViewHelpers.GetIntPreference("Auswahl_Terminart", 0);

            if (auswahl == 0) // Aufgaben ...
            {
                rbAufgaben.Checked = true;
            }

            else if (auswahl == 1) // Termine ...
            {
                rbTermine.Checked = true;
            }

            else if (auswahl == 2) // erledigte Termine ...
            {
                rbErledigt.Checked = true;
            }

            // Runs after the checked button is restored, so TeAuswahl matches what the screen
            // shows.
            PrepareTerminSelection();

            // Click handlers are attached after the initial Checked assignments, so restoring the
            // selection does not write the preference again.
            rbAufgaben.Click += RbClick;
            rbTermine.Click += RbClick;
            rbErledigt.Click += RbClick;
        }

        public override bool OnPrepareOptionsMenu(IMenu menu)
        {
            //Alarm: 77505: PDA: Beim Anzeigen erledigter Termin kann das Formular nicht mehr aufgerufen werden.   
            bool result = base.OnPrepareOptionsMenu(menu);
            IMenuItem itemEdit = menu.FindItem(Resource.Id.itemEdit);

            if (itemEdit != null)
            {
                // Items are only ever disabled here, never enabled, so an item the base class
                // already disabled stays disabled.
                itemEdit.SetEnabled(!rbErledigt.Checked && itemEdit.IsEnabled); // Bearbeitung von Terminen ist nicht zulässig, da insbesondere die Daten der Durchführung, ...
                // ... Einrückung geplant, Storno ... wieder überschrieben werden können - eine Formularbearbeitung muss stattfinden!
            }

            itemEdit = menu.FindItem(Resource.Id.itemDelete);

            if (itemEdit != null)
            {
                itemEdit.SetEnabled(!rbErledigt.Checked && itemEdit.IsEnabled);
            }

            itemEdit = menu.FindItem(Resource.Id.itemAdd);

            if (itemEdit != null)
            {
                itemEdit.SetEnabled(!rbErledigt.Checked && itemEdit.IsEnabled);
            }

            return result;
        }

        /// <summary>
        /// Returning false refuses the add without calling the base class, which guards this path
        /// in addition to the disabled menu item.
        /// </summary>
        protected override bool DoOnAdd()
        {
            if (rbErledigt.Checked)
            {
                return false;
            }

            return base.DoOnAdd();
        }

        protected override bool DoOnEdit()
        {
            if (rbErledigt.Checked)
            {
                return false;
            }

            return base.DoOnEdit();
        }

        /// <summary>
        /// Returns the selection as an int for the preference, or -1 when no button is checked; in
        /// that case TeAuswahl and the menu stay as they were.
        /// </summary>
        private int PrepareTerminSelection()
        {
            if (rbAufgaben.Checked)
            {
                Ctrl.Dm.DmObjekt.DtEvidenz.TeAuswahl = DataDetailEvidenz.TypAuswahl.Aufgaben;
                InvalidateOptionsMenu();
                return (int)DataDetailEvidenz.TypAuswahl.Aufgaben;
            }

            else if (rbTermine.Checked)
            {
                Ctrl.Dm.DmObjekt.DtEvidenz.TeAuswahl = DataDetailEvidenz.TypAuswahl.Termine;
                InvalidateOptionsMenu();
                return (int)DataDetailEvidenz.TypAuswahl.Termine;
            }

            else if (rbErledigt.Checked)
            {
                Ctrl.Dm.DmObjekt.DtEvidenz.TeAuswahl = DataDetailEvidenz.TypAuswahl.Erledigt;
                InvalidateOptionsMenu();
                return (int)DataDetailEvidenz.TypAuswahl.Erledigt;
            }
            return -1;
        }

        private void RbClick(object sender, EventArgs e)
        {
            int auswahl = PrepareTerminSelection();
            // A result of -1 is stored as well, and on the next OnCreate it matches no button.
            ViewHelpers.PutIntPreference("Auswahl_Terminart", auswahl);
        }
    }
}
