/*
 * Gives named, fixed integer values to a long list of identifiers, grouped as the nested class
 * Resource.Id, and turns off warning CS1591 (missing XML comment on a publicly visible member) up
 * to the matching restore directive at the end. Nothing here runs: the members are public const
 * int, so a reference such as Resource.Id.btnSave is replaced by its number wherever that
 * reference is compiled, and there is no state to share and no call order to keep. The numbers
 * rise with the case-sensitive ordinal order of the names, not with the order in which the
 * declarations are written, so neighbours in the source are often far apart in value.
 */
#pragma warning disable 1591

namespace AlvaDor {
	public partial class Resource {
		
		public partial class Id {
			
			/// <summary>
			/// Const members are implicitly static, so this one is read through the type as
			/// Resource.Id.abgasklappe_ok_ja_radiobutton and never through an instance. Its value,
			/// 2131230740, is twenty above ALT (2131230720) because the twenty names that begin
			/// with an upper-case letter, ALT through TitlesList, sort before any lower-case name
			/// in ordinal order and take 2131230720 to 2131230739.
			/// </summary>
			public const int abgasklappe_ok_ja_radiobutton = 2131230740;
			
			public const int abgasklappe_ok_nein_radiobutton = 2131230741;
			
			public const int abgasklappe_ok_radiogroup = 2131230742;
			
			public const int abgasklappe_ok_textview = 2131230743;
			
			/// <summary>
			/// The five abgasklappe_ok_ names hold 2131230740 to 2131230744 in the letter order of
			/// the segment after ok_ (ja, nein, radiogroup, textview, undefiniert); the textview
			/// value sits between radio buttons only because t falls between r and u.
			/// </summary>
			public const int abgasklappe_ok_undefiniert_radiobutton = 2131230744;
			
			public const int abgastemperatur_edittext = 2131230745;
			
			public const int abgastemperatur_textview = 2131230746;
			
			/// <summary>
			/// accelerate is declared before acStrasse but holds the larger value. In ordinal
			/// comparison the capital S (0x53) of acStrasse sorts before the lower-case c (0x63) of
			/// accelerate, so acStrasse gets 2131230747 and accelerate 2131230748; the position of
			/// a declaration says nothing certain about the size of its value.
			/// </summary>
			public const int accelerate = 2131230748;
			
			public const int acStrasse = 2131230747;
			
			/// <summary>
			/// accessibility_action_clickable_span takes 2131230749, directly before the custom
			/// action run, because after the shared accessibility_ prefix the a of action sorts
			/// before the c of custom.
			/// </summary>
			public const int accessibility_action_clickable_span = 2131230749;
			
			public const int accessibility_custom_action_0 = 2131230750;
			
			public const int accessibility_custom_action_1 = 2131230751;
			
			/// <summary>
			/// Numeric suffixes are compared as text, not as numbers: accessibility_custom_action_1
			/// is 2131230751, _10 to _19 follow at 2131230752 to 2131230761, and _2 comes only at
			/// 2131230762. Adding an index to the value of _0 does not land on the name with that
			/// suffix: 2131230750 + 2 = 2131230752 is _10, not _2.
			/// </summary>
			public const int accessibility_custom_action_10 = 2131230752;
			
			public const int accessibility_custom_action_11 = 2131230753;
			
			public const int accessibility_custom_action_12 = 2131230754;
			
			public const int accessibility_custom_action_13 = 2131230755;
			
			public const int accessibility_custom_action_14 = 2131230756;
			
			public const int accessibility_custom_action_15 = 2131230757;
			
			public const int accessibility_custom_action_16 = 2131230758;
			
			public const int accessibility_custom_action_17 = 2131230759;
			
			public const int accessibility_custom_action_18 = 2131230760;
			
			public const int accessibility_custom_action_19 = 2131230761;
			
			public const int accessibility_custom_action_2 = 2131230762;
			
			public const int accessibility_custom_action_20 = 2131230763;
			
			public const int accessibility_custom_action_21 = 2131230764;
			
			public const int accessibility_custom_action_22 = 2131230765;
			
			public const int accessibility_custom_action_23 = 2131230766;
			
			public const int accessibility_custom_action_24 = 2131230767;
			
			public const int accessibility_custom_action_25 = 2131230768;
			
			public const int accessibility_custom_action_26 = 2131230769;
			
			public const int accessibility_custom_action_27 = 2131230770;
			
			public const int accessibility_custom_action_28 = 2131230771;
			
			public const int accessibility_custom_action_29 = 2131230772;
			
			public const int accessibility_custom_action_3 = 2131230773;
			
			public const int accessibility_custom_action_30 = 2131230774;
			
			public const int accessibility_custom_action_31 = 2131230775;
			
			public const int accessibility_custom_action_4 = 2131230776;
			
			public const int accessibility_custom_action_5 = 2131230777;
			
			public const int accessibility_custom_action_6 = 2131230778;
			
			public const int accessibility_custom_action_7 = 2131230779;
			
			public const int accessibility_custom_action_8 = 2131230780;
			
			/// <summary>
			/// _9 closes this run at 2131230781, so the thirty-two suffixes _0 to _31 fill
			/// 2131230750 to 2131230781 without a gap, just in text order rather than numeric
			/// order.
			/// </summary>
			public const int accessibility_custom_action_9 = 2131230781;
			
			public const int actionDown = 2131230782;
			
			public const int actionDownUp = 2131230783;
			
			/// <summary>
			/// actions is written between actionDownUp and actionUp but holds 2131230803, after the
			/// whole action_ run (2131230785 to 2131230802). Its seventh character s (0x73) sorts
			/// after both the capital U of actionUp and the underscore (0x5F) of action_bar, while
			/// the capital D of actionDown sorts first of all.
			/// </summary>
			public const int actions = 2131230803;
			
			public const int actionUp = 2131230784;
			
			public const int action_bar = 2131230785;
			
			public const int action_bar_activity_content = 2131230786;
			
			public const int action_bar_container = 2131230787;
			
			public const int action_bar_root = 2131230788;
			
			public const int action_bar_spinner = 2131230789;
			
			public const int action_bar_subtitle = 2131230790;
			
			public const int action_bar_title = 2131230791;
			
			public const int action_container = 2131230792;
			
			public const int action_context_bar = 2131230793;
			
			public const int action_divider = 2131230794;
			
			public const int action_image = 2131230795;
			
			public const int action_menu_divider = 2131230796;
			
			public const int action_menu_presenter = 2131230797;
			
			public const int action_mode_bar = 2131230798;
			
			public const int action_mode_bar_stub = 2131230799;
			
			public const int action_mode_close_button = 2131230800;
			
			public const int action_next = 2131230801;
			
			public const int action_text = 2131230802;
			
			public const int activity_chooser_view_content = 2131230804;
			
			/// <summary>
			/// add is only a contextual keyword in C#, so the leading @ is optional here; either
			/// way the member is named add, and both Resource.Id.add and Resource.Id.@add reach
			/// 2131230805.
			/// </summary>
			public const int @add = 2131230805;
			
			public const int aenderungen_durch_spinner = 2131230806;
			
			public const int aenderungen_durch_textview = 2131230807;
			
			public const int aenderungsdatum = 2131230808;
			
			public const int aenderungsdatum_select_textview = 2131230809;
			
			public const int aenderungsdatum_textview = 2131230810;
			
			public const int after_pufferspeicher_textview = 2131230811;
			
			public const int alertTitle = 2131230812;
			
			public const int alheader = 2131230813;
			
			public const int aligned = 2131230814;
			
			public const int all = 2131230815;
			
			public const int allStates = 2131230816;
			
			public const int altanlage_checkbox = 2131230817;
			
			public const int altanlage_textview = 2131230818;
			
			public const int always = 2131230819;
			
			public const int animateToEnd = 2131230820;
			
			public const int animateToStart = 2131230821;
			
			/// <summary>
			/// ALT is written among the a-names but owns the smallest value in the class,
			/// 2131230720, because upper-case letters sort before lower-case ones in ordinal order;
			/// Anlagenlist, two lines down, lands at 2131230722 for the same reason.
			/// </summary>
			public const int ALT = 2131230720;
			
			public const int Anlagenlist = 2131230722;
			
			public const int anlass_spinner = 2131230822;
			
			public const int anlass_textview = 2131230823;
			
			/// <summary>
			/// anticipate is declared before antiClockwise yet holds 2131230825, one above it,
			/// because the capital C in antiClockwise sorts before the lower-case c in anticipate.
			/// </summary>
			public const int anticipate = 2131230825;
			
			public const int antiClockwise = 2131230824;
			
			public const int arc = 2131230826;
			
			public const int asConfigured = 2131230827;
			
			/// <summary>
			/// async is also a contextual keyword, so the @ is optional and the name is async. Its
			/// value, 2131230828, follows asConfigured (2131230827) because the capital C sorts
			/// before y.
			/// </summary>
			public const int @async = 2131230828;
			
			public const int auto = 2131230829;
			
			public const int autoComplete = 2131230830;
			
			public const int autoCompleteToEnd = 2131230831;
			
			public const int autoCompleteToStart = 2131230832;
			
			public const int bankeinzug_fragment = 2131230833;
			
			/// <summary>
			/// ActBackupGenerator is written among the b-names yet holds 2131230721, between ALT
			/// and Anlagenlist: after the shared A, capital L (0x4C) sorts before c (0x63), and c
			/// before n.
			/// </summary>
			public const int ActBackupGenerator = 2131230721;
			
			public const int barrier = 2131230834;
			
			public const int baseline = 2131230835;
			
			public const int baujahr_brenner_edittext = 2131230836;
			
			public const int baujahr_brenner_textview = 2131230837;
			
			public const int baujahr_edittext = 2131230838;
			
			public const int baujahr_textview = 2131230839;
			
			public const int befund_fragment = 2131230840;
			
			public const int befund_header = 2131230841;
			
			public const int beginning = 2131230843;
			
			public const int beginOnFirstDraw = 2131230842;
			
			public const int beheizbare_nutzflaeche_edittext = 2131230844;
			
			public const int beheizbare_nutzflaeche_qm_textview = 2131230845;
			
			public const int beheizbare_nutzflaeche_textview = 2131230846;
			
			public const int beheizte_nutzflaeche_edittext = 2131230847;
			
			public const int beheizte_nutzflaeche_qm_textview = 2131230848;
			
			public const int beheizte_nutzflaeche_textview = 2131230849;
			
			public const int berechnet_titel_textview = 2131230850;
			
			public const int bestChoice = 2131230851;
			
			public const int betreiber_spinner = 2131230852;
			
			public const int betreiber_textview = 2131230853;
			
			public const int betriebsdauer_textview = 2131230854;
			
			/// <summary>
			/// betriebsweise_0 to _8 take 2131230855 to 2131230863 in digit order because these
			/// suffixes are single digits, so text order and numeric order agree. The word suffixes
			/// ein, mehr and mod follow at 2131230864 to 2131230866 because digits sort before
			/// letters.
			/// </summary>
			public const int betriebsweise_0_radiobutton = 2131230855;
			
			public const int betriebsweise_1_radiobutton = 2131230856;
			
			public const int betriebsweise_2_radiobutton = 2131230857;
			
			public const int betriebsweise_3_radiobutton = 2131230858;
			
			public const int betriebsweise_4_radiobutton = 2131230859;
			
			public const int betriebsweise_5_radiobutton = 2131230860;
			
			public const int betriebsweise_6_radiobutton = 2131230861;
			
			public const int betriebsweise_7_radiobutton = 2131230862;
			
			public const int betriebsweise_8_radiobutton = 2131230863;
			
			public const int betriebsweise_ein_radiobutton = 2131230864;
			
			public const int betriebsweise_mehr_radiobutton = 2131230865;
			
			public const int betriebsweise_mod_radiobutton = 2131230866;
			
			public const int betriebsweise_radiogroup = 2131230867;
			
			public const int betriebsweise_textview = 2131230868;
			
