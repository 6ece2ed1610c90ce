/*
 * Holds the application-wide ids and enums: int constants for actions, views, service commands,
 * change notifications, tabs and activity results; two label tables; many enums whose extra names
 * are aliases of existing values; and one extension method that maps an ErledigungsStatus to a
 * numeric processing status. Most ids are chained as the previous constant plus one from a block
 * start, so each block's range follows from its first value and its length. The int ids are const,
 * so their values are compiled into every caller.
 */
namespace LorleVel
{
	// Statische Klasse mit Definitionen für die ganze Anwendung
	public static partial class UnitTypeDefs
	{
		/// <summary>
		/// Action ids 1 to 4. Each later id is the previous one plus one, so inserting a line here
		/// renumbers every constant after it in the chain.
		/// </summary>
		public const int AID_NOTIFYARBEITSLISTECHANGED = 1;
		public const int AID_RELOAD_ARBEITSLISTE = AID_NOTIFYARBEITSLISTECHANGED + 1;
		public const int AID_SHOWMESSAGE = AID_RELOAD_ARBEITSLISTE + 1;
		public const int AID_STATUSMESSAGE = AID_SHOWMESSAGE + 1;

		/// <summary>
		/// Views from 10. The chain runs to VIEW_LISTENAUSWAHL_ERLEDIGT = 22, leaving 23 to 29 free
		/// before the next block at 30.
		/// </summary>
		public const int VIEW_MAIN = 10;
		public const int VIEW_LISTTYPAUSWAHL = VIEW_MAIN + 1;
		public const int VIEW_LISTENAUSWAHL_ROUTE = VIEW_LISTTYPAUSWAHL + 1;
		public const int VIEW_LISTENAUSWAHL_TERMIN = VIEW_LISTENAUSWAHL_ROUTE + 1;
		public const int VIEW_LISTENAUSWAHL_OBJEKT = VIEW_LISTENAUSWAHL_TERMIN + 1;
		public const int VIEW_LISTENAUSWAHL_KEHRBUCH = VIEW_LISTENAUSWAHL_OBJEKT + 1;
		public const int VIEW_LISTENAUSWAHL_OBJEKTPOOL = VIEW_LISTENAUSWAHL_KEHRBUCH + 1;
		public const int VIEW_OPTIONEN = VIEW_LISTENAUSWAHL_OBJEKTPOOL + 1;
		public const int VIEW_SETTINGS = VIEW_OPTIONEN + 1;
		public const int VIEW_LISTENAUSWAHL_STRASSE = VIEW_SETTINGS + 1;
		public const int VIEW_AUSWAHL_ROUTE = VIEW_LISTENAUSWAHL_STRASSE + 1;
		public const int VIEW_CHIMSERVICE = VIEW_AUSWAHL_ROUTE + 1;
		public const int VIEW_LISTENAUSWAHL_ERLEDIGT = VIEW_CHIMSERVICE + 1;

		/// <summary>
		/// Views 30 to 33.
		/// </summary>
		public const int VIEW_ARBEITSLISTE = 30;
		public const int VIEW_SUCHE = VIEW_ARBEITSLISTE + 1;
		public const int VIEW_SMS = VIEW_SUCHE + 1;
		public const int VIEW_STATISTIK = VIEW_SMS + 1;

