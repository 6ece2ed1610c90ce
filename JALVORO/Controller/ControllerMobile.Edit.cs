using QuaneNo.Records;
using QuaneNo.Records.Anlage.EntityEnhanced;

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
            if (viewId == 55)
                return DoAdd(viewId, subTypId);
            if (this.SelectedDetailRecord == null)
                return false;

            switch (viewId)
            {
                case 62:
                    Dm.DmObjekt.DtLeistung.SetEditRecord(this.SelectedDetailRecord as RecordLeistung);
                    this.SwitchView(108);
                    return true;

                case 72:
                    this.Dm.DmObjekt.DtBefund.SetEditRecord(this.SelectedDetailRecord as RecordBefund);
                    this.SwitchView(164);
                    return true;

                case 80:
                    this.Dm.DmObjekt.DtNotiz.SetEditRecord(this.SelectedDetailRecord as RecordNotiz);
                    this.SwitchView(114);
                    return true;

                case 51:
                    this.Dm.DmObjekt.DtFaenge.SetEditRecord(this.SelectedDetailRecord as RecordFang);
                    this.SwitchView(106);
                    return true;

                case 52:
                    this.Dm.DmObjekt.DtAnlage.SetEditRecord(this.SelectedDetailRecord as RecordKessel);
                    this.SwitchView(105);
                    return true;

                case 53:
                    this.Dm.DmObjekt.DtPartei.SetEditRecord(this.SelectedDetailRecord as RecordPartei);
                    this.SwitchView(109);
                    return true;

                case 54:
                case 68:
                    this.Dm.DmObjekt.DtEvidenz.SetEditRecord(this.SelectedDetailRecord as IRecTermin);
                    this.SwitchView(101);
                    return true;

                case 57:
                case 59:
                    Dm.DmObjekt.DtMangel.SetEditRecord(this.SelectedDetailRecord as RecordMangel);
                    this.SwitchView(102);
                    return true;

                case 75:
                    Dm.DmObjekt.DtPreise?.SetEditRecord(this.SelectedDetailRecord as RecordArbeit);
                    this.SwitchView(111);
                    return true;
            }

            return false;
        }
    }
}