			public const int blocking = 2131230869;
			
			public const int bottom = 2131230870;
			
			/// <summary>
			/// BOTTOM_END and BOTTOM_START hold 2131230723 and 2131230724, inside the upper-case
			/// run, although they are written among the b-names.
			/// </summary>
			public const int BOTTOM_END = 2131230723;
			
			public const int BOTTOM_START = 2131230724;
			
			public const int bounce = 2131230871;
			
			public const int bounceBoth = 2131230872;
			
			public const int bounceEnd = 2131230873;
			
			public const int bounceStart = 2131230874;
			
			/// <summary>
			/// brennerart_spinner is declared ahead of brenner_zulaessige_brennstoffe_button but
			/// holds a larger value: the underscore (0x5F) after brenner sorts before the a (0x61)
			/// of brennerart, so the button takes 2131230875 and the spinner 2131230876.
			/// brennstofftyp_spinner, at 2131230880, likewise follows the two
			/// brennstoff_waermeleistung_ names (2131230878 and 2131230879) in value.
			/// </summary>
			public const int brennerart_spinner = 2131230876;
			
			public const int brennerart_textview = 2131230877;
			
			public const int brennstofftyp_spinner = 2131230880;
			
			public const int brenner_zulaessige_brennstoffe_button = 2131230875;
			
			public const int brennstoff_waermeleistung_edittext = 2131230878;
			
			public const int brennstoff_waermeleistung_textview = 2131230879;
			
			public const int browser_actions_header_text = 2131230881;
			
			public const int browser_actions_menu_items = 2131230884;
			
			public const int browser_actions_menu_item_icon = 2131230882;
			
			public const int browser_actions_menu_item_text = 2131230883;
			
			public const int browser_actions_menu_view = 2131230885;
			
			public const int btnAdd = 2131230886;
			
			public const int btnAddBemerkung = 2131230887;
			
			public const int btnAddPermanent = 2131230888;
			
			public const int btnBar = 2131230889;
			
			public const int btnBefund = 2131230890;
			
			public const int btnBehoben = 2131230891;
			
			public const int btnBemerkung = 2131230892;
			
			public const int btnBisZeit = 2131230893;
			
			public const int btnCancel = 2131230894;
			
			public const int btnCleanup = 2131230895;
			
			public const int btnClear = 2131230896;
			
			public const int btnDateiexplorer = 2131230897;
			
			public const int btnDatum = 2131230898;
			
			public const int btnDb = 2131230899;
			
			public const int btnDel = 2131230900;
			
			public const int btnDelete = 2131230901;
			
			public const int btnDeleteFormulare = 2131230902;
			
			public const int btnEdit = 2131230903;
			
			public const int btnExecute = 2131230904;
			
			public const int btnExport = 2131230905;
			
			public const int btnFoto = 2131230906;
			
			public const int btnFull = 2131230907;
			
			public const int btnImport = 2131230908;
			
			public const int btnKw = 2131230909;
			
			public const int btnMoveLeft = 2131230910;
			
			public const int btnMoveRight = 2131230911;
			
			public const int btnNext = 2131230912;
			
			public const int btnNotiz = 2131230913;
			
			public const int btnOaBefund = 2131230914;
			
			public const int btnOaFang = 2131230915;
			
			public const int btnOaFeuer = 2131230916;
			
			public const int btnOaFoto = 2131230917;
			
			public const int btnOaGoogle = 2131230918;
			
			public const int btnOaInfo = 2131230919;
			
			public const int btnOaKundenstamm = 2131230920;
			
			public const int btnOaMangel = 2131230921;
			
			public const int btnOaNotiz = 2131230922;
			
			public const int btnOaObjektstamm = 2131230923;
			
			public const int btnOaPartei = 2131230924;
			
			public const int btnOaSketchChim = 2131230925;
			
			public const int btnOaTermine = 2131230926;
			
			public const int btnOaZahlungsart = 2131230927;
			
			public const int btnOdEvidenz = 2131230928;
			
			public const int btnOdInfo = 2131230929;
			
			public const int btnOdLeistung = 2131230930;
			
			public const int btnOdMangel = 2131230931;
			
			public const int btnOdMessung = 2131230932;
			
			public const int btnOdMitarbeiternotiz = 2131230933;
			
			public const int btnOdNotiz = 2131230934;
			
			public const int btnOdVereinbarung = 2131230935;
			
			public const int btnOdZahlungsart = 2131230936;
			
			public const int btnOptionen = 2131230937;
			
			public const int btnPartei = 2131230938;
			
			public const int btnPreview = 2131230939;
			
			public const int btnPrint = 2131230940;
			
			public const int btnRemove = 2131230941;
			
			public const int btnRemovePool = 2131230942;
			
			public const int btnRemoveRueckstand = 2131230943;
			
			public const int btnRequest = 2131230944;
			
			public const int btnReset = 2131230945;
			
			public const int btnRotate = 2131230946;
			
			public const int btnRueckstand = 2131230947;
			
			/// <summary>
			/// Because btnSave is const, it can serve where C# demands a constant, such as a case
			/// label or an attribute argument. Its number, 2131230948, is fixed into each compiled
			/// use, so a changed value reaches other assemblies only after they are rebuilt.
			/// </summary>
			public const int btnSave = 2131230948;
			
			public const int btnSend = 2131230949;
			
			public const int btnSms = 2131230950;
			
			public const int btnSql = 2131230951;
			
			public const int btnStatistik = 2131230952;
			
			public const int btnStatus = 2131230953;
			
			public const int btnSwitchKehrung = 2131230954;
			
			public const int btnSync = 2131230955;
			
			/// <summary>
			/// btnTarif is written before btnTCStart and btnTCStop but holds 2131230958, two above
			/// them: the capital C in TC sorts before the a of Tarif, so btnTCStart and btnTCStop
			/// take 2131230956 and 2131230957.
			/// </summary>
			public const int btnTarif = 2131230958;
			
			public const int btnTCStart = 2131230956;
			
			public const int btnTCStop = 2131230957;
			
			/// <summary>
			/// btnTel holds 2131230959, directly before btnTel1 (2131230960), because a name that
			/// is a prefix of another sorts first; btnTel2 and btnTel3 follow at 2131230961 and
			/// 2131230962.
			/// </summary>
			public const int btnTel = 2131230959;
			
			public const int btnTel1 = 2131230960;
			
			public const int btnTel2 = 2131230961;
			
			public const int btnTel3 = 2131230962;
			
			public const int btnTimeChim = 2131230963;
			
			public const int btnToggleKehrung = 2131230964;
			
			public const int btnToggleQuittiert = 2131230965;
			
			public const int btnZeit = 2131230966;
			
			public const int buttonPanel = 2131230967;
			
			public const int buttonScrollView = 2131230968;
			
			public const int cache_measures = 2131230969;
			
			public const int callMeasure = 2131230970;
			
			public const int cancel_button = 2131230971;
			
			public const int carryVelocity = 2131230972;
			
			public const int cb1 = 2131230973;
			
			public const int cb2 = 2131230974;
			
			public const int cbAltanlagen = 2131230975;
			
			public const int cbAutomatischOeffnen = 2131230976;
			
			public const int cbBeanstandung = 2131230977;
			
			public const int cbBrutto = 2131230978;
			
			public const int cbDatum = 2131230979;
			
			public const int cbEmailrechnung = 2131230980;
			
			public const int cbErledigt = 2131230981;
			
			public const int cbFanghersteller = 2131230983;
			
			public const int cbFangStattStk = 2131230982;
			
			public const int cbFix = 2131230984;
			
			public const int cbFormHoch = 2131230985;
			
			public const int cbFrist = 2131230986;
			
			public const int cbInstallateur = 2131230987;
			
			public const int cbKehrbuch = 2131230988;
			
			public const int cbKehrbuchtext = 2131230989;
			
			public const int cbKehrschema = 2131230990;
			
			public const int cbLebensgefahr = 2131230991;
			
			public const int cbLeer = 2131230992;
			
			public const int cbLeerobjekte = 2131230993;
			
			public const int cbLeistAusblenden = 2131230994;
			
			public const int cbLeistZweizeilig = 2131230995;
			
			/// <summary>
			/// cbm1 to cbm12 again order their suffixes as text: cbm1 is 2131231009, cbm10 to cbm12
			/// take 2131231010 to 2131231012, cbm2 is 2131231013, and cbm9 ends the run at
			/// 2131231020. The cbp and lcb runs below follow the same pattern, for example lcb1
			/// 2131231350, lcb10 2131231351 and lcb2 2131231354.
			/// </summary>
			public const int cbm1 = 2131231009;
			
			public const int cbm10 = 2131231010;
			
			public const int cbm11 = 2131231011;
			
			public const int cbm12 = 2131231012;
			
			public const int cbm2 = 2131231013;
			
			public const int cbm3 = 2131231014;
			
			public const int cbm4 = 2131231015;
			
			public const int cbm5 = 2131231016;
			
			public const int cbm6 = 2131231017;
			
			public const int cbm7 = 2131231018;
			
			public const int cbm8 = 2131231019;
			
			public const int cbm9 = 2131231020;
			
			/// <summary>
			/// cbNichtFaellig is written after the cbm run but holds 2131230996, below cbm1
			/// (2131231009), because capital N sorts before lower-case m; the capitalised cb names
			/// run up to cbUnterschrifteingrenzen at 2131231008, just before cbm1.
			/// </summary>
			public const int cbNichtFaellig = 2131230996;
			
			public const int cbp1 = 2131231021;
			
			public const int cbp10 = 2131231022;
			
			public const int cbp11 = 2131231023;
			
			public const int cbp12 = 2131231024;
			
			public const int cbp2 = 2131231025;
			
			public const int cbp3 = 2131231026;
			
			public const int cbp4 = 2131231027;
			
			public const int cbp5 = 2131231028;
			
			public const int cbp6 = 2131231029;
			
			public const int cbp7 = 2131231030;
			
			public const int cbp8 = 2131231031;
			
			public const int cbp9 = 2131231032;
			
			public const int cbPruefer = 2131230997;
			
			public const int cbQuittiert = 2131230998;
			
			public const int cbSms1 = 2131230999;
			
			public const int cbSms2 = 2131231000;
			
			public const int cbSms3 = 2131231001;
			
			public const int cbSmsEmail = 2131231002;
			
			public const int cbSuchcode = 2131231003;
			
			public const int cbSwapKbNr = 2131231004;
			
			public const int cbUnterschrift = 2131231005;
			
			/// <summary>
			/// cbUnterschrifteingrenzen is declared before cbUnterschriftMehrere and
			/// cbUnterschriftQuer but holds the largest value of the cbUnterschrift names,
			/// 2131231008: capital M and Q sort before lower-case e, so those two take 2131231006
			/// and 2131231007, after cbUnterschrift at 2131231005.
			/// </summary>
			public const int cbUnterschrifteingrenzen = 2131231008;
			
			public const int cbUnterschriftMehrere = 2131231006;
			
			public const int cbUnterschriftQuer = 2131231007;
			
			public const int center = 2131231033;
			
			public const int centerCrop = 2131231034;
			
			public const int centerInside = 2131231035;
			
			public const int center_horizontal = 2131231036;
			
			public const int center_vertical = 2131231037;
			
			public const int chain = 2131231038;
			
			public const int chain2 = 2131231039;
			
			public const int chains = 2131231040;
			
			public const int checkbox = 2131231041;
			
			public const int @checked = 2131231042;
			
			public const int chkAlle = 2131231043;
			
			public const int chkBox = 2131231044;
			
			public const int chronometer = 2131231045;
			
			public const int circle_center = 2131231046;
			
			public const int ckFileManager = 2131231047;
			
			public const int clear_text = 2131231048;
			
			public const int clip_horizontal = 2131231049;
			
			public const int clip_vertical = 2131231050;
			
			public const int clockwise = 2131231051;
			