		/// <summary>
		/// Object views start at 50. This chain of 32 ids ends with VIEW_NEUER_FANG = 81, below the
		/// edit views at 101.
		/// </summary>
		public const int VIEW_OBJEKT = 50;
		public const int VIEW_FANG = VIEW_OBJEKT + 1;
		public const int VIEW_FEUER = VIEW_FANG + 1;
		public const int VIEW_PARTEI = VIEW_FEUER + 1;
		public const int VIEW_TERMIN = VIEW_PARTEI + 1;
		public const int VIEW_INFO = VIEW_TERMIN + 1;
		public const int VIEW_UNTERSCHRIFT = VIEW_INFO + 1;
		public const int VIEW_MANGEL = VIEW_UNTERSCHRIFT + 1;
		public const int VIEW_NEUEMANGEL = VIEW_MANGEL + 1;
		public const int VIEW_UEBERPRUEFUNG = VIEW_NEUEMANGEL + 1;
		public const int VIEW_BANKEINZUG = VIEW_UEBERPRUEFUNG + 1;
		public const int VIEW_OBJEKTCLOSE = VIEW_BANKEINZUG + 1;
		public const int VIEW_KEHRUNG = VIEW_OBJEKTCLOSE + 1;
		public const int VIEW_AUFGABEN = VIEW_KEHRUNG + 1;
		public const int VIEW_ERLEDIGT = VIEW_AUFGABEN + 1;
		public const int VIEW_ABSCHLUSS = VIEW_ERLEDIGT + 1;
		public const int VIEW_MANGELUEBERPR = VIEW_ABSCHLUSS + 1;
		public const int VIEW_UNTERSCHRIFTUEBERPR = VIEW_MANGELUEBERPR + 1;
		public const int VIEW_SONDERARBEITEN = VIEW_UNTERSCHRIFTUEBERPR + 1;
		public const int VIEW_MESSUNG = VIEW_SONDERARBEITEN + 1;
		public const int VIEW_MESSWERTE = VIEW_MESSUNG + 1;
		public const int VIEW_FOTOS = VIEW_MESSWERTE + 1;
		public const int VIEW_BEFUND = VIEW_FOTOS + 1;
		public const int VIEW_BEFUNDDETAIL = VIEW_BEFUND + 1;
		public const int VIEW_OBJEKTDETAILS = VIEW_BEFUNDDETAIL + 1;
		public const int VIEW_PREISE = VIEW_OBJEKTDETAILS + 1;
		public const int VIEW_KASSANDRO = VIEW_PREISE + 1;
		public const int VIEW_EMPTY = VIEW_KASSANDRO + 1;
		public const int VIEW_NEUES_FEUER = VIEW_EMPTY + 1;
		public const int VIEW_FRMLAUNCHER = VIEW_NEUES_FEUER + 1;
		public const int VIEW_NOTIZ = VIEW_FRMLAUNCHER + 1;
		public const int VIEW_NEUER_FANG = VIEW_NOTIZ + 1;

		/// <summary>
		/// Edit views 101 to 114, ending with VIEW_EDITNOTIZ.
		/// </summary>
		public const int VIEW_EDITTERMIN = 101;
		public const int VIEW_EDITMANGEL = VIEW_EDITTERMIN + 1;
		public const int VIEW_EDITWUNSCHZEIT = VIEW_EDITMANGEL + 1;
		public const int VIEW_EDITTELEFON = VIEW_EDITWUNSCHZEIT + 1;
		public const int VIEW_EDITFEUER = VIEW_EDITTELEFON + 1;
		public const int VIEW_EDITFANG = VIEW_EDITFEUER + 1;
		public const int VIEW_EDITINFO = VIEW_EDITFANG + 1;
		public const int VIEW_EDITLEISTUNG = VIEW_EDITINFO + 1;
		public const int VIEW_EDITPARTEI = VIEW_EDITLEISTUNG + 1;
		public const int VIEW_EDITPERSON = VIEW_EDITPARTEI + 1;
		public const int VIEW_EDITPREIS = VIEW_EDITPERSON + 1;
		public const int VIEW_GOOGLEMAPS = VIEW_EDITPREIS + 1;
		public const int VIEW_SKETCHCHIM = VIEW_GOOGLEMAPS + 1;
		public const int VIEW_EDITNOTIZ = VIEW_SKETCHCHIM + 1;

		/// <summary>
		/// Catalogue block from 150, mixing view and action ids in one chain; AID_ONPAUSE lands on
		/// 157.
		/// </summary>
		public const int VIEW_MANGELKATALOG = 150;
		public const int VIEW_MANGELDETAIL = VIEW_MANGELKATALOG + 1;
		public const int VIEW_TARIFKATALOG = VIEW_MANGELDETAIL + 1;
		public const int VIEW_STOREPOOL = VIEW_TARIFKATALOG + 1;
		public const int VIEW_OBJEKTSUCHE = VIEW_STOREPOOL + 1;
		public const int VIEW_TELEFON = VIEW_OBJEKTSUCHE + 1;
		public const int VIEW_UNTERSCHRIFTNOTIZ = VIEW_TELEFON + 1;
		public const int AID_ONPAUSE = VIEW_UNTERSCHRIFTNOTIZ + 1;
		/// <summary>
		/// Adds 2 instead of 1, so 158 is unused and VIEW_SQL is 159. The rest of the chain counts
		/// on from 159 up to VIEW_BACKUPGENERATOR = 172.
		/// </summary>
		public const int VIEW_SQL = AID_ONPAUSE + 2;
		public const int VIEW_SHOWDEVICEID = VIEW_SQL + 1;
		public const int VIEW_SHOWANWENDER = VIEW_SHOWDEVICEID + 1;
		public const int VIEW_ANWENDERSELECTED = VIEW_SHOWANWENDER + 1;
		public const int AID_GOTOLEISTUNG = VIEW_ANWENDERSELECTED + 1;
		public const int VIEW_BEFUNDAUSWAHL = AID_GOTOLEISTUNG + 1;
		public const int VIEW_PDFMASTERAUSWAHL = VIEW_BEFUNDAUSWAHL + 1;
		public const int VIEW_FOTODETAILS = VIEW_PDFMASTERAUSWAHL + 1;
		public const int AID_PARTEIENZUOBJEKT = VIEW_FOTODETAILS + 1;
		public const int AID_ARBEITSLISTENEXT = AID_PARTEIENZUOBJEKT + 1;
		public const int AID_OBJEKTZUPOOL = AID_ARBEITSLISTENEXT + 1;
		public const int AID_OBJEKTAUSPOOL = AID_OBJEKTZUPOOL + 1;
		public const int AID_OBJEKTAUSLISTEENTFERNEN = AID_OBJEKTAUSPOOL + 1;
		public const int VIEW_BACKUPGENERATOR = AID_OBJEKTAUSLISTEENTFERNEN + 1;

