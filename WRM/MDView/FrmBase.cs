using LorleVel;

namespace WRM.MDView
{
    /// <summary>
    /// Ids der Ansichten, die die Listen dem Controller melden (GetViewId) und mit denen sie weiterschalten (DoNext, DoEdit)
    /// </summary>
    public enum FrmBase
    {
        // Suche: die gewählten Objekte werden die Arbeitsliste
        FrmBeflistenschnellwahl = UnitTypeDefs.VIEW_SUCHE,
        /// <summary>
        /// These ids refer to UnitTypeDefs view constants, so a value changed there carries over
        /// here without edits.
        /// </summary>
        FrmSms = UnitTypeDefs.VIEW_SMS,
        FrmEvidenz = UnitTypeDefs.VIEW_TERMIN,
        // Mangel zum Objekt: DoEdit öffnet die Bearbeitung des gewählten Mangels
        FrmMangelVorgang = UnitTypeDefs.VIEW_MANGEL,
        FrmMissionTermin = UnitTypeDefs.VIEW_SONDERARBEITEN,
        FrmEigeneBefunde = UnitTypeDefs.VIEW_BEFUND,
        FrmPdfVorschau = UnitTypeDefs.VIEW_BEFUNDDETAIL,
        FrmMaengelauswahlDetail = UnitTypeDefs.VIEW_MANGELDETAIL,
        FrmListeTarife = UnitTypeDefs.VIEW_TARIFKATALOG,
        FrmBefundvorlage = UnitTypeDefs.VIEW_BEFUNDAUSWAHL,
        // Mängelkatalog der Formulare (FrmActMangelauswahl) und der Mangel, den er anlegt (FrmActEditMangel)
        FrmMaengelauswahl = UnitTypeDefs.FRMADDMANGEL,
        FrmEigenerMangel = UnitTypeDefs.FRMEDITMANGEL
    }
}