			/// <summary>
			/// CloseButton (2131230726) belongs to the upper-case run; CTRL takes 2131230725 just
			/// before it, since after the shared C a capital T sorts before a lower-case l.
			/// </summary>
			public const int CloseButton = 2131230726;
			
			public const int closest = 2131231052;
			
			public const int co2max_textview = 2131231053;
			
			public const int co2max_value_textview = 2131231054;
			
			/// <summary>
			/// coBezugmg holds 2131231055, between co2max_value_textview (2131231054) and
			/// co_edittext (2131231056): after co, the digit 2 sorts before capital B, and B before
			/// the underscore.
			/// </summary>
			public const int coBezugmg = 2131231055;
			
			public const int co_edittext = 2131231056;
			
			public const int co_info_textview = 2131231057;
			
			public const int co_info_value_textview = 2131231058;
			
			public const int co_textview = 2131231059;
			
			public const int co_textview1 = 2131231060;
			
			public const int collapseActionView = 2131231061;
			
			public const int column = 2131231062;
			
			public const int column_reverse = 2131231063;
			
			public const int compress = 2131231064;
			
			public const int confirm_button = 2131231065;
			
			public const int constraint = 2131231066;
			
			public const int container = 2131231067;
			
			public const int content = 2131231068;
			
			public const int contentFrame = 2131231069;
			
			public const int contentPanel = 2131231070;
			
			public const int contiguous = 2131231071;
			
			public const int continuousVelocity = 2131231072;
			
			public const int coordinator = 2131231073;
			
			public const int cos = 2131231074;
			
			public const int cotextCOg = 2131231075;
			
			public const int counterclockwise = 2131231076;
			
			public const int cozwei_gehalt_edittext = 2131231077;
			
			public const int cozwei_gehalt_textview = 2131231078;
			
			public const int cradle = 2131231079;
			
			public const int CTRL = 2131230725;
			
			public const int currentState = 2131231080;
			
			public const int custom = 2131231081;
			
			public const int customPanel = 2131231082;
			
			public const int cut = 2131231083;
			
			public const int date_picker_actions = 2131231084;
			
			public const int decelerate = 2131231085;
			
			public const int decelerateAndComplete = 2131231086;
			
			public const int decor_content_parent = 2131231087;
			
			/// <summary>
			/// default_activity_button is declared before the two def_bezugssauerstoff_ names but
			/// holds 2131231090, after both. After def, the underscore sorts before a, so those two
			/// take 2131231088 and 2131231089.
			/// </summary>
			public const int default_activity_button = 2131231090;
			
			public const int def_bezugssauerstoff_textview = 2131231088;
			
			public const int def_bezugssauerstoff_value_textview = 2131231089;
			
			public const int deltaRelative = 2131231091;
			
			public const int dependency_ordering = 2131231092;
			
			public const int design_bottom_sheet = 2131231093;
			
			public const int design_menu_item_action_area = 2131231094;
			
			public const int design_menu_item_action_area_stub = 2131231095;
			
			public const int design_menu_item_text = 2131231096;
			
			public const int design_navigation_view = 2131231097;
			
			public const int details = 2131231098;
			
			public const int detailsAdresse = 2131231099;
			
			public const int detailsKunde = 2131231100;
			
			public const int dialog_button = 2131231101;
			
			public const int dialogbrennstoff_rellayout = 2131231102;
			
			public const int dimensions = 2131231103;
			
			public const int direct = 2131231104;
			
			public const int disableHome = 2131231105;
			
			public const int disableIntraAutoTransition = 2131231106;
			
			public const int disablePostScroll = 2131231107;
			
			public const int disableScroll = 2131231108;
			
			public const int disjoint = 2131231109;
			
			public const int dragAnticlockwise = 2131231110;
			
			public const int dragClockwise = 2131231111;
			
			public const int dragDown = 2131231112;
			
			public const int dragEnd = 2131231113;
			
			public const int dragLeft = 2131231114;
			
			public const int dragRight = 2131231115;
			
			public const int dragStart = 2131231116;
			
			public const int dragUp = 2131231117;
			
			public const int dropdown_menu = 2131231118;
			
			public const int easeIn = 2131231119;
			
			public const int easeInOut = 2131231120;
			
			public const int easeOut = 2131231121;
			
			public const int east = 2131231122;
			
			public const int edBezeichnung = 2131231123;
			
			public const int edFotoQ = 2131231124;
			
			public const int edInhalt = 2131231125;
			
			public const int edNotiz = 2131231126;
			
			public const int edSonst = 2131231127;
			
			public const int edSql = 2131231128;
			
			public const int edVorschlag = 2131231129;
			
			public const int edge = 2131231130;
			
			public const int editText1 = 2131231131;
			
			public const int edit_query = 2131231132;
			
			public const int edit_text_id = 2131231133;
			
			public const int einzelofen_checkbox = 2131231134;
			
			public const int einzelofen_edittext = 2131231135;
			
			public const int einzelofen_textview = 2131231136;
			
			public const int elastic = 2131231137;
			
			public const int elektroheizung_checkbox = 2131231138;
			
			public const int elektroheizung_textview = 2131231139;
			
			public const int embed = 2131231140;
			
			public const int end = 2131231141;
			
			public const int endToStart = 2131231142;
			
			public const int enterAlways = 2131231143;
			
			public const int enterAlwaysCollapsed = 2131231144;
			
			public const int erdgas_checkbox = 2131231145;
			
			public const int ergebnis_titel_textview = 2131231146;
			
			public const int etMitarbeiternotiz = 2131231147;
			
			public const int etNotiz = 2131231148;
			
			public const int exitUntilCollapsed = 2131231149;
			
			public const int expand_activities_button = 2131231150;
			
			public const int expanded_menu = 2131231151;
			
			public const int fade = 2131231152;
			
			public const int fang_fragment = 2131231153;
			
			public const int fang_spinner = 2131231154;
			
			public const int fav_checkbox = 2131231155;
			
			public const int fav_textview = 2131231156;
			
			public const int feuer_aggregatszustand_fest_radiobutton = 2131231157;
			
			public const int feuer_aggregatszustand_frei_radiobutton = 2131231158;
			
			public const int feuer_aggregatszustand_gas_radiobutton = 2131231159;
			
			public const int feuer_aggregatszustand_oel_radiobutton = 2131231160;
			
			public const int feuer_aggregatszustand_radiogroup = 2131231161;
			
			public const int feuer_aggregatszustand_unbekannt_radiobutton = 2131231162;
			
			public const int feuer_beschickung_automatisch_radiobutton = 2131231163;
			
			public const int feuer_beschickung_layout = 2131231164;
			
			public const int feuer_beschickung_manuell_radiobutton = 2131231165;
			
			public const int feuer_beschickung_radiogroup = 2131231166;
			
			public const int feuer_beschickung_textview = 2131231167;
			
			public const int feuer_brennertyp_atmosp_radiobutton = 2131231168;
			
			public const int feuer_brennertyp_brennwert_radiobutton = 2131231169;
			
			public const int feuer_brennertyp_geblaese_radiobutton = 2131231170;
			
			public const int feuer_brennertyp_radiogroup = 2131231171;
			
			public const int feuer_brennertyp_textview = 2131231172;
			
			public const int feuer_brennstoff_textview = 2131231173;
			
			public const int feuer_fragment = 2131231174;
			
			/// <summary>
			/// The intervall suffixes 12, 24 and 36 have the same length, so text order matches
			/// numeric order here and they take 2131231175 to 2131231177; nicht follows at
			/// 2131231178 because digits sort before letters.
			/// </summary>
			public const int feuer_intervall_12_radiobutton = 2131231175;
			
			public const int feuer_intervall_24_radiobutton = 2131231176;
			
			public const int feuer_intervall_36_radiobutton = 2131231177;
			
			public const int feuer_intervall_nicht_radiobutton = 2131231178;
			
			public const int feuer_intervall_radiogroup = 2131231179;
			
			public const int feuer_intervall_textview = 2131231180;
			
			public const int feuerstelle_anlagennr = 2131231181;
			
			public const int feuerstelle_anlagennr_edittext = 2131231182;
			
			public const int feuerstelle_anlagennr_textview = 2131231183;
			
			public const int feuerstelle_bezeichnung_actv = 2131231184;
			
			public const int feuerstelle_bezeichnung_textview = 2131231185;
			
			public const int feuerstelle_brennstofftyp_textview = 2131231186;
			
			public const int feuerstelle_feuernr_edittext = 2131231187;
			
			public const int feuerstelle_feuernr_textview = 2131231188;
			
			public const int fill = 2131231189;
			
			public const int fill_horizontal = 2131231190;
			
			public const int fill_vertical = 2131231191;
			
			public const int filled = 2131231192;
			
			public const int fitCenter = 2131231193;
			
			public const int fitEnd = 2131231194;
			
			public const int fitStart = 2131231195;
			
			public const int fitToContents = 2131231196;
			
			public const int fitXY = 2131231197;
			
			public const int @fixed = 2131231198;
			
			public const int flex_end = 2131231199;
			
			public const int flex_start = 2131231200;
			
			public const int flip = 2131231201;
			
			public const int floating = 2131231202;
			
			public const int fluessiggas_checkbox = 2131231203;
			
			public const int foerderdruck_fang_edittext = 2131231204;
			
			public const int foerderdruck_fang_textview = 2131231205;
			
			public const int forever = 2131231206;
			
			/// <summary>
			/// fragUnterschrift holds 2131231208, while foto_fragment, declared after it, holds
			/// 2131231207: fo sorts before fr, so the declaration order here runs against the
			/// values.
			/// </summary>
			public const int fragUnterschrift = 2131231208;
			
			public const int foto_fragment = 2131231207;
			
			public const int fragment_arbeitsliste = 2131231209;
			
			public const int fragment_befundauswahl = 2131231210;
			
			public const int fragment_container_view_tag = 2131231211;
			
			public const int fragment_mangelauswahl = 2131231212;
			
			public const int fragment_search = 2131231213;
			
			public const int fragment_tarifauswahl = 2131231214;
			
			public const int frm_lb_cb1Title = 2131231215;
			
			public const int frm_lb_cb2Title = 2131231216;
			
			public const int frm_lb_t1Title = 2131231217;
			
			public const int frm_lb_t2Title = 2131231218;
			
			public const int frost = 2131231219;
			
			public const int fullscreen_header = 2131231220;
			
			/// <summary>
			/// FUNCTION, 2131230727, is another member of the upper-case run written in the middle
			/// of the lower-case names.
			/// </summary>
			public const int FUNCTION = 2131230727;
			
			public const int ghost_view = 2131231221;
			
			public const int ghost_view_holder = 2131231222;
			
			public const int gone = 2131231223;
			
			public const int graph = 2131231224;
			
			public const int graph_wrap = 2131231225;
			
			public const int grenzwert_co_textview = 2131231226;
			
			public const int grenzwert_co_value_textview = 2131231227;
			
			public const int grenzwert_verlust_textview = 2131231228;
			
			public const int grenzwert_verlust_value_textview = 2131231229;
			
			public const int gridLayout1 = 2131231230;
			
			public const int gridView = 2131231231;
			
			public const int group_divider = 2131231232;
			
			public const int grouping = 2131231233;
			
			public const int groups = 2131231234;
			
			public const int hackgut_checkbox = 2131231235;
			
			public const int header_title = 2131231236;
			
			public const int heizkessel_titel_textview = 2131231237;
			
			public const int heizoel_extra_leicht_checkbox = 2131231238;
			
			public const int heizoel_extra_leicht_schwefelfrei_checkbox = 2131231239;
			
			public const int heizoel_leicht_checkbox = 2131231240;
			
			public const int heizwert_info_textview = 2131231241;
			
			public const int heizwert_info_value_textview = 2131231242;
			
			public const int hersteller_actv = 2131231243;
			
			public const int hersteller_brenner_actv = 2131231244;
			
			public const int hersteller_brenner_textview = 2131231245;
			