		/// <summary>
		/// Block from 200 up to AID_CLEAR_POOL = 218.
		/// </summary>
		public const int VIEW_NACHKEHRTERMIN = 200;
		public const int AID_POSTUNTERSCHRIFT = VIEW_NACHKEHRTERMIN + 1;
		public const int AID_STOREOBJEKTPOOL = AID_POSTUNTERSCHRIFT + 1;
		public const int AID_INSERTNEWTERMIN = AID_STOREOBJEKTPOOL + 1;
		public const int AID_TERMINDLG = AID_INSERTNEWTERMIN + 1;
		public const int AID_MASTERVIEW_CHANGED = AID_TERMINDLG + 1;
		public const int AID_DETAILVIEW_CHANGED = AID_MASTERVIEW_CHANGED + 1;
		public const int AID_FOCUSCHANGED = AID_DETAILVIEW_CHANGED + 1;
		public const int AID_REBUILD_LOG = AID_FOCUSCHANGED + 1;
		public const int AID_INVOKESMS = AID_REBUILD_LOG + 1;
		public const int AID_INVOKETELEFON = AID_INVOKESMS + 1;
		public const int AID_MOVE_ALLEFT = AID_INVOKETELEFON + 1;
		public const int AID_MOVE_ALRIGHT = AID_MOVE_ALLEFT + 1;
		public const int AID_STATISTIK = AID_MOVE_ALRIGHT + 1;
		public const int AID_SWITCHTERMINTYP = AID_STATISTIK + 1;
		public const int AID_SETFORMULARTERMIN = AID_SWITCHTERMINTYP + 1;
		public const int AID_FINISHFORMULAR = AID_SETFORMULARTERMIN + 1;
		public const int AID_LOAD_CURRENT_RECORD = AID_FINISHFORMULAR + 1;
		public const int AID_CLEAR_POOL = AID_LOAD_CURRENT_RECORD + 1;
		

		/// <summary>
		/// Service command ids 300 up to SRV_INSTALL_PDF = 321.
		/// </summary>
		public const int SRV_STARTINSTALLUPDATES = 300;
		public const int SRV_TAGLADEN_DLG = SRV_STARTINSTALLUPDATES + 1;
		public const int SRV_TAGLADEN_OK = SRV_TAGLADEN_DLG + 1;
		public const int SRV_MENUITEMCLICK = SRV_TAGLADEN_OK + 1;
		public const int SRV_NEUESJAHR_DLG = SRV_MENUITEMCLICK + 1;
		public const int SRV_NEUESJAHR_OK = SRV_NEUESJAHR_DLG + 1;
		public const int SRV_NEUESDEVICE_DLG = SRV_NEUESJAHR_OK + 1;
		public const int SRV_CHANGEDEVICENAME_DLG = SRV_NEUESDEVICE_DLG + 1;
		public const int SRV_DEVICEDELETE_DLG = SRV_CHANGEDEVICENAME_DLG + 1;
		public const int SRV_NEUESJAHR_RESULT = SRV_DEVICEDELETE_DLG + 1;
		public const int SRV_CLOSE = SRV_NEUESJAHR_RESULT + 1;
		public const int SRV_RESENDCHANGES = SRV_CLOSE + 1;
		public const int SRV_SYNC = SRV_RESENDCHANGES + 1;
		public const int SRV_RESET = SRV_SYNC + 1;
		public const int SRV_SYNC_MANUELL = SRV_RESET + 1;
		public const int SRV_CANCEL = SRV_SYNC_MANUELL + 1;
		public const int SRV_SQLCOMMAND = SRV_CANCEL + 1;
		public const int SRV_CANCELSYNC = SRV_SQLCOMMAND + 1;
		public const int SRV_REQUESTDB = SRV_CANCELSYNC + 1;
		public const int SRV_SWITCHDEMO = SRV_REQUESTDB + 1;
		public const int SRV_SETTINGS_CHANGED = SRV_SWITCHDEMO + 1;
		public const int SRV_INSTALL_PDF = SRV_SETTINGS_CHANGED + 1;

