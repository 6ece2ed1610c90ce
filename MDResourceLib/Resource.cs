#pragma warning disable 1591

namespace MDResourceLib {
	[System.CodeDom.Compiler.GeneratedCodeAttribute ("Xamarin.Android.Build.Tasks", "13.2.2.120")]
	public class Resource {
		
		static Resource ()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues ();
		}
		
		public class Attribute {
			
			static Attribute ()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues ();
			}
			
			private Attribute ()
			{
			}
		}
		
		public class Drawable {
			
			// aapt resource value: 0x7f070000
			public static int add_fang = 2130771968;
			
			// aapt resource value: 0x7f070001
			public static int add_feuerstaette = 2130771969;
			
			// aapt resource value: 0x7f070002
			public static int add_messung = 2130771970;
			
			// aapt resource value: 0x7f070003
			public static int AppIcon = 2130771971;
			
			// aapt resource value: 0x7f070004
			public static int ArrowDown = 2130771972;
			
			// aapt resource value: 0x7f070005
			public static int ArrowUp = 2130771973;
			
			// aapt resource value: 0x7f070006
			public static int Auge = 2130771974;
			
			// aapt resource value: 0x7f070007
			public static int BackIcon = 2130771975;
			
			// aapt resource value: 0x7f070008
			public static int Befund = 2130771976;
			
			// aapt resource value: 0x7f070009
			public static int BlauHaken = 2130771977;
			
			// aapt resource value: 0x7f07000a
			public static int brenner_small = 2130771978;
			
			// aapt resource value: 0x7f07000b
			public static int calculated = 2130771979;
			
			// aapt resource value: 0x7f07000c
			public static int calendar = 2130771980;
			
			// aapt resource value: 0x7f07000d
			public static int Cancel = 2130771981;
			
			// aapt resource value: 0x7f07000e
			public static int Cash = 2130771982;
			
			// aapt resource value: 0x7f07000f
			public static int checkbox_checked = 2130771983;
			
			// aapt resource value: 0x7f070010
			public static int checkbox_unchecked = 2130771984;
			
			// aapt resource value: 0x7f070011
			public static int checkbox_unknown = 2130771985;
			
			// aapt resource value: 0x7f070012
			public static int Checked = 2130771986;
			
			// aapt resource value: 0x7f070013
			public static int checks = 2130771987;
			
			// aapt resource value: 0x7f070014
			public static int clock = 2130771988;
			
			// aapt resource value: 0x7f070015
			public static int creditcard = 2130771989;
			
			// aapt resource value: 0x7f070016
			public static int Delete = 2130771990;
			
			// aapt resource value: 0x7f070017
			public static int drop = 2130771991;
			
			// aapt resource value: 0x7f070018
			public static int Edit = 2130771992;
			
			// aapt resource value: 0x7f070019
			public static int edit_messung = 2130771993;
			
			// aapt resource value: 0x7f07001a
			public static int emission = 2130771994;
			
			// aapt resource value: 0x7f07001b
			public static int emission_orig = 2130771995;
			
			// aapt resource value: 0x7f07001c
			public static int Evidenz = 2130771996;
			
			// aapt resource value: 0x7f07001d
			public static int Evidenz100 = 2130771997;
			
			// aapt resource value: 0x7f07001e
			public static int Evidenz111 = 2130771998;
			
			// aapt resource value: 0x7f07001f
			public static int Evidenz2 = 2130771999;
			
			// aapt resource value: 0x7f070020
			public static int Evidenz4 = 2130772000;
			
			// aapt resource value: 0x7f070021
			public static int Evidenz5 = 2130772001;
			
			// aapt resource value: 0x7f070022
			public static int Evidenz6 = 2130772002;
			
			// aapt resource value: 0x7f070023
			public static int exclamationmarkgreen = 2130772003;
			
			// aapt resource value: 0x7f070024
			public static int eye = 2130772004;
			
			// aapt resource value: 0x7f070025
			public static int Fang = 2130772005;
			
			// aapt resource value: 0x7f070026
			public static int Favourites = 2130772006;
			
			// aapt resource value: 0x7f070027
			public static int FavouritesRemove = 2130772007;
			
			// aapt resource value: 0x7f070028
			public static int Fest = 2130772008;
			
			// aapt resource value: 0x7f070029
			public static int Feuer = 2130772009;
			
			// aapt resource value: 0x7f07002a
			public static int Folder = 2130772010;
			
			// aapt resource value: 0x7f07002b
			public static int FolderEmpty = 2130772011;
			
			// aapt resource value: 0x7f07002c
			public static int FolderOpen = 2130772012;
			
			// aapt resource value: 0x7f07002d
			public static int Foto = 2130772013;
			
			// aapt resource value: 0x7f07002e
			public static int Frei = 2130772014;
			
			// aapt resource value: 0x7f07002f
			public static int frmvorlage = 2130772015;
			
			// aapt resource value: 0x7f070030
			public static int FullScreen = 2130772016;
			
			// aapt resource value: 0x7f070031
			public static int Gas = 2130772017;
			
			// aapt resource value: 0x7f070032
			public static int googlemaps = 2130772018;
			
			// aapt resource value: 0x7f070033
			public static int gotopdf = 2130772019;
			
			// aapt resource value: 0x7f070034
			public static int Guthaben = 2130772020;
			
			// aapt resource value: 0x7f070035
			public static int Icon = 2130772021;
			
			// aapt resource value: 0x7f070036
			public static int importData = 2130772022;
			
			// aapt resource value: 0x7f070037
			public static int Information = 2130772023;
			
			// aapt resource value: 0x7f070038
			public static int Kehrauswahl = 2130772024;
			
			// aapt resource value: 0x7f070039
			public static int kontakt = 2130772025;
			
			// aapt resource value: 0x7f07003a
			public static int Left = 2130772026;
			
			// aapt resource value: 0x7f07003b
			public static int Leistung = 2130772027;
			
			// aapt resource value: 0x7f07003c
			public static int ListAction = 2130772028;
			
			// aapt resource value: 0x7f07003d
			public static int ListeLaden = 2130772029;
			
			// aapt resource value: 0x7f07003e
			public static int lookat = 2130772030;
			
			// aapt resource value: 0x7f07003f
			public static int Mangel = 2130772031;
			
			// aapt resource value: 0x7f070040
			public static int Mangel0 = 2130772032;
			
			// aapt resource value: 0x7f070041
			public static int Mangel1 = 2130772033;
			
			// aapt resource value: 0x7f070042
			public static int Mangel2 = 2130772034;
			
			// aapt resource value: 0x7f070043
			public static int Mangel3 = 2130772035;
			
			// aapt resource value: 0x7f070044
			public static int Mangel4 = 2130772036;
			
			// aapt resource value: 0x7f070045
			public static int Mangel5 = 2130772037;
			
			// aapt resource value: 0x7f070046
			public static int Mangel6 = 2130772038;
			
			// aapt resource value: 0x7f070047
			public static int Minus = 2130772039;
			
			// aapt resource value: 0x7f070048
			public static int Mitarbeiternotiz = 2130772040;
			
			// aapt resource value: 0x7f070049
			public static int MobileChim = 2130772041;
			
			// aapt resource value: 0x7f07004a
			public static int MoveLeft = 2130772042;
			
			// aapt resource value: 0x7f07004b
			public static int MoveRight = 2130772043;
			
			// aapt resource value: 0x7f07004c
			public static int nofile = 2130772044;
			
			// aapt resource value: 0x7f07004d
			public static int Notes = 2130772045;
			
			// aapt resource value: 0x7f07004e
			public static int Notiz = 2130772046;
			
			// aapt resource value: 0x7f07004f
			public static int Notizzettel = 2130772047;
			
			// aapt resource value: 0x7f070050
			public static int NotOk = 2130772048;
			
			// aapt resource value: 0x7f070051
			public static int Objektstamm = 2130772049;
			
			// aapt resource value: 0x7f070052
			public static int Oel = 2130772050;
			
			// aapt resource value: 0x7f070053
			public static int OK = 2130772051;
			
			// aapt resource value: 0x7f070054
			public static int OpenBefund = 2130772052;
			
			// aapt resource value: 0x7f070055
			public static int Options = 2130772053;
			
			// aapt resource value: 0x7f070056
			public static int Partei = 2130772054;
			
			// aapt resource value: 0x7f070057
			public static int pdf = 2130772055;
			
			// aapt resource value: 0x7f070058
			public static int pdftemplate = 2130772056;
			
			// aapt resource value: 0x7f070059
			public static int pdfvorlage = 2130772057;
			
			// aapt resource value: 0x7f07005a
			public static int phonesmall = 2130772058;
			
			// aapt resource value: 0x7f07005b
			public static int Plus = 2130772059;
			
			// aapt resource value: 0x7f07005c
			public static int preview = 2130772060;
			
			// aapt resource value: 0x7f07005d
			public static int print = 2130772061;
			
			// aapt resource value: 0x7f07005e
			public static int pruefung = 2130772062;
			
			// aapt resource value: 0x7f07005f
			public static int RechAdr = 2130772063;
			
			// aapt resource value: 0x7f070060
			public static int remove = 2130772064;
			
			// aapt resource value: 0x7f070061
			public static int RequestBefund = 2130772065;
			
			// aapt resource value: 0x7f070062
			public static int Right = 2130772066;
			
			// aapt resource value: 0x7f070063
			public static int RightMore = 2130772067;
			
			// aapt resource value: 0x7f070064
			public static int RotateScreen = 2130772068;
			
			// aapt resource value: 0x7f070065
			public static int Rueckstand = 2130772069;
			
			// aapt resource value: 0x7f070066
			public static int save = 2130772070;
			
			// aapt resource value: 0x7f070067
			public static int Settings = 2130772071;
			
			// aapt resource value: 0x7f070068
			public static int shape_adresse = 2130772072;
			
			// aapt resource value: 0x7f070069
			public static int shape_arbeitsliste = 2130772073;
			
			// aapt resource value: 0x7f07006a
			public static int shape_button = 2130772074;
			
			// aapt resource value: 0x7f07006b
			public static int shape_circle = 2130772075;
			
			// aapt resource value: 0x7f07006c
			public static int shape_detail = 2130772076;
			
			// aapt resource value: 0x7f07006d
			public static int shape_dropdownselector = 2130772077;
			
			// aapt resource value: 0x7f07006e
			public static int shape_edit = 2130772078;
			
			// aapt resource value: 0x7f07006f
			public static int shape_edit_mandatory = 2130772079;
			
			// aapt resource value: 0x7f070070
			public static int shape_emptyitem = 2130772080;
			
			// aapt resource value: 0x7f070071
			public static int shape_formular = 2130772081;
			
			// aapt resource value: 0x7f070072
			public static int shape_formulardisabledtitle = 2130772082;
			
			// aapt resource value: 0x7f070073
			public static int shape_formulartitle = 2130772083;
			
			// aapt resource value: 0x7f070074
			public static int shape_frmspinner = 2130772084;
			
			// aapt resource value: 0x7f070075
			public static int shape_frmspinner_mandatory = 2130772085;
			
			// aapt resource value: 0x7f070076
			public static int shape_frmtabtitle_base = 2130772086;
			
			// aapt resource value: 0x7f070077
			public static int shape_frmtabtitle_mandatory = 2130772087;
			
			// aapt resource value: 0x7f070078
			public static int shape_frmtabtitle_mandatory_selected = 2130772088;
			
			// aapt resource value: 0x7f070079
			public static int shape_frmtabtitle_selected = 2130772089;
			
			// aapt resource value: 0x7f07007a
			public static int shape_header = 2130772090;
			
			// aapt resource value: 0x7f07007b
			public static int shape_hinweisbutton = 2130772091;
			
			// aapt resource value: 0x7f07007c
			public static int shape_linearlayout = 2130772092;
			
			// aapt resource value: 0x7f07007d
			public static int shape_linearlayoutmandatory = 2130772093;
			
			// aapt resource value: 0x7f07007e
			public static int shape_linearlayoutsmall = 2130772094;
			
			// aapt resource value: 0x7f07007f
			public static int shape_param = 2130772095;
			
			// aapt resource value: 0x7f070080
			public static int shape_rechadresse = 2130772096;
			
			// aapt resource value: 0x7f070081
			public static int shape_searchbutton = 2130772097;
			
			// aapt resource value: 0x7f070082
			public static int shape_selected = 2130772098;
			
			// aapt resource value: 0x7f070083
			public static int shape_smallbutton = 2130772099;
			
			// aapt resource value: 0x7f070084
			public static int shape_speedbutton = 2130772100;
			
			// aapt resource value: 0x7f070085
			public static int shape_title = 2130772101;
			
			// aapt resource value: 0x7f070086
			public static int shape_title_small = 2130772102;
			
			// aapt resource value: 0x7f070087
			public static int show_messungen = 2130772103;
			
			// aapt resource value: 0x7f070088
			public static int SketchChimIcon = 2130772104;
			
			// aapt resource value: 0x7f070089
			public static int SketchChimIcon_Small = 2130772105;
			
			// aapt resource value: 0x7f07008a
			public static int Sms = 2130772106;
			
			// aapt resource value: 0x7f07008b
			public static int splash_background = 2130772107;
			
			// aapt resource value: 0x7f07008c
			public static int splash_background_large = 2130772108;
			
			// aapt resource value: 0x7f07008d
			public static int startupscreen = 2130772109;
			
			// aapt resource value: 0x7f07008e
			public static int statistics = 2130772110;
			
			// aapt resource value: 0x7f07008f
			public static int Suchen = 2130772111;
			
			// aapt resource value: 0x7f070090
			public static int Synchronize = 2130772112;
			
			// aapt resource value: 0x7f070091
			public static int TextSelectorColor = 2130772113;
			
			// aapt resource value: 0x7f070092
			public static int TimeChimIcon = 2130772114;
			
			// aapt resource value: 0x7f070093
			public static int TimeChimIcon_Small = 2130772115;
			
			// aapt resource value: 0x7f070094
			public static int Trash = 2130772116;
			
			// aapt resource value: 0x7f070095
			public static int UBemerkung = 2130772117;
			
			// aapt resource value: 0x7f070096
			public static int UCash = 2130772118;
			
			// aapt resource value: 0x7f070097
			public static int Unbekannt = 2130772119;
			
			// aapt resource value: 0x7f070098
			public static int unknownfile = 2130772120;
			
			// aapt resource value: 0x7f070099
			public static int UNotiz = 2130772121;
			
			// aapt resource value: 0x7f07009a
			public static int Up = 2130772122;
			
			// aapt resource value: 0x7f07009b
			public static int Vereinbarung = 2130772123;
			
			// aapt resource value: 0x7f07009c
			public static int visuell = 2130772124;
			
			// aapt resource value: 0x7f07009d
			public static int Wait = 2130772125;
			
			// aapt resource value: 0x7f07009e
			public static int WhiteTextSelectorColor = 2130772126;
			
			// aapt resource value: 0x7f07009f
			public static int BeldadexLogo = 2130772127;
			
			// aapt resource value: 0x7f0700a0
			public static int wordfile = 2130772128;
			
			static Drawable ()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues ();
			}
			
			private Drawable ()
			{
			}
		}
	}
}
#pragma warning restore 1591