			public const int hersteller_textview = 2131231246;
			
			public const int herstellernr_edittext = 2131231247;
			
			public const int herstellernr_textview = 2131231248;
			
			public const int hide_ime_id = 2131231249;
			
			public const int hideable = 2131231250;
			
			public const int home = 2131231251;
			
			public const int homeAsUp = 2131231252;
			
			public const int honorRequest = 2131231253;
			
			public const int horizontalScrollView1 = 2131231254;
			
			public const int horizontalScrollView2 = 2131231255;
			
			public const int horizontal_only = 2131231256;
			
			public const int icon = 2131231257;
			
			public const int icon_group = 2131231258;
			
			public const int ifRoom = 2131231259;
			
			public const int ignore = 2131231260;
			
			public const int ignoreRequest = 2131231261;
			
			public const int image = 2131231262;
			
			public const int imageViewFavourites = 2131231263;
			
			public const int imgStatus1 = 2131231264;
			
			public const int imgStatus2 = 2131231265;
			
			public const int imgStatus3 = 2131231266;
			
			public const int imgUnterschrift = 2131231267;
			
			public const int imgView = 2131231268;
			
			public const int img_frmtitle = 2131231269;
			
			public const int img_tabtitle = 2131231270;
			
			public const int immediateStop = 2131231271;
			
			public const int included = 2131231272;
			
			public const int indeterminate = 2131231273;
			
			public const int info = 2131231274;
			
			public const int info_fragment = 2131231275;
			
			public const int installation_der_anlage_spinner = 2131231276;
			
			public const int installation_der_anlage_textview = 2131231277;
			
			public const int installationsdatum = 2131231278;
			
			public const int installationsdatum_select_textview = 2131231279;
			
			public const int installationsdatum_textview = 2131231280;
			
			public const int invisible = 2131231281;
			
			public const int inward = 2131231282;
			
			public const int is_pooling_container_tag = 2131231283;
			
			public const int italic = 2131231284;
			
			public const int itemAbrufen = 2131231285;
			
			public const int itemAdd = 2131231286;
			
			public const int itemDelete = 2131231287;
			
			public const int itemDeselectAll = 2131231288;
			
			public const int itemEdit = 2131231289;
			
			public const int itemMangel = 2131231290;
			
			public const int itemMore = 2131231291;
			
			public const int itemNichtFaellig = 2131231292;
			
			public const int itemOK = 2131231293;
			
			public const int itemOptions = 2131231294;
			
			public const int itemSelectAll = 2131231295;
			
			public const int itemSettings = 2131231296;
			
			public const int itemSuche = 2131231297;
			
			public const int itemUebernehmen = 2131231298;
			
			public const int itemUeberpr = 2131231299;
			
			public const int itemWeiter = 2131231300;
			
			public const int itemZweizeilig = 2131231301;
			
			public const int item_touch_helper_previous_elevation = 2131231302;
			
			/// <summary>
			/// itemsearch holds 2131231303, after item_touch_helper_previous_elevation (2131231302)
			/// and itemZweizeilig (2131231301): capital Z sorts before the underscore, and the
			/// underscore before lower-case s.
			/// </summary>
			public const int itemsearch = 2131231303;
			
			public const int ivDrop = 2131231304;
			
			public const int ivFarbe = 2131231305;
			
			public const int ivFileIcon = 2131231306;
			
			public const int ivIcon = 2131231307;
			
			public const int ivNoFile = 2131231308;
			
			public const int ivPartei = 2131231309;
			
			public const int ivSelected = 2131231310;
			
			public const int jumpToEnd = 2131231311;
			
			public const int jumpToStart = 2131231312;
			
			public const int kachelofen_checkbox = 2131231313;
			
			public const int kachelofen_textview = 2131231314;
			
			public const int kesa_hersteller_actv = 2131231315;
			
			public const int kesa_kesseltyp_actv = 2131231316;
			
			public const int kesselart_spinner = 2131231317;
			
			public const int kesselart_textview = 2131231318;
			
			public const int kesselhersteller_textview = 2131231319;
			
			public const int kesseltemperatur_edittext = 2131231320;
			
			public const int kesseltemperatur_textview = 2131231321;
			
			public const int kesseltyp_textview = 2131231322;
			
			public const int kohle_koks_briketts_checkbox = 2131231323;
			
			public const int labeled = 2131231324;
			
			public const int lagerung_ja_radiobutton = 2131231325;
			
			public const int lagerung_nein_radiobutton = 2131231326;
			
			public const int lagerung_radiogroup = 2131231327;
			
			public const int lagerung_textview = 2131231328;
			
			public const int layout = 2131231329;
			
			public const int lbBeginn = 2131231330;
			
			public const int lbHersteller = 2131231331;
			
			public const int lbJahr = 2131231332;
			
			public const int lbKesaLizenz = 2131231333;
			
			public const int lbLeistSortTxt = 2131231334;
			
			public const int lbLeistZusatz1 = 2131231335;
			
			public const int lbLeistZusatz2 = 2131231336;
			
			public const int lbMitarbeiter = 2131231337;
			
			public const int lbMonat = 2131231338;
			
			public const int lbObjekt = 2131231339;
			
			public const int lbObjekt1 = 2131231340;
			
			public const int lbPartei = 2131231341;
			
			public const int lbPausch = 2131231342;
			
			public const int lbRechadr = 2131231343;
			
			public const int lbRoute = 2131231344;
			
			public const int lbText = 2131231345;
			
			public const int lbText2 = 2131231346;
			
			public const int lbType = 2131231347;
			
			public const int lbkwDatum = 2131231348;
			
			public const int lbkwDatumBis = 2131231349;
			
			public const int lcb1 = 2131231350;
			
			public const int lcb10 = 2131231351;
			
			public const int lcb11 = 2131231352;
			
			public const int lcb12 = 2131231353;
			
			public const int lcb2 = 2131231354;
			
			public const int lcb3 = 2131231355;
			
			public const int lcb4 = 2131231356;
			
			public const int lcb5 = 2131231357;
			
			public const int lcb6 = 2131231358;
			
			public const int lcb7 = 2131231359;
			
			public const int lcb8 = 2131231360;
			
			public const int lcb9 = 2131231361;
			
			public const int left = 2131231362;
			
			public const int leftToRight = 2131231363;
			
			public const int leistungsbereich_bis_edittext = 2131231365;
			
			public const int leistungsbereich_bis_textview = 2131231366;
			
			public const int leistungsbereich_kW_textview = 2131231367;
			
			public const int leistungsbereich_textview = 2131231368;
			
			public const int leistungsbereich_von_edittext = 2131231369;
			
			/// <summary>
			/// legacy is declared after the leistungsbereich_ names but holds 2131231364, below
			/// leistungsbereich_bis_edittext (2131231365), because g sorts before i; left and
			/// leftToRight take 2131231362 and 2131231363 just before it.
			/// </summary>
			public const int legacy = 2131231364;
			
			public const int lin2 = 2131231370;
			
			public const int linArt = 2131231371;
			
			public const int linBackground = 2131231372;
			
			public const int linBeginn = 2131231373;
			
			public const int linBis = 2131231374;
			
			public const int linButtons = 2131231375;
			
			public const int linDlgButtons = 2131231376;
			
			public const int linInp = 2131231377;
			
			public const int linKessel = 2131231378;
			
			public const int linLayPool = 2131231379;
			
			public const int linLayScroll = 2131231380;
			
			public const int linLayout1 = 2131231381;
			
			public const int linLayoutFrm = 2131231382;
			
			public const int linLayoutUhr = 2131231383;
			
			public const int linListe = 2131231384;
			
			public const int linLowerButtons = 2131231385;
			
			public const int linPartei = 2131231386;
			
			public const int linSig = 2131231387;
			
			public const int linSigBack = 2131231388;
			
			public const int linSpace = 2131231389;
			
			public const int linStatus1 = 2131231390;
			
			public const int linStatus2 = 2131231391;
			
			public const int linStatus3 = 2131231392;
			
			public const int linSumme = 2131231393;
			
			public const int linUpperButtons = 2131231394;
			
			public const int linauswahlMitarbeiter = 2131231395;
			
			public const int line1 = 2131231396;
			
			public const int line3 = 2131231397;
			
			public const int linear = 2131231398;
			
			public const int linearButtonLayout = 2131231399;
			
			public const int linearFrame = 2131231400;
			
			public const int linearLay1 = 2131231401;
			
			public const int linearLay2 = 2131231402;
			
			public const int linearLayout1 = 2131231403;
			
			public const int linearLayout10 = 2131231404;
			
			public const int linearLayout11 = 2131231405;
			
			public const int linearLayout13 = 2131231406;
			
			public const int linearLayout2 = 2131231407;
			
			public const int linearLayout3 = 2131231408;
			
			public const int linearLayout3a = 2131231409;
			
			public const int linearLayout4 = 2131231410;
			
			public const int linearLayout4x = 2131231411;
			
			public const int linearLayout5 = 2131231412;
			
			public const int linearLayout6 = 2131231413;
			
			public const int linearLayout7 = 2131231414;
			
			public const int linearLayout8 = 2131231415;
			
			public const int linearLayout9 = 2131231416;
			
			public const int linearLayoutA2 = 2131231417;
			
			public const int linearLayoutDb = 2131231418;
			
			public const int linearLayoutMaskeMessung = 2131231419;
			
			public const int linearLayoutSms = 2131231420;
			
			public const int linearLayoutTelMail = 2131231421;
			
			/// <summary>
			/// The linearLayout names show several ordering rules at once: suffixes compare as text
			/// (linearLayout1 2131231403, linearLayout10 2131231404, linearLayout2 2131231407),
			/// digits come before capitals (linearLayoutA2 at 2131231417 follows linearLayout9 at
			/// 2131231416), and lower-case suffixes come last, so linearLayoutwt and linearLayoutx
			/// take 2131231422 and 2131231423.
			/// </summary>
			public const int linearLayoutwt = 2131231422;
			
			public const int linearLayoutx = 2131231423;
			
			public const int linearLowerButtonLayout = 2131231424;
			
			public const int linearPlz = 2131231425;
			
			public const int linearTe1 = 2131231426;
			
			public const int linearTeAnr = 2131231427;
			
			/// <summary>
			/// listMode, listParameter and listView take 2131231428 to 2131231430, then list_item
			/// 2131231431 and listeTitel 2131231432: capitals sort before the underscore (0x5F),
			/// and the underscore before lower-case e (0x65).
			/// </summary>
			public const int listMode = 2131231428;
			
			public const int listParameter = 2131231429;
			
			public const int listView = 2131231430;
			
			public const int list_item = 2131231431;
			
			public const int listeTitel = 2131231432;
			
			public const int llArbeitszeit = 2131231433;
			
			public const int llButtons = 2131231434;
			
			public const int llDatum = 2131231435;
			
			public const int llFang = 2131231436;
			
			public const int llFang3 = 2131231437;
			
			public const int llGemacht2 = 2131231438;
			
			public const int llKategorie = 2131231439;
			
			public const int llKehrtuer = 2131231440;
			
			public const int llKehrung = 2131231441;
			
			public const int llKompression = 2131231442;
			
			public const int llLeer = 2131231443;
			
			public const int llLeer2 = 2131231444;
			
			public const int llMaengel = 2131231445;
			
			public const int llName = 2131231446;
			
			public const int llNichtFaellig = 2131231447;
			
			public const int llNotizen = 2131231448;
			
			public const int llObjektInfo = 2131231449;
			
			public const int llPartei = 2131231450;
			
			public const int llPauschale = 2131231451;
			
			public const int llPreis = 2131231452;
			
			public const int llReset = 2131231453;
			
			public const int llSettings = 2131231454;
			
			public const int llSonstiges = 2131231455;
			
			public const int llSuchcode = 2131231456;
			
			public const int llTCDuration = 2131231457;
			
			public const int llText = 2131231458;
			
			public const int llText2 = 2131231459;
			