		/// <summary>
		/// Fixed values in three small groups: 350 and 351, 360 to 362, and 365 on its own.
		/// </summary>
		public const int SRV_BIND = 350;
		public const int SRV_UNBIND = SRV_BIND + 1;
		public const int SRV_MESSAGETOSYNC = 360;
		public const int SRV_NOTIFY = SRV_MESSAGETOSYNC + 1;
		public const int SRV_NOTIFYDBCHANGEREQUEST = SRV_NOTIFY + 1;
		public const int CTRL_MESSAGE_TO_SYNC = 365;

		/// <summary>
		/// Start ids 401 to 410, ten in one chain.
		/// </summary>
		public const int START_MRU4U = 401;
		public const int START_TESTO = START_MRU4U+1;
		public const int START_AFRISO = START_TESTO+ 1;
		public const int START_WOEHLER = START_AFRISO + 1;
		public const int START_FOTO = START_WOEHLER + 1;
		public const int SEARCH_IMAGE = START_FOTO + 1;
		public const int START_WOEHLER450 = SEARCH_IMAGE + 1;
	    public const int START_ECOM = START_WOEHLER450 + 1;
	    public const int START_TIMECHIM_BROADCAST = START_ECOM + 1;
        public const int START_APPCHIM_BROADCAST = START_TIMECHIM_BROADCAST + 1;

		/// <summary>
		/// Data-change ids from 501. The chain also holds one message id and two notify ids at 513
		/// to 515, and it ends at DCID_CLEARPREISE = 527.
		/// </summary>
		public const int DCID_LISTENAUSWAHL = 501;
		public const int DCID_FINISHOBJEKT = DCID_LISTENAUSWAHL + 1;
		public const int DCID_MANGELCHANGED = DCID_FINISHOBJEKT + 1;
		public const int	DCID_NOTIZCHANGED = DCID_MANGELCHANGED + 1;
		public const int DCID_FANGCHANGED = DCID_NOTIZCHANGED + 1;
		public const int DCID_PARTEICHANGED = DCID_FANGCHANGED + 1;
		public const int DCID_LEISTUNGCHANGED = DCID_PARTEICHANGED + 1;
		public const int DCID_FEUERCHANGED = DCID_LEISTUNGCHANGED + 1;
		public const int DCID_EVIDENZCHANGED = DCID_FEUERCHANGED + 1;
		public const int DCID_INFOCHANGED = DCID_EVIDENZCHANGED + 1;
		public const int DCID_PERSONCHANGED = DCID_INFOCHANGED + 1;
		public const int DCID_TARIFCHANGED = DCID_PERSONCHANGED + 1;
		public const int MSG_STARTCHIMSERVICE = DCID_TARIFCHANGED + 1;
		public const int CTR_NOTIFY_KEHRMODUS = MSG_STARTCHIMSERVICE + 1;
		public const int CTR_NOTIFYTELEFONLIST = CTR_NOTIFY_KEHRMODUS + 1;
		public const int DCID_TERMINAUSWAHL_CHANGED = CTR_NOTIFYTELEFONLIST + 1;
		public const int DCID_KUNDEPERSON = DCID_TERMINAUSWAHL_CHANGED + 1;
		public const int DCID_KUNDENEUEPERSON = DCID_KUNDEPERSON + 1;
		public const int DCID_LASTSCHRIFT_DELETED = DCID_KUNDENEUEPERSON + 1;
		public const int DCID_BEFUNDCHANGED = DCID_LASTSCHRIFT_DELETED + 1;
		public const int DCID_REQUESTBEFUND = DCID_BEFUNDCHANGED + 1;
		public const int DCID_OPENBEFUND = DCID_REQUESTBEFUND + 1;
		public const int DCID_GETSERVICECONTROLLER = DCID_OPENBEFUND + 1;
		public const int DCID_SMSCHANGED = DCID_GETSERVICECONTROLLER + 1;
		public const int DCID_TELCHANGED = DCID_SMSCHANGED + 1;
		public const int DCID_PREISCHANGED = DCID_TELCHANGED + 1;
		public const int DCID_CLEARPREISE = DCID_PREISCHANGED + 1;
		
		/// <summary>
		/// 702 and 703 sit directly below ACTFORRESULT_BLUETOOTH = 704, so 702 to 717 form one
		/// gap-free run across several blocks.
		/// </summary>
		public const int AID_MESSUNG = 702;
		public const int AID_FEUERUNGSANLAGEDETAILS = AID_MESSUNG + 1;

