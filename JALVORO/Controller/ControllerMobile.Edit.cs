/*
 * Opens the edit view for the detail record selected in a list view. For each supported list,
 * DoEdit hands the selected record to that list's data table as its edit record, then switches the
 * controller to the matching edit view. The record must be set before SwitchView, so the edit view
 * is shown with its record already in place. The result is true only when a view was switched to,
 * or when the info view is delegated to DoAdd.
 */
using QuaneNo.Records;
using QuaneNo.Records.Anlage.EntityEnhanced;
using static LorleVel.UnitTypeDefs;

namespace JALVORO.Controller
{
    public partial class ControllerMobile
    {
        /// <summary>
        /// Den in der View ausgewählten Detailsatz bearbeiten: wie DoAdd, aber mit dem ausgewählten Satz
        /// und der Bearbeitungsansicht des Satzes
        /// </summary>
        public bool DoEdit(int viewId, int subTypId = 0)
        {
            // The info view is handled before the selection check, so it works even when nothing
            // is selected.
            if (viewId == VIEW_INFO)
                return DoAdd(viewId, subTypId);
            // Without a selected record there is nothing to edit, and no view is switched.
            if (this.SelectedDetailRecord == null)
                return false;

            switch (viewId)
            {
                case VIEW_KEHRUNG:
                    // Each case casts with "as", so a selected record of another type hands null
                    // to SetEditRecord.
                    Dm.DmObjekt.DtLeistung.SetEditRecord(this.SelectedDetailRecord as RecordLeistung);
                    this.SwitchView(VIEW_EDITLEISTUNG);
                    return true;

                case VIEW_BEFUND:
                    this.Dm.DmObjekt.DtBefund.SetEditRecord(this.SelectedDetailRecord as RecordBefund);
                    this.SwitchView(VIEW_BEFUNDAUSWAHL);
                    return true;

                case VIEW_NOTIZ:
                    this.Dm.DmObjekt.DtNotiz.SetEditRecord(this.SelectedDetailRecord as RecordNotiz);
                    this.SwitchView(VIEW_EDITNOTIZ);
                    return true;

                case VIEW_FANG:
                    this.Dm.DmObjekt.DtFaenge.SetEditRecord(this.SelectedDetailRecord as RecordFang);
                    this.SwitchView(VIEW_EDITFANG);
                    return true;

                case VIEW_FEUER:
                    this.Dm.DmObjekt.DtAnlage.SetEditRecord(this.SelectedDetailRecord as RecordKessel);
                    this.SwitchView(VIEW_EDITFEUER);
                    return true;

                case VIEW_PARTEI:
                    this.Dm.DmObjekt.DtPartei.SetEditRecord(this.SelectedDetailRecord as RecordPartei);
                    this.SwitchView(VIEW_EDITPARTEI);
                    return true;

                // Appointments and special work share the same table and the same edit view.
                case VIEW_TERMIN:
                case VIEW_SONDERARBEITEN:
                    this.Dm.DmObjekt.DtEvidenz.SetEditRecord(this.SelectedDetailRecord as IRecTermin);
                    this.SwitchView(VIEW_EDITTERMIN);
                    return true;

                // Defects and inspection both edit through the defect table.
                case VIEW_MANGEL:
                case VIEW_UEBERPRUEFUNG:
                    Dm.DmObjekt.DtMangel.SetEditRecord(this.SelectedDetailRecord as RecordMangel);
                    this.SwitchView(VIEW_EDITMANGEL);
                    return true;

                case VIEW_PREISE:
                    // If DtPreise is null, no edit record is set, but the view still switches and
                    // true is returned.
                    Dm.DmObjekt.DtPreise?.SetEditRecord(this.SelectedDetailRecord as RecordArbeit);
                    this.SwitchView(VIEW_EDITPREIS);
                    return true;
            }

            // Any view id not listed above is not editable here.
            return false;
        }
    }
}