			public const int llTimeChim = 2131231460;
			
			public const int llUnterschrift = 2131231461;
			
			public const int llWarning = 2131231462;
			
			public const int llZm2 = 2131231463;
			
			public const int ll_frmtitle = 2131231464;
			
			public const int ll_tabtitle = 2131231465;
			
			public const int loBack = 2131231466;
			
			public const int loBackground = 2131231467;
			
			public const int loTelefonBackground = 2131231468;
			
			/// <summary>
			/// SpeichernButton is written among the lo and luftzufuhr names but holds 2131230736,
			/// inside the upper-case run between SYM (2131230735) and TOP_END (2131230737), because
			/// capital Y sorts before lower-case p.
			/// </summary>
			public const int SpeichernButton = 2131230736;
			
			public const int luftzufuhr_ausreichend_ja_radiobutton = 2131231469;
			
			public const int luftzufuhr_ausreichend_nein_radiobutton = 2131231470;
			
			public const int luftzufuhr_ausreichend_radiogroup = 2131231471;
			
			public const int luftzufuhr_ausreichend_textview = 2131231472;
			
			public const int lvResult = 2131231473;
			
			public const int lvSpalten = 2131231474;
			
			public const int lvTelNr = 2131231475;
			
			public const int m3_side_sheet = 2131231476;
			
			/// <summary>
			/// mStatusTxt holds 2131231477, after m3_side_sheet (2131231476) and before
			/// maengelbehebung_bis_select_textview (2131231478): after m, the digit 3 sorts first,
			/// then capital S, then lower-case a.
			/// </summary>
			public const int mStatusTxt = 2131231477;
			
			public const int maengelbehebung_bis_select_textview = 2131231478;
			
			public const int maengelbehebung_bis_textview = 2131231479;
			
			public const int maengelmeldung_gemeinde_checkbox = 2131231480;
			
			public const int maengelmeldung_gemeinde_textview = 2131231481;
			
			/// <summary>
			/// MandatoryFields, 2131230729, follows META (2131230728) in value although it is
			/// written much earlier: capital E (0x45) sorts before lower-case a (0x61).
			/// </summary>
			public const int MandatoryFields = 2131230729;
			
			public const int mangel_fragment = 2131231482;
			
			public const int marquee = 2131231483;
			
			public const int masked = 2131231484;
			
			public const int match_constraint = 2131231485;
			
			public const int match_parent = 2131231486;
			
			public const int material_clock_display = 2131231487;
			
			public const int material_clock_display_and_toggle = 2131231488;
			
			public const int material_clock_face = 2131231489;
			
			public const int material_clock_hand = 2131231490;
			
			public const int material_clock_level = 2131231491;
			
			public const int material_clock_period_am_button = 2131231492;
			
			public const int material_clock_period_pm_button = 2131231493;
			
			public const int material_clock_period_toggle = 2131231494;
			
			public const int material_hour_text_input = 2131231495;
			
			public const int material_hour_tv = 2131231496;
			
			public const int material_label = 2131231497;
			
			public const int material_minute_text_input = 2131231498;
			
			public const int material_minute_tv = 2131231499;
			
			public const int material_textinput_timepicker = 2131231500;
			
			public const int material_timepicker_cancel_button = 2131231501;
			
			public const int material_timepicker_container = 2131231502;
			
			public const int material_timepicker_mode_button = 2131231503;
			
			public const int material_timepicker_ok_button = 2131231504;
			
			public const int material_timepicker_view = 2131231505;
			
			public const int material_value_index = 2131231506;
			
			public const int matrix = 2131231507;
			
			public const int message = 2131231508;
			
			public const int messgeraet1_spinner = 2131231509;
			
			public const int messgeraet2_spinner = 2131231510;
			
			public const int messgeraete_titel_textview = 2131231511;
			
			/// <summary>
			/// messgerät1_textview contains a non-ASCII letter, which C# allows in identifiers; the
			/// source has to keep that character intact for references to resolve. In ordinal order
			/// ä (U+00E4) sorts after a, so messgeraete_titel_textview takes 2131231511, this name
			/// 2131231512, and messgerät2_textview 2131231513.
			/// </summary>
			public const int messgerät1_textview = 2131231512;
			
			public const int messgerät2_textview = 2131231513;
			
			public const int messung_baujahr_textview = 2131231514;
			
			public const int messung_baujahr_textview_val = 2131231515;
			
			public const int messung_bemerkung_edittext = 2131231516;
			
			public const int messung_bemerkung_textview = 2131231517;
			
			public const int messung_brennstoffver1_edittext = 2131231518;
			
			public const int messung_brennstoffver2_edittext = 2131231519;
			
			public const int messung_brennstoffver3_edittext = 2131231520;
			
			public const int messung_date_textview = 2131231521;
			
			public const int messung_details = 2131231522;
			
			public const int messung_fragment = 2131231523;
			
			public const int messung_hersteller_textview = 2131231524;
			
			public const int messung_hersteller_textview_val = 2131231525;
			
			public const int messung_maengel_vorh_checkbox = 2131231526;
			
			public const int messung_maengel_vorh_textview = 2131231527;
			
			public const int messung_nennwaerme_leistung_bis_textview = 2131231528;
			
			public const int messung_nennwaerme_leistung_bis_textview_val = 2131231529;
			
			public const int messung_nennwaerme_leistung_kW_textview = 2131231530;
			
			public const int messung_nennwaerme_leistung_textview = 2131231531;
			
			public const int messung_nennwaerme_leistung_von_textview_val = 2131231532;
			
			public const int messung_tabs_fragment = 2131231533;
			
			public const int messung_title_textview = 2131231534;
			
			public const int messung_type_textview = 2131231535;
			
			public const int messung_type_textview_val = 2131231536;
			
			public const int messung_verbrauch_textview = 2131231537;
			
			public const int messunglist = 2131231538;
			
			public const int META = 2131230728;
			
			public const int middle = 2131231539;
			
			public const int mini = 2131231540;
			
			public const int month_grid = 2131231541;
			
			public const int month_navigation_bar = 2131231542;
			
			public const int month_navigation_fragment_toggle = 2131231543;
			
			public const int month_navigation_next = 2131231544;
			
			public const int month_navigation_previous = 2131231545;
			
			public const int month_title = 2131231546;
			
			public const int motion_base = 2131231547;
			
			public const int mtrl_anchor_parent = 2131231548;
			
			public const int mtrl_calendar_day_selector_frame = 2131231549;
			
			public const int mtrl_calendar_days_of_week = 2131231550;
			
			public const int mtrl_calendar_frame = 2131231551;
			
			public const int mtrl_calendar_main_pane = 2131231552;
			
			public const int mtrl_calendar_months = 2131231553;
			
			public const int mtrl_calendar_selection_frame = 2131231554;
			
			public const int mtrl_calendar_text_input_frame = 2131231555;
			
			public const int mtrl_calendar_year_selector_frame = 2131231556;
			
			public const int mtrl_card_checked_layer_id = 2131231557;
			
			public const int mtrl_child_content_container = 2131231558;
			
			public const int mtrl_internal_children_alpha_tag = 2131231559;
			
			public const int mtrl_motion_snapshot_view = 2131231560;
			
			public const int mtrl_picker_fullscreen = 2131231561;
			
			public const int mtrl_picker_header = 2131231562;
			
			public const int mtrl_picker_header_selection_text = 2131231563;
			
			public const int mtrl_picker_header_title_and_selection = 2131231564;
			
			public const int mtrl_picker_header_toggle = 2131231565;
			
			public const int mtrl_picker_text_input_date = 2131231566;
			
			public const int mtrl_picker_text_input_range_end = 2131231567;
			
			public const int mtrl_picker_text_input_range_start = 2131231568;
			
			public const int mtrl_picker_title_text = 2131231569;
			
			public const int mtrl_view_tag_bottom_padding = 2131231570;
			
			public const int multiply = 2131231571;
			
			public const int myListView = 2131231572;
			
			public const int navigation_bar_item_active_indicator_view = 2131231573;
			
			public const int navigation_bar_item_icon_container = 2131231574;
			
			public const int navigation_bar_item_icon_view = 2131231575;
			
			public const int navigation_bar_item_labels_group = 2131231576;
			
			public const int navigation_bar_item_large_label_view = 2131231577;
			
			public const int navigation_bar_item_small_label_view = 2131231578;
			
			public const int navigation_header_container = 2131231579;
			
			public const int nennwaerme_leistung_bis_edittext = 2131231580;
			
			public const int nennwaerme_leistung_bis_textview = 2131231581;
			
			public const int nennwaerme_leistung_kW_textview = 2131231582;
			
			public const int nennwaerme_leistung_textview = 2131231583;
			
			public const int nennwaerme_leistung_von_edittext = 2131231584;
			
			public const int neue_bezeichnung_edittext = 2131231585;
			
			public const int neue_bezeichnung_textview = 2131231586;
			
			public const int never = 2131231587;
			
			public const int neverCompleteToEnd = 2131231588;
			
			public const int neverCompleteToStart = 2131231589;
			
			public const int noScroll = 2131231590;
			
			public const int noState = 2131231591;
			
			public const int none = 2131231592;
			
			public const int normal = 2131231593;
			
			public const int north = 2131231594;
			
			public const int notification_background = 2131231595;
			
			public const int notification_main_column = 2131231596;
			
			public const int notification_main_column_container = 2131231597;
			
			public const int nowrap = 2131231598;
			
			public const int NO_DEBUG = 2131230730;
			
			public const int nur_fest_layout = 2131231599;
			
			public const int nur_fest_textview = 2131231600;
			
			public const int nur_oel_gas_titel_textview = 2131231601;
			
			public const int nur_oelgas_layout = 2131231602;
			
			public const int objekt_header = 2131231603;
			
			public const int oelfrei_checkbox = 2131231604;
			
			public const int oelfrei_textview = 2131231605;
			
			public const int off = 2131231606;
			
			public const int on = 2131231607;
			
			public const int onInterceptTouchReturnSwipe = 2131231608;
			
			public const int open_search_bar_text_view = 2131231609;
			
			public const int open_search_view_background = 2131231610;
			
			public const int open_search_view_clear_button = 2131231611;
			
			public const int open_search_view_content_container = 2131231612;
			
			public const int open_search_view_divider = 2131231613;
			
			public const int open_search_view_dummy_toolbar = 2131231614;
			
			public const int open_search_view_edit_text = 2131231615;
			
			public const int open_search_view_header_container = 2131231616;
			
			public const int open_search_view_root = 2131231617;
			
			public const int open_search_view_scrim = 2131231618;
			
			public const int open_search_view_search_prefix = 2131231619;
			
			public const int open_search_view_status_bar_spacer = 2131231620;
			
			public const int open_search_view_toolbar = 2131231621;
			
			public const int open_search_view_toolbar_container = 2131231622;
			
			public const int outline = 2131231623;
			
			public const int outward = 2131231624;
			
			public const int overshoot = 2131231625;
			
			public const int ozwei_bezug_edittext = 2131231626;
			
			public const int ozwei_bezug_textview = 2131231627;
			
			public const int ozwei_gehalt_edittext = 2131231628;
			
			public const int ozwei_gehalt_textview = 2131231629;
			
			public const int packed = 2131231630;
			
			public const int parallax = 2131231631;
			
			public const int parent = 2131231632;
			
			public const int parentPanel = 2131231633;
			
			public const int parentRelative = 2131231634;
			
			public const int parent_matrix = 2131231635;
			
			public const int partei_fragment = 2131231636;
			
			public const int password_toggle = 2131231637;
			
			public const int path = 2131231638;
			
			public const int pathRelative = 2131231639;
			
			public const int pdfparam1_spinner = 2131231640;
			
			public const int pdfparam1_textview = 2131231641;
			
			public const int pdfparam2_spinner = 2131231642;
			
			public const int pdfparam2_textview = 2131231643;
			
			public const int pdfparam3_spinner = 2131231644;
			