		/// <summary>
		/// Zero-based tab positions 0 to 5, with SAVE_CHANGES = 6 as the value just after the last
		/// tab.
		/// </summary>
		public const int TAB_ALLGEMEIN = 0;
		public const int TAB_KESSEL = TAB_ALLGEMEIN + 1;
		public const int TAB_BRENNER = TAB_KESSEL + 1;
		public const int TAB_SONSTIGES = TAB_BRENNER + 1;
		public const int TAB_KONTAKTE = TAB_SONSTIGES + 1;
		public const int TAB_MESSUNGEN = TAB_KONTAKTE + 1;
		public const int SAVE_CHANGES = TAB_MESSUNGEN + 1;

		/// <summary>
		/// A second tab set that also starts at 0: four tabs 0 to 3, then TAB_SAVE_MESSUNG = 4. Its
		/// values repeat those of the first set, so the set is known from context, not from the
		/// value.
		/// </summary>
		public const int TAB_PRUEFUNG_MESSUNG = 0;
		public const int TAB_EMISSION_MESSUNG = TAB_PRUEFUNG_MESSUNG + 1;
		public const int TAB_BERECHNET_MESSUNG = TAB_EMISSION_MESSUNG + 1;
		public const int TAB_VISUELL_MESSUNG = TAB_BERECHNET_MESSUNG + 1;
		public const int TAB_SAVE_MESSUNG = TAB_VISUELL_MESSUNG + 1;

		/// <summary>
		/// Activity-result codes from 704. VIEW_PDFVORSCHAU = 708 sits inside this chain, which
		/// continues to ACTFORRESULT_ECOM = 715.
		/// </summary>
		public const int ACTFORRESULT_BLUETOOTH = 704;
		public const int ACTFORRESULT_PDFPARAM = ACTFORRESULT_BLUETOOTH + 1;
		public const int ACTFORRESULT_UNTERSCHRIFT = ACTFORRESULT_PDFPARAM + 1;
		public const int ACTFORRESULT_MRUAPP = ACTFORRESULT_UNTERSCHRIFT + 1;
		public const int VIEW_PDFVORSCHAU						= ACTFORRESULT_MRUAPP + 1;
		
		public const int ACTFORRESULT_FOTO = VIEW_PDFVORSCHAU + 1;
		public const int AID_PIPEMESSAGE = ACTFORRESULT_FOTO + 1;
		public const int AID_SELECTFIELD_FRM_CONFIG = AID_PIPEMESSAGE + 1;
		public const int AID_REFRESHFIELDS_FRM_CONFIG = AID_SELECTFIELD_FRM_CONFIG + 1;
		public const int AID_REFRESHLISTS = AID_REFRESHFIELDS_FRM_CONFIG + 1;
		public const int AID_SELECTFIELD_CONFIG_FRM = AID_REFRESHLISTS + 1;
		public const int ACTFORRESULT_ECOM = AID_SELECTFIELD_CONFIG_FRM + 1;
	    /// <summary>
	    /// Eleven long list-type labels. readonly fixes only the array reference, so any caller can
	    /// overwrite an element.
	    /// </summary>
	    public static readonly string[] LI_TYPEN = {
	        "Kehren mit Nachkehrungen",
	        "Kehren OHNE Nachkehrungen",
	        "Diverse Aufgaben (Me,Übpr,Fb, etc.)",
	        "Überprüfungen",
	        "Messungen",
	        "Feuerbeschau",
	        "Sonderarbeiten",
	        "Aufträge",
	        "Sonstige Termine",
	        "Ausgewählte Tarifkategorie",
	        "Alle Termine außer Messung"
	    };

        /// <summary>
        /// Eleven short labels in the same order as LI_TYPEN. Index 0 is "Kehren mit Nachkehrungen"
        /// there and "NK" here, and index 4 is "Messungen" in both.
        /// </summary>
        public static readonly string[] LI_TYPEN_SHORT = {
	        "NK",
            "Monatskehrungen",
	        "Aufgaben",
	        "Überprüfungen",
	        "Messungen",
	        "Feuerbeschau",
	        "Sonderarbeiten",
	        "Aufträge",
	        "Termine",
            "Tarifkategorie",
            "Keine Messung"
	    };

        /// <summary>
        /// Dialog results 0 to 4. DialogResultOK is an alias of Ok, and because it has an explicit
        /// value, Cancel still follows as 1.
        /// </summary>
        public enum DlgResult
        {
            Ok,
            DialogResultOK = Ok, // Name, unter dem MHWinExtensions das Ok führt
            Cancel,
            Yes,
            No,
            None
        };

        /// <summary>
        /// Only four distinct values: Error 0, Warning 1, Info 2, Question 3. Every later name is
        /// an alias, so MeldungModal equals Error and cannot be told apart from it by comparison or
        /// switch. ToString on such a value may yield any of the names that share it.
        /// </summary>
        public enum MessageTyp
        {
            Error,
            Warning,
            Info,
            Question,
            // eine Fehlermeldung, die eine Auswahl abweist (Kataloge der Listen: nichts ausgewählt)
            Stop = Error,
            // Namen, unter denen die Aufrufer die Arten führen
            Warnung = Warning, Medium = Warning, Exclamation = Warning,
            MESSAGE_ERROR = Error,
            // eine Hinweismeldung (ein Befund wurde angefordert)
            Information = Info,
            // eine Meldung mit Titel, die der Benutzer bestätigt (Skripte der Befunde)
            Dialog = Info,
            // eine Fehlermeldung, die der Benutzer bestätigt (ActTermineingabe)
            MeldungModal = Error,
            // Hinweise an den Benutzer (FrmLauncher: Abbruch, ActAuswahlPdfParam: Auswahl prüfen)
            Attention = Warning, info = Info
        }

        /// <summary>
        /// Five distinct values, PDF 0 to Word 4. Pdf, Frm and singleForm are aliases, and
        /// singleForm is 1 like FRM.
        /// </summary>
        public enum Doctype
        {
            PDF,
            FRM,
            EXTRA,
            SC,
            Word, // Word-Vorlage, die das PDF-Modul befüllt (FormularSelector)
            // Namen, unter denen die Vorlagenverwaltung die Arten führt
            Pdf = PDF, Frm = FRM,
            // das einzelne Formular (.frm), das FrmActivityBase öffnet
            singleForm = FRM

        };

        /// <summary>
        /// Kehren 0 to Notiz 9 are the base values, and the alias lines reuse them; for example,
        /// DBART_AUFTRAG resolves through KundendatenEditierenUnerledigt to Notiz = 9. Neu = Notiz
        /// + 1 = 10, and PreiseLaden to Mängeländerung follow implicitly as 11 to 15, so a base
        /// value added after Notiz would shift them all.
        /// </summary>
        public enum Bearbeitungsart
        {
            Kehren,
            Ueberpruefen,
            Messen,
            Mangel,
            Sepa,
            Fotos,
            Befund,
            Evidenz,
            Formular,
            Notiz,
            // Namen, unter denen der Controller die Bearbeitung führt (Ansicht, in der sie abgeschlossen wird)
            KehrungAufDemBuero = Kehren, UeberpruefungAufDemBuero = Ueberpruefen, MessungAufDemBuero = Messen,
            KaminueberpruefungAufDemBuero = Mangel, AuftragFotos = Sepa, Messung2Buero = Evidenz, Ueberpruefung2Buero = Formular,
            CHM_ZUBUCHUNG = Notiz,
            KundendatenEditierenUnerledigt = Notiz, DBART_AUFTRAG = KundendatenEditierenUnerledigt, Gasinspektion = Fotos, MGruppen = Befund,
            // Arten, nach denen die Ansichten (Unterschrift, Notizen) fragen: eigene Werte
            Neu = Notiz + 1, PreiseLaden, Erledigen, Bestellung, PdfNachbearbeiten, Mängeländerung
        }

        /// <summary>
        /// Positions 0 to 6. These ordinals do not match ErledigungsStatus, which has
        /// ArbeitDurchgefuehrt at 1, so Kehrversuch is 1 here but 2 there, and a plain cast between
        /// the two enums changes meaning.
        /// </summary>
        public enum UnterschriftAdapterIndices
        {
            Unterschrift,
            Kehrversuch,
            KehrversuchMitNachtermin,
            Nachkehrtermin,
            Abschliessen,
            Verweigerung,
            UnterschriftPDF
        }

        /// <summary>
        /// Eight base values, Unterschrift 0 to Unbekannt 7. All later names are aliases of them;
        /// for example, Vollstaendig = Nachkehrtermin = 4 and noch_nicht_bearbeitet = Unbekannt =
        /// 7.
        /// </summary>
        public enum ErledigungsStatus
        {
            Unterschrift,
            ArbeitDurchgefuehrt,
            Kehrversuch,
            KehrversuchMitNachtermin,
            Nachkehrtermin,
            Abschliessen,
            Verweigerung,
            Unbekannt,
            // Namen, unter denen Controller und Datenmodule die Stufen führen
            ErledigtMitAnwesendem = Unterschrift, Erledigt = Unterschrift, ErledigtAberKeinerDa = Kehrversuch,
            NachkehrPlanen = KehrversuchMitNachtermin, KehrversuchUndNaechstenTerminVereinbart = KehrversuchMitNachtermin,
            KehrversuchNachtermin = KehrversuchMitNachtermin, NachkehrEintragen = Nachkehrtermin, NaechsterTerminVereinbart = Nachkehrtermin,
            Vollstaendig = Nachkehrtermin, Unerledigt = Abschliessen, KehrversuchUndKundeNichtErreicht = Abschliessen,
            WegenKehrverweigerung = Verweigerung, KunsdeHatKehrungVerweigert = Verweigerung, Undetected = Unbekannt,
            // Namen, unter denen die Unterschrift (FragmentUnterschrift) die Stufen führt
            vollständig_erledigt = Unterschrift, teilweise_erledigt = ArbeitDurchgefuehrt, noch_nicht_bearbeitet = Unbekannt,
            Nachtermin = KehrversuchMitNachtermin, NachMängeländerung = Nachkehrtermin
        }