			public const int pdfparam3_textview = 2131231645;
			
			public const int peekHeight = 2131231646;
			
			public const int pellets_checkbox = 2131231647;
			
			public const int percent = 2131231648;
			
			public const int pin = 2131231649;
			
			public const int pooling_container_listener_holder_tag = 2131231650;
			
			public const int position = 2131231651;
			
			public const int postLayout = 2131231652;
			
			public const int prBar = 2131231653;
			
			public const int preise_fragment = 2131231654;
			
			public const int pressed = 2131231655;
			
			public const int previewPage = 2131231656;
			
			public const int progress_circular = 2131231657;
			
			public const int progress_horizontal = 2131231658;
			
			public const int pruefernr_spinner = 2131231659;
			
			public const int pruefernr_textview = 2131231660;
			
			public const int pruefung_titel_textview = 2131231661;
			
			public const int pruefungsdatum_mandatory = 2131231662;
			
			public const int pruefungsdatum_select_textview = 2131231663;
			
			public const int pruefungsdatum_textview = 2131231664;
			
			public const int pufferspeicher_ausreichend_textview = 2131231665;
			
			public const int pufferspeicher_edittext = 2131231666;
			
			public const int pufferspeicher_ja_radiobutton = 2131231667;
			
			public const int pufferspeicher_nein_radiobutton = 2131231668;
			
			public const int pufferspeicher_nicht_radiobutton = 2131231669;
			
			public const int pufferspeicher_radiogroup = 2131231670;
			
			public const int pufferspeicher_textview = 2131231671;
			
			public const int radio = 2131231672;
			
			public const int radioGrKe1 = 2131231673;
			
			public const int radioGroup1 = 2131231674;
			
			public const int radioGroupPflicht = 2131231675;
			
			public const int ratio = 2131231676;
			
			public const int raumheizung_checkbox = 2131231677;
			
			public const int raumheizung_textview = 2131231678;
			
			public const int rbA = 2131231679;
			
			public const int rbAdresse = 2131231680;
			
			public const int rbAufgaben = 2131231681;
			
			public const int rbB = 2131231682;
			
			public const int rbDatum = 2131231683;
			
			public const int rbErledigt = 2131231684;
			
			public const int rbFaelligkeit = 2131231685;
			
			public const int rbFarbe0 = 2131231686;
			
			public const int rbFarbe1 = 2131231687;
			
			public const int rbFarbe2 = 2131231688;
			
			public const int rbFarbe3 = 2131231689;
			
			public const int rbFavoriten = 2131231690;
			
			public const int rbG = 2131231691;
			
			public const int rbJahrAlt = 2131231692;
			
			public const int rbJahrNeu = 2131231693;
			
			public const int rbKe1 = 2131231694;
			
			public const int rbKe2 = 2131231695;
			
			public const int rbKehrbuch = 2131231696;
			
			public const int rbName = 2131231697;
			
			public const int rbObjekt = 2131231698;
			
			public const int rbObjektnr = 2131231699;
			
			public const int rbObjektpool = 2131231700;
			
			public const int rbPflicht1 = 2131231701;
			
			public const int rbPflicht2 = 2131231702;
			
			public const int rbPflicht3 = 2131231703;
			
			public const int rbReste = 2131231704;
			
			public const int rbRoute = 2131231705;
			
			/// <summary>
			/// rbSonder180, rbSonder60 and rbSonder90 take 2131231706, 2131231707 and 2131231708:
			/// text comparison puts 1 before 6 before 9, so 180 ranks below 60. rbSonderJahr
			/// follows at 2131231709 because digits sort before letters.
			/// </summary>
			public const int rbSonder180 = 2131231706;
			
			public const int rbSonder60 = 2131231707;
			
			public const int rbSonder90 = 2131231708;
			
			public const int rbSonderJahr = 2131231709;
			
			public const int rbStrasse = 2131231710;
			
			public const int rbSuche = 2131231711;
			
			public const int rbTag = 2131231712;
			
			public const int rbTermin = 2131231713;
			
			public const int rbTermine = 2131231714;
			
			/// <summary>
			/// rbmg and rbppm come after rbTermine (2131231714), at 2131231715 and 2131231716,
			/// because their lower-case third letter sorts after the capitals that start the other
			/// rb suffixes.
			/// </summary>
			public const int rbmg = 2131231715;
			
			public const int rbppm = 2131231716;
			
			public const int rectangles = 2131231717;
			
			public const int regeleinrichtung_checkbox = 2131231718;
			
			public const int regeleinrichtung_textview = 2131231719;
			
			public const int relLayoutGemacht = 2131231720;
			
			public const int relLayoutGesamt = 2131231721;
			
			public const int relLayoutZuMachen = 2131231722;
			
			public const int relTel1 = 2131231723;
			
			public const int relTel2 = 2131231724;
			
			public const int relTel3 = 2131231725;
			
			public const int relZeit = 2131231726;
			
			public const int relativeLayout1 = 2131231727;
			
			public const int report_drawn = 2131231728;
			
			public const int reserveanlage_checkbox = 2131231729;
			
			public const int reserveanlage_textview = 2131231730;
			
			public const int reverseSawtooth = 2131231731;
			
			public const int rgBrennertyp = 2131231732;
			
			public const int rgEinheit = 2131231733;
			
			public const int rgFarben = 2131231734;
			
			public const int rgJahr = 2131231735;
			
			public const int rgTerminart = 2131231736;
			
			public const int right = 2131231737;
			
			public const int rightToLeft = 2131231738;
			
			public const int right_icon = 2131231739;
			
			public const int right_side = 2131231740;
			
			public const int rlEmail = 2131231741;
			
			public const int rlFreitext = 2131231742;
			
			public const int rlMitarbeiternotiz = 2131231743;
			
			public const int rlObjekt = 2131231744;
			
			public const int rlTel1 = 2131231745;
			
			public const int rlTel2 = 2131231746;
			
			public const int rlTel3 = 2131231747;
			
			public const int rlVereinbarung = 2131231748;
			
			public const int rost_ja_radiobutton = 2131231749;
			
			public const int rost_nein_radiobutton = 2131231750;
			
			public const int rost_radiogroup = 2131231751;
			
			public const int rost_textview = 2131231752;
			
			public const int rounded = 2131231753;
			
			public const int row = 2131231754;
			
			public const int row_index_key = 2131231755;
			
			public const int row_reverse = 2131231756;
			
			public const int russzahl1_edittext = 2131231757;
			
			public const int russzahl2_edittext = 2131231758;
			
			public const int russzahl3_edittext = 2131231759;
			
			public const int russzahl4_edittext = 2131231760;
			
			public const int russzahl_textview = 2131231761;
			
			public const int save_non_transition_alpha = 2131231762;
			
			public const int save_overlay_view = 2131231763;
			
			public const int sawtooth = 2131231764;
			
			public const int scale = 2131231765;
			
			public const int screen = 2131231766;
			
			public const int scroll = 2131231767;
			
			public const int scroll1 = 2131231768;
			
			public const int scroll2 = 2131231769;
			
			public const int scroll3 = 2131231770;
			
			public const int scrollIndicatorDown = 2131231771;
			
			/// <summary>
			/// scrollIndicatorDown, scrollIndicatorUp, scrollObjekt, scrollView and scrollView1
			/// take 2131231771 to 2131231775, and scrollable comes last at 2131231776: scrollView
			/// precedes scrollView1 as its prefix, and lower-case a sorts after every capital
			/// letter.
			/// </summary>
			public const int scrollIndicatorUp = 2131231772;
			
			public const int scrollObjekt = 2131231773;
			
			public const int scrollView = 2131231774;
			
			public const int scrollView1 = 2131231775;
			
			public const int scrollable = 2131231776;
			
			public const int search_badge = 2131231777;
			
			public const int search_bar = 2131231778;
			
			public const int search_button = 2131231779;
			
			public const int search_close_btn = 2131231780;
			
			public const int search_edit_frame = 2131231781;
			
			public const int search_go_btn = 2131231782;
			
			public const int search_mag_icon = 2131231783;
			
			public const int search_plate = 2131231784;
			
			public const int search_src_text = 2131231785;
			
			public const int search_voice_btn = 2131231786;
			
			public const int select_dialog_listview = 2131231787;
			
			public const int selected = 2131231788;
			
			public const int selection_type = 2131231789;
			
			public const int sharedValueSet = 2131231790;
			
			public const int sharedValueUnset = 2131231791;
			
			public const int SHIFT = 2131230731;
			
			public const int shortcut = 2131231792;
			
			public const int showCustom = 2131231793;
			
			public const int showHome = 2131231794;
			
			public const int showTitle = 2131231795;
			
			public const int SHOW_ALL = 2131230732;
			
			public const int SHOW_PATH = 2131230733;
			
			public const int SHOW_PROGRESS = 2131230734;
			
			public const int sin = 2131231796;
			
			public const int skipCollapsed = 2131231797;
			
			public const int skipped = 2131231798;
			
			public const int slide = 2131231799;
			
			public const int snackbar_action = 2131231800;
			
			public const int snackbar_text = 2131231801;
			
			public const int snap = 2131231802;
			
			public const int snapMargins = 2131231803;
			
			public const int solaranlage_checkbox = 2131231804;
			
			public const int solaranlage_flaeche_edittext = 2131231805;
			
			public const int solaranlage_flaeche_textview = 2131231806;
			
			public const int solaranlage_textview = 2131231807;
			
			public const int sonderarbeiten_fragment = 2131231808;
			
			public const int sonstige_anmerkung_edittext = 2131231809;
			
			public const int sonstige_anmerkung_textview = 2131231810;
			
			public const int sonstiger_brennstoff_checkbox = 2131231811;
			
			public const int sonstiges_heizsystem_checkbox = 2131231812;
			
			public const int sonstiges_heizsystem_edittext = 2131231813;
			
			public const int sonstiges_heizsystem_textview = 2131231814;
			
			public const int south = 2131231815;
			
			public const int spActivityType = 2131231816;
			
			public const int spAnschluss = 2131231817;
			
			public const int spBaustoff = 2131231818;
			
			public const int spBemerkung = 2131231819;
			
			public const int spBrennstoff = 2131231820;
			
			public const int spDatum = 2131231821;
			
			public const int spErschwernis = 2131231822;
			
			public const int spFang = 2131231823;
			
			public const int spFangart = 2131231824;
			
			public const int spKategorie = 2131231825;
			
			public const int spKehrtuer = 2131231826;
			
			public const int spKehrungVon = 2131231827;
			
			public const int spKessel = 2131231828;
			
			public const int spLeistSort = 2131231829;
			
			public const int spLeistZusatz1 = 2131231830;
			
			public const int spLeistZusatz2 = 2131231831;
			
			public const int spListentyp = 2131231832;
			
			public const int spMaskeFang = 2131231833;
			
			public const int spMaskeFeuer = 2131231834;
			
			public const int spMaskeMessung = 2131231835;
			
			public const int spMitarbeiter = 2131231836;
			
			public const int spMonat = 2131231837;
			
			public const int spPartei = 2131231838;
			
			public const int spPruefer = 2131231839;
			
			public const int spPutztuer = 2131231840;
			
			public const int spRoute = 2131231841;
			
			public const int spSystem = 2131231842;
			
			public const int spTermintyp = 2131231843;
			
			public const int spUbObjekttyp = 2131231844;
			
			public const int spUbPartei = 2131231845;
			
			public const int spUntAuswahl = 2131231846;
			
			public const int spWunschtag = 2131231847;
			
			public const int spZustaendig = 2131231848;
			
			public const int space1 = 2131231849;
			
			public const int space_around = 2131231850;
			
			public const int space_between = 2131231851;
			
			public const int space_evenly = 2131231852;
			
			public const int spacer = 2131231853;
			
			public const int special_effects_controller_view_tag = 2131231854;
			
			public const int spline = 2131231855;
			
			public const int split_action_bar = 2131231856;
			
			public const int spread = 2131231857;
			
			public const int spread_inside = 2131231858;
			
			public const int spring = 2131231859;
			
			public const int square = 2131231860;
			
			public const int src_atop = 2131231861;
			
			public const int src_in = 2131231862;
			
			public const int src_over = 2131231863;
			
			public const int standard = 2131231864;
			
			public const int start = 2131231865;
			
			public const int startHorizontal = 2131231866;
			
			public const int startToEnd = 2131231867;
			
			public const int startVertical = 2131231868;
			
			public const int staticLayout = 2131231869;
			
			public const int staticPostLayout = 2131231870;
			
			public const int statusSpinner = 2131231871;
			
			public const int stop = 2131231872;
			
			public const int stretch = 2131231873;
			
			public const int stueckholz_checkbox = 2131231874;
			
			public const int submenuarrow = 2131231875;
			
			public const int submit_area = 2131231876;
			
			public const int supportScrollUp = 2131231877;
			
			public const int SYM = 2131230735;
			
			public const int tabBackground = 2131231878;
			
			public const int tabIcon = 2131231879;
			
			public const int tabMode = 2131231880;
			
			public const int tabRecyclerView = 2131231881;
			
			public const int tabTitle = 2131231882;
			
			public const int tab_layout = 2131231883;
			
			public const int tag_accessibility_actions = 2131231884;
			
			public const int tag_accessibility_clickable_spans = 2131231885;
			
			public const int tag_accessibility_heading = 2131231886;
			
			public const int tag_accessibility_pane_title = 2131231887;
			
			public const int tag_on_apply_window_listener = 2131231888;
			
			public const int tag_on_receive_content_listener = 2131231889;
			
			public const int tag_on_receive_content_mime_types = 2131231890;
			
			public const int tag_screen_reader_focusable = 2131231891;
			
			public const int tag_state_description = 2131231892;
			
			public const int tag_transition_group = 2131231893;
			
			public const int tag_unhandled_key_event_manager = 2131231894;
			
			public const int tag_unhandled_key_listeners = 2131231895;
			
			public const int tag_window_insets_animation_callback = 2131231896;
			
			public const int tbAdresse = 2131231897;
			
			public const int tbArbeitszeit = 2131231898;
			
			public const int tbErledigt = 2131231899;
			
			public const int tbFaellig = 2131231900;
			
			public const int tbGesamt = 2131231901;
			
			public const int tbLeer = 2131231902;
			
			public const int tbListentyp = 2131231903;
			
			public const int tbName = 2131231904;
			
			public const int tbNichtFaellig = 2131231905;
			
			public const int tbObjekte = 2131231906;
			
			public const int tbOffen = 2131231907;
			
			public const int tbVerweigerung = 2131231908;
			
			public const int temp_diff_textview = 2131231909;
			
			public const int temp_diff_value_textview = 2131231910;
			
			public const int termine_fragment = 2131231911;
			
			public const int text = 2131231912;
			
			public const int text2 = 2131231913;
			
			public const int textEnd = 2131231914;
			
			public const int textSpacerNoButtons = 2131231915;
			
			public const int textSpacerNoTitle = 2131231916;
			
			public const int textStart = 2131231917;
			
			public const int textTop = 2131231918;
			
			public const int textV1 = 2131231919;
			
			/// <summary>
			/// textView1 (2131231920), textView10 (2131231921) and textView13 (2131231922) come
			/// before textView2 (2131231923); textView9 ends the digit suffixes at 2131231929, and
			/// textViewA4 follows at 2131231930.
			/// </summary>
			public const int textView1 = 2131231920;
			
			public const int textView10 = 2131231921;
			
			public const int textView13 = 2131231922;
			
			public const int textView2 = 2131231923;
			
			public const int textView3 = 2131231924;
			
			public const int textView4 = 2131231925;
			
			public const int textView5 = 2131231926;
			
			public const int textView7 = 2131231927;
			
			public const int textView8 = 2131231928;
			
			public const int textView9 = 2131231929;
			
			public const int textViewA4 = 2131231930;
			
			public const int textViewKategorie = 2131231931;
			
			public const int textViewKr = 2131231932;
			
			public const int textViewKt = 2131231933;
			
			public const int textViewMaskeFang = 2131231934;
			
			public const int textViewMaskeFeuer = 2131231935;
			
			public const int textViewMaskeMessung = 2131231936;
			
			public const int textViewSms = 2131231937;
			
			public const int textViewaz = 2131231938;
			
			public const int text_input_end_icon = 2131231939;
			
			public const int text_input_error_icon = 2131231940;
			
			public const int text_input_start_icon = 2131231941;
			
			public const int textinput_counter = 2131231942;
			
			public const int textinput_error = 2131231943;
			
			public const int textinput_helper_text = 2131231944;
			
			public const int textinput_placeholder = 2131231945;
			
			public const int textinput_prefix_text = 2131231946;
			
			public const int textinput_suffix_text = 2131231947;
			
			public const int time = 2131231948;
			
			public const int title = 2131231949;
			
			public const int titleDividerNoCustom = 2131231950;
			
			/// <summary>
			/// TitlesList holds 2131230739, the last value of the upper-case run, while
			/// title_textview close by holds 2131231953; names whose first letter differs only in
			/// case land in different runs.
			/// </summary>
			public const int TitlesList = 2131230739;
			
			public const int title_img = 2131231951;
			
			public const int title_template = 2131231952;
			
			public const int title_textview = 2131231953;
			
			public const int titles_fragment = 2131231954;
			
			public const int toggle = 2131231955;
			
			public const int toolbar = 2131231956;
			
			public const int top = 2131231957;
			
			public const int topPanel = 2131231958;
			
			/// <summary>
			/// TOP_END and TOP_START take 2131230737 and 2131230738, directly after
			/// SpeichernButton, though both are written among the t-names.
			/// </summary>
			public const int TOP_END = 2131230737;
			
			public const int TOP_START = 2131230738;
			
			public const int touch_outside = 2131231959;
			
			public const int transitionToEnd = 2131231960;
			
			public const int transitionToStart = 2131231961;
			
			public const int transition_current_scene = 2131231962;
			
			public const int transition_layout_save = 2131231963;
			
			public const int transition_position = 2131231964;
			
			public const int transition_scene_layoutid_cache = 2131231965;
			
			public const int transition_transform = 2131231966;
			
			public const int triangle = 2131231967;
			
			public const int tvActivityType = 2131231968;
			
			public const int tvAnrede = 2131231969;
			
			public const int tvAnwesend = 2131231970;
			
			public const int tvAttachedFotos = 2131231971;
			
			public const int tvAufn1 = 2131231972;
			
			public const int tvBaujahr = 2131231973;
			
			public const int tvBehebungsdatum = 2131231974;
			
			public const int tvBenutzer = 2131231975;
			
			public const int tvBetrag = 2131231976;
			
			public const int tvBezeichnung = 2131231977;
			
			public const int tvBic = 2131231978;
			
			public const int tvBisDatum = 2131231979;
			
			public const int tvBisObjekt = 2131231980;
			
			public const int tvBisZeit = 2131231981;
			
			public const int tvBruttoNetto = 2131231982;
			
			public const int tvBruttoNettoSumme = 2131231983;
			
			public const int tvCeZeichen = 2131231984;
			
			public const int tvClicked = 2131231985;
			
			public const int tvCreditorId = 2131231986;
			
			public const int tvDatum = 2131231987;
			
			public const int tvDbVersion = 2131231988;
			
			public const int tvDevice = 2131231989;
			
			public const int tvDeviceId = 2131231990;
			
			public const int tvDeviceName = 2131231991;
			
			public const int tvDurchm1 = 2131231992;
			
			public const int tvDurchm2 = 2131231993;
			
			public const int tvEinheit = 2131231994;
			
			public const int tvEmail = 2131231995;
			
			public const int tvEmail2 = 2131231996;
			
			public const int tvErfassungsart = 2131231997;
			
			public const int tvErfassungsdatum = 2131231998;
			
			public const int tvExclTermintypen = 2131231999;
			
			public const int tvFanghoehe = 2131232000;
			
			public const int tvFarben = 2131232001;
			
			public const int tvFirmaAdresse = 2131232002;
			
			public const int tvFirmaName = 2131232003;
			
			public const int tvFirmaName2 = 2131232004;
			
			public const int tvFrist = 2131232005;
			
			public const int tvGeschoss = 2131232006;
			
			public const int tvGm = 2131232007;
			
			public const int tvHersteller = 2131232008;
			
			public const int tvHilfe = 2131232009;
			
			public const int tvHnr = 2131232010;
			
			public const int tvIban = 2131232011;
			
			public const int tvId = 2131232012;
			
			public const int tvInfo = 2131232013;
			
			public const int tvJahr = 2131232014;
			
			public const int tvKategorie = 2131232015;
			
			public const int tvKehrschema = 2131232016;
			
			public const int tvKennung = 2131232017;
			
			public const int tvKennungBez = 2131232018;
			
			public const int tvKennungObjekt = 2131232019;
			
			public const int tvLeistung = 2131232020;
			
			public const int tvLfdNr = 2131232021;
			
			public const int tvListentitel = 2131232022;
			
			public const int tvMandatId = 2131232023;
			
			public const int tvMitarbeiter = 2131232024;
			
			public const int tvMitarbeiternotiz = 2131232025;
			
			public const int tvName1 = 2131232026;
			
			public const int tvName2 = 2131232027;
			
			public const int tvName3 = 2131232028;
			
			public const int tvNotiz = 2131232029;
			
			public const int tvNr = 2131232030;
			
			public const int tvObjekt = 2131232031;
			
			public const int tvOrt = 2131232032;
			
			public const int tvPartei = 2131232033;
			
			public const int tvPauschale = 2131232034;
			
			public const int tvPeriode = 2131232035;
			
			public const int tvPlz = 2131232036;
			
			public const int tvPreis = 2131232037;
			
			public const int tvProgVersion = 2131232038;
			
			public const int tvRechnungsText = 2131232039;
			
			public const int tvRecord = 2131232040;
			
			public const int tvSachverst = 2131232041;
			
			public const int tvSms = 2131232042;
			
			public const int tvSonst = 2131232043;
			
			public const int tvSonst1 = 2131232044;
			
			public const int tvSonstPflicht = 2131232045;
			
			public const int tvSql = 2131232046;
			
			public const int tvStart = 2131232047;
			
			public const int tvStatus = 2131232048;
			
			public const int tvStatus1 = 2131232049;
			
			public const int tvStatus2 = 2131232050;
			
			public const int tvStatus3 = 2131232051;
			
			public const int tvStiege = 2131232052;
			
			public const int tvStk = 2131232053;
			
			public const int tvStrasse = 2131232054;
			
			public const int tvSuchcode = 2131232055;
			
			public const int tvSuche = 2131232056;
			
			public const int tvSumme = 2131232057;
			
			public const int tvTCDuration = 2131232058;
			
			public const int tvTCDurationTitle = 2131232059;
			
			public const int tvTel1 = 2131232060;
			
			public const int tvTel2 = 2131232061;
			
			public const int tvTel3 = 2131232062;
			
			public const int tvText = 2131232063;
			
			public const int tvTimeChim = 2131232064;
			
			public const int tvTitel = 2131232065;
			
			public const int tvTuer = 2131232066;
			
			/// <summary>
			/// tvTyp holds 2131232067 and tvType 2131232068: tvTyp is a prefix of tvType, and a
			/// prefix sorts before any longer name that starts with it.
			/// </summary>
			public const int tvTyp = 2131232067;
			
			public const int tvType = 2131232068;
			
			public const int tvUText = 2131232069;
			
			public const int tvUbArt = 2131232070;
			
			public const int tvUnterschrift = 2131232071;
			
			public const int tvVereinbarung = 2131232072;
			
			public const int tvVersion = 2131232073;
			
			public const int tvVonDatum = 2131232074;
			