        /// <summary>
        /// Eleven base values, Termin 0 to Erledigt 10, and the aliases only add names. MGruppen
        /// here is Objektpool = 5, while Bearbeitungsart.MGruppen is Befund = 6.
        /// </summary>
        public enum ListenTyp
        {
            Termin,
            Tagesarbeit,
            ObjektNr,
            Kehrbuch,
            Route,
            Objektpool,
            Strasse,
            Objektauswahl,
            Suche,
            Reste,
            Erledigt,
            // Namen, unter denen die Datenmodule die Listen führen
            Zeit = Termin, Rueckstaende = Termin, Resttag = Tagesarbeit, Ausserhalb = Tagesarbeit, Objekte = ObjektNr,
            FacilityPool = Objektpool, PoolObjekte = Objektpool, MGruppen = Objektpool, LT_Pool = Objektpool, Nullverbrauch = Suche,
            Auswahl = Objektauswahl, Kante = Objektauswahl, Suchen = Suche, ResteWY = Reste, Rueckstandsliste = Reste,
            AktivWY = Erledigt, Erledigte = Erledigt,
            AuswahlRoute = Route, AuswahlStrasse = Strasse,
            // der Pool in der Parameterauswahl (AdapterAuswahlParameter)
            Pool = Objektpool
        }

        /// <summary>
        /// Three values, 0 to 2, plus aliases. Undetected here equals NichtBearbeitet = 0, the
        /// default of an unset field, whereas ErledigungsStatus.Undetected is 7.
        /// </summary>
        public enum ObjektStatus
        {
            NichtBearbeitet,
            TerminErledigt,
            TerminNichtErledigt,
            // Namen, unter denen das Objektmodul den Stand führt
            Undetected = NichtBearbeitet, KehrungErlolgt = TerminErledigt, KehrungNachkehrung = TerminNichtErledigt
        }

        /// <summary>
        /// None is 0, so an unset value means no move.
        /// </summary>
        public enum LoadNextObjektStatus
        {
            None,
            GotoNext,
            GotoPrev
        }

        /// <summary>
        /// An extension method on ErledigungsStatus, allowed because the enclosing class is static;
        /// it maps a status to a BEARBSTATUS code. The int constants convert to short implicitly
        /// because they are constants within short's range.
        /// </summary>
        public static short ToStatusId(this ErledigungsStatus erlStatus)
        {
            switch (erlStatus)
            {
                // Completed work, values 0 and 1, gives BEARBSTATUS_OK = 101.
                case ErledigungsStatus.Unterschrift:
                case ErledigungsStatus.ArbeitDurchgefuehrt:
                    return BEARBSTATUS_OK;

                // Values 2 to 4 give BEARBSTATUS_NZ = 103, and aliases such as Vollstaendig (4)
                // land here too.
                case ErledigungsStatus.Kehrversuch:
                case ErledigungsStatus.KehrversuchMitNachtermin:
                case ErledigungsStatus.Nachkehrtermin:
                    return BEARBSTATUS_NZ;

                // Abschliessen (5) gives 100, the same code as the default branch.
                case ErledigungsStatus.Abschliessen:
                    return BEARBSTATUS_KK;

                case ErledigungsStatus.Verweigerung:
                    return BEARBSTATUS_KV;
                // Unbekannt (7) and any out-of-range cast, such as (ErledigungsStatus)42, end here
                // and return BEARBSTATUS_KK = 100.
                default:
                    return BEARBSTATUS_KK;
            }
        }

		/// <summary>
		/// Three distinct values, 0 to 2. Each later name is an alias of 0 or 1, and none is an
		/// alias of 2.
		/// </summary>
		public enum MessungsParser
		{
			Default,
			QRCode,
			TestoFormat,
			// Namen, unter denen die Messgeräte-Leser die Formate führen (ein QR-Code bringt die Messwerte als Textzeilen)
			Text = QRCode,
			// Namen der Messgeräte-Helfer: QR-Codes von Wöhler und Testo (ZIV) als Textzeilen, die Antworten der Apps und der HTTP-Schnittstellen als ZIV-XML
			WoehlerQrCode = QRCode, TESTOZIV = QRCode, qCAL = Default, WoehlerTestTac2008S = Default
		};

		/// <summary>
		/// Options 0 to 4, taken by IWinPlattformAdapter.CheckRunningProcess; StartIfNotRunning is
		/// the zero default.
		/// </summary>
		public enum StartingOption
		{
		  StartIfNotRunning,
		  ShowRunningProcess,
		  StartOrShowProcess,
		  KillProcess,
		  DoNothing
		}

		/// <summary>
		/// Form ids 900 up to FRM_PERSON = 913.
		/// </summary>
		public const int EMPTY_FRM = 900;
		public const int SHOW_FRM = EMPTY_FRM + 1;
		public const int SHOW_FRMLISTADD = SHOW_FRM + 1;
		public const int FRMADDMANGEL = SHOW_FRMLISTADD + 1;
		public const int FRMEDITMANGEL = FRMADDMANGEL + 1;
		public const int FRMDELETEMANGEL = FRMEDITMANGEL + 1;
		public const int FRMSEARCHIMAGE = FRMDELETEMANGEL + 1;
		public const int IMPORT_MESSGERAETEDATA = FRMSEARCHIMAGE + 1;
		public const int FRMMESSUNG = IMPORT_MESSGERAETEDATA + 1;
		public const int FRM_ADRESSBUCH = FRMMESSUNG + 1;
		public const int FRM_PARTEI = FRM_ADRESSBUCH + 1;
		public const int FRM_COMBOSUCHE = FRM_PARTEI + 1;
		public const int FRM_KESA = FRM_COMBOSUCHE + 1;
		public const int FRM_PERSON = FRM_KESA + 1;

		public const string KO_BUCKETNAME = "Appchim";

		/// <summary>
		/// Processing status codes 100 to 103, the results of ToStatusId. KK = 100 is also its
		/// fallback.
		/// </summary>
		public const int BEARBSTATUS_KK = 100;
		public const int BEARBSTATUS_OK = 101;
		public const int BEARBSTATUS_KV = 102;
		public const int BEARBSTATUS_NZ = 103;     // NACH KEHRUNG

		/// <summary>
		/// The hard-coded 716 and 717 continue the run that ends at ACTFORRESULT_ECOM = 715.
		/// </summary>
		public const int ACTFORRESULT_SKETCHCHIM = 716;
		public const int ACTFORRESULT_TIMECHIM = 717;
        
        /// <summary>
        /// Two fixed action ids, 800 and 801.
        /// </summary>
        public const int AID_FRMDETAILS							= 800;
		public const int AID_BARCODESCANNER						= 801;

        /// <summary>
        /// A pair of codes, 1000 for stop and 1001 for start.
        /// </summary>
        public const int APPCHIMTIMECHIMCODE_STOP = 1000;

        public const int APPCHIMTIMECHIMCODE_START = 1001;

        public const string APPCHIMTIMECHIMCODE_KEHRUNG = "5f33c744-92b6-4779-bc39-790fdd6f1893";

        public const string APPCHIMTIMECHIMCODE_PAUSE = "54b5136e-5913-4bc7-a5f5-cd925d473b1c";

        public const string APPCHIMTIMECHIMCODE_ANFAHRT = "ab552de2-e5cf-4b6b-bbfc-884b63082904";

        public const string APPCHIMTIMECHIMCODE_UEBERPRUEFUNG = "7303e703-0dd5-4009-9e15-61b78b6af845";

        public const string APPCHIMTIMECHIMCODE_ARBEITSZEIT = "cf821ffc-fd5c-46b9-85b2-2f35655c8a52";

        public const string APPCHIMTIMECHIMCODE_FREIZEIT = "59f8fa95-c41b-41d7-b574-3bc007a60973";

        public const string APPCHIMTIMECHIMCODE_REQUESTACTIVITYTYPES = "737be6fa-b10a-4ea1-838a-68fe444e2933";
        public const string APPCHIMTIMECHIMCODE_LOGGEDOUT = "deb028c8-e1d7-4424-a52c-78cf3f82b0f7";

        public const string TIMECHIM_ACTIVITY = "beldadex.TimeChim.TimeChim.MainActivity";
        public const string TIMECHIM_BROADCAST = "beldadex.TimeChim.TimeChim.Broadcast";

        public const string APPCHIM_BROADCAST = "beldadex.AppChim.AppChim.Broadcast";

        public const string SKETCHCHIM_ACTIVITY = "beldadex.SketchChim.SketchChim.Droid.MainActivity";
        /// <summary>
        /// Unlike the surrounding constants, these are mutable static fields: any code may reassign
        /// them at run time, and each use reads the current value.
        /// </summary>
        public static string URL_TIMECHIM = "beldadex.TimeChim";
        public static string URL_SKETCHCHIM = "beldadex.SketchChim";

    }
}