			public const int tvVonObjekt = 2131232075;
			
			public const int tvVonZeit = 2131232076;
			
			public const int tvVorname = 2131232077;
			
			public const int tvWt1 = 2131232078;
			
			public const int tvZText = 2131232079;
			
			public const int tvZuschlag = 2131232080;
			
			public const int tv_frmtitle = 2131232081;
			
			public const int tvbildq = 2131232082;
			
			/// <summary>
			/// tvc1 (2131232083) is followed by tvc10 to tvc12 (2131232084 to 2131232086), and tvc2
			/// comes only at 2131232087, so the suffix number cannot serve as an offset from tvc1.
			/// </summary>
			public const int tvc1 = 2131232083;
			
			public const int tvc10 = 2131232084;
			
			public const int tvc11 = 2131232085;
			
			public const int tvc12 = 2131232086;
			
			public const int tvc2 = 2131232087;
			
			public const int tvc3 = 2131232088;
			
			public const int tvc4 = 2131232089;
			
			public const int tvc5 = 2131232090;
			
			public const int tvc6 = 2131232091;
			
			public const int tvc7 = 2131232092;
			
			public const int tvc8 = 2131232093;
			
			public const int tvc9 = 2131232094;
			
			/// <summary>
			/// tx1 and tx2 take 2131232095 and 2131232096, ahead of txAlAdresse (2131232097),
			/// because digits sort before capital letters.
			/// </summary>
			public const int tx1 = 2131232095;
			
			public const int tx2 = 2131232096;
			
			public const int txAlAdresse = 2131232097;
			
			public const int txAlAnzahlVon = 2131232098;
			
			public const int txAlDatum = 2131232099;
			
			public const int txAlName = 2131232100;
			
			public const int txAlName2 = 2131232101;
			
			public const int txAlObjektNr = 2131232102;
			
			public const int txAlTariftyp = 2131232103;
			
			public const int txAlText = 2131232104;
			
			public const int txAlZusatzinfo = 2131232105;
			
			public const int txBaustoff = 2131232106;
			
			public const int txBezahlt = 2131232107;
			
			public const int txBezeichnung = 2131232108;
			
			public const int txBfArt = 2131232109;
			
			public const int txBfDatum = 2131232110;
			
			public const int txBfLetzteAenderung = 2131232111;
			
			public const int txBfName = 2131232112;
			
			public const int txBfNr = 2131232113;
			
			public const int txBrutto = 2131232114;
			
			public const int txDatumTitle = 2131232115;
			
			public const int txDurchm = 2131232116;
			
			public const int txEmail = 2131232117;
			
			public const int txErstelldatum = 2131232118;
			
			public const int txFaBezeichnung = 2131232119;
			
			public const int txFaNr = 2131232120;
			
			public const int txFeAnlNr = 2131232121;
			
			public const int txFeBaujahr = 2131232122;
			
			public const int txFeBezeichnung = 2131232123;
			
			public const int txFeBrennstoff = 2131232124;
			
			public const int txFeHersteller = 2131232125;
			
			public const int txFeKw = 2131232126;
			
			public const int txFeLage = 2131232127;
			
			public const int txFeMessung = 2131232128;
			
			public const int txFeNr = 2131232129;
			
			public const int txFeParteiname = 2131232130;
			
			public const int txFeTuer = 2131232131;
			
			public const int txFeType = 2131232132;
			
			public const int txFrist = 2131232133;
			
			public const int txHlPreis = 2131232134;
			
			public const int txHoehe = 2131232135;
			
			public const int txInMitarbeiternotiz = 2131232136;
			
			public const int txInText = 2131232137;
			
			public const int txInVereinbarung = 2131232138;
			
			public const int txInhalt = 2131232139;
			
			public const int txKennung = 2131232140;
			
			public const int txKesaHersteller = 2131232141;
			
			public const int txKesaType = 2131232142;
			
			public const int txKunde = 2131232143;
			
			public const int txLine = 2131232144;
			
			public const int txLine2 = 2131232145;
			
			public const int txLstBezeichnung = 2131232146;
			
			public const int txLstKehrungen = 2131232147;
			
			public const int txLstStk = 2131232148;
			
			public const int txLstText = 2131232149;
			
			public const int txLstText1 = 2131232150;
			
			public const int txLstText2 = 2131232151;
			
			public const int txMaInhalt = 2131232152;
			
			public const int txMaMangelNr = 2131232153;
			
			public const int txMaTitel = 2131232154;
			
			public const int txMdInhalt = 2131232155;
			
			public const int txMdLebensgefahr = 2131232156;
			
			public const int txMdNummer = 2131232157;
			
			public const int txMdTitel = 2131232158;
			
			public const int txMdVorschlag = 2131232159;
			
			public const int txMgInhalt = 2131232160;
			
			public const int txMgNr = 2131232161;
			
			public const int txMgTitel = 2131232162;
			
			public const int txMitarbeiter = 2131232163;
			
			public const int txNetto = 2131232164;
			
			public const int txObInfo1 = 2131232165;
			
			public const int txObInfo2 = 2131232166;
			
			public const int txObInfo3 = 2131232167;
			
			public const int txOdAdresse = 2131232168;
			
			public const int txOdDatum = 2131232169;
			
			public const int txOdFreitext = 2131232170;
			
			public const int txOdKehrbuch = 2131232171;
			
			public const int txOdName = 2131232172;
			
			public const int txOdName2 = 2131232173;
			
			public const int txOdName3 = 2131232174;
			
			public const int txOdObjektNr = 2131232175;
			
			public const int txOdOrt = 2131232176;
			
			public const int txOdPartei = 2131232177;
			
			public const int txPaName = 2131232178;
			
			public const int txPaNr = 2131232179;
			
			public const int txPaStGeTuer = 2131232180;
			
			public const int txProz = 2131232181;
			
			public const int txReferenz = 2131232182;
			
			public const int txStatus = 2131232183;
			
			public const int txStk = 2131232184;
			
			public const int txSumme = 2131232185;
			
			public const int txSystem = 2131232186;
			
			public const int txTeBezeichnung = 2131232187;
			
			public const int txTeDatum = 2131232188;
			
			public const int txTeText = 2131232189;
			
			public const int txTeTyp = 2131232190;
			
			public const int txTel1 = 2131232191;
			
			public const int txTel2 = 2131232192;
			
			public const int txTel3 = 2131232193;
			
			public const int txWarndatum = 2131232194;
			
			public const int txZuordnung = 2131232195;
			
			public const int txZustaendig = 2131232196;
			
			/// <summary>
			/// txbfDatum (2131232197) and txBfDatum (2131232110) are distinct identifiers because
			/// C# names are case-sensitive; using one in place of the other compiles without error
			/// and yields a different number. The same holds for txbfName (2131232198) and txBfName
			/// (2131232112).
			/// </summary>
			public const int txbfDatum = 2131232197;
			
			public const int txbfName = 2131232198;
			
			public const int txbfVersion = 2131232199;
			
			public const int txbfVorlage = 2131232200;
			
			public const int txfmDatum = 2131232201;
			
			public const int txfmGroesse = 2131232202;
			
			public const int txfmName = 2131232203;
			
			/// <summary>
			/// txtFangFeuer, 2131232204, comes after txfmName (2131232203): after tx, f sorts
			/// before t, so it follows the txfm names.
			/// </summary>
			public const int txtFangFeuer = 2131232204;
			
			public const int txttitle = 2131232205;
			
			public const int type_brenner_edittext = 2131232206;
			
			public const int type_edittext = 2131232207;
			
			public const int type_textview = 2131232208;
			
			public const int typenschild_checkbox = 2131232209;
			
			public const int typenschild_textview = 2131232210;
			
			public const int ueberpruefung_fragment = 2131232211;
			
			/// <summary>
			/// unchecked is a reserved keyword like checked, so the member is reachable only as
			/// Resource.Id.@unchecked; its value is 2131232212.
			/// </summary>
			public const int @unchecked = 2131232212;
			
			public const int uniform = 2131232213;
			
			public const int unlabeled = 2131232214;
			
			public const int up = 2131232215;
			
			public const int useLogo = 2131232216;
			
			public const int verbindungsstueck_ok_ja_radiobutton = 2131232217;
			
			public const int verbindungsstueck_ok_nein_radiobutton = 2131232218;
			
			public const int verbindungsstueck_ok_radiogroup = 2131232219;
			
			public const int verbindungsstueck_ok_textview = 2131232220;
			
			public const int verbrennungslufttemp_edittext = 2131232221;
			
			public const int verbrennungslufttemp_textview = 2131232222;
			
			public const int verlust_berechnet_textview = 2131232223;
			
			public const int verlust_berechnet_value_textview = 2131232224;
			
			public const int verlust_edittext = 2131232225;
			
			public const int verlust_textview = 2131232226;
			
			public const int vertical_only = 2131232227;
			
			public const int view1 = 2131232228;
			
			public const int view_offset_helper = 2131232229;
			
			public const int view_pager = 2131232230;
			
			public const int view_transition = 2131232231;
			
			public const int view_tree_lifecycle_owner = 2131232232;
			
			public const int view_tree_on_back_pressed_dispatcher_owner = 2131232233;
			
			public const int view_tree_saved_state_registry_owner = 2131232234;
			
			public const int view_tree_view_model_store_owner = 2131232235;
			
			public const int visible = 2131232236;
			
			public const int visible_removing_fragment_view_tag = 2131232237;
			
			public const int vorlage_img = 2131232238;
			
			public const int vorlage_infotext_textview = 2131232239;
			
			public const int vorlage_textview = 2131232240;
			
			public const int vorlagen_spinner = 2131232241;
			
			public const int vorlagen_textview = 2131232242;
			
			public const int vorlrfg_textview = 2131232243;
			
			/// <summary>
			/// w_type_actv holds 2131232244, just below waermepumpe_checkbox (2131232245), because
			/// the underscore (0x5F) after w sorts before a (0x61).
			/// </summary>
			public const int w_type_actv = 2131232244;
			
			public const int waermepumpe_checkbox = 2131232245;
			
			public const int waermepumpe_textview = 2131232246;
			
			public const int warmwasser_checkbox = 2131232247;
			
			public const int warmwasser_textview = 2131232248;
			
			public const int west = 2131232249;
			
			/// <summary>
			/// withinBounds is declared first of the with names but holds the largest value of
			/// them, 2131232252: withText (capital T, 0x54) takes 2131232250 and with_icon
			/// (underscore, 0x5F) takes 2131232251, both below i (0x69).
			/// </summary>
			public const int withinBounds = 2131232252;
			
			public const int withText = 2131232250;
			
			public const int with_icon = 2131232251;
			
			public const int wrap = 2131232253;
			
			public const int wrap_content = 2131232254;
			
			public const int wrap_content_constrained = 2131232255;
			
			public const int wrap_reverse = 2131232256;
			
			public const int x_left = 2131232257;
			
			public const int x_right = 2131232258;
			
			public const int zugregler_ja_radiobutton = 2131232259;
			
			public const int zugregler_nein_radiobutton = 2131232260;
			
			public const int zugregler_radiogroup = 2131232261;
			
			public const int zugregler_textview = 2131232262;
			
			public const int zugregler_undefiniert_radiobutton = 2131232263;
			
			public const int zul_brennstoff_ja_radiobutton = 2131232264;
			
			public const int zul_brennstoff_nein_radiobutton = 2131232265;
			
			public const int zul_brennstoff_radiogroup = 2131232266;
			
			public const int zul_brennstoff_textview = 2131232267;
			
			/// <summary>
			/// zulaessige_brennstoffe_button holds 2131232268, the largest value in the class. It
			/// lies 16251379 below Int32.MaxValue (2147483647), so every value stays positive in an
			/// int, and counting from 2131230720 up to this one gives 1549 consecutive numbers.
			/// </summary>
			public const int zulaessige_brennstoffe_button = 2131232268;
		}
	}
}
#pragma warning restore 1591
