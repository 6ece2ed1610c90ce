#pragma warning disable 1591

[assembly: global::Android.Runtime.ResourceDesignerAttribute("AlvaDor.Resource", IsApplication=true)]

namespace AlvaDor {
	
	
	public partial class Resource {
		
		public partial class Layout {
			
			// aapt resource value: 0x7f0b0000
			public const int FotoSaveAlertDialog = 2131427328;
			
			// aapt resource value: 0x7f0b0001
			public const int ActArbeitsliste = 2131427329;
			
			// aapt resource value: 0x7f0b0002
			public const int ActMain = 2131427330;
			
			// aapt resource value: 0x7f0b0003
			public const int AdpArbeitsliste = 2131427331;
			
			// aapt resource value: 0x7f0b0004
			public const int AdpArbeitslisteErledigt = 2131427332;
			
			// aapt resource value: 0x7f0b0005
			public const int AdpArbeitslisteKurz = 2131427333;
			
			// aapt resource value: 0x7f0b0006
			public const int AdpArbeitslisteKurzText = 2131427334;
			
			// aapt resource value: 0x7f0b0007
			public const int AdpArbeitslistePartei = 2131427335;
			
			// aapt resource value: 0x7f0b0008
			public const int AdpArbeitslisteSelected = 2131427336;
			
			// aapt resource value: 0x7f0b0009
			public const int AdpArbeitslisteText = 2131427337;
			
			// aapt resource value: 0x7f0b000a
			public const int AdpEingabe = 2131427338;
			
			// aapt resource value: 0x7f0b000b
			public const int FragAdresse = 2131427339;
			
			// aapt resource value: 0x7f0b000c
			public const int FragKundenStamm = 2131427340;
			
			// aapt resource value: 0x7f0b000d
			public const int FragObjektdetail = 2131427341;
			
			// aapt resource value: 0x7f0b000e
			public const int MenuArbeitsliste = 2131427342;
			
			// aapt resource value: 0x7f0b000f
			public const int MenuNext = 2131427343;
			
			// aapt resource value: 0x7f0b0010
			public const int MenuObjektdetail = 2131427344;
			
			// aapt resource value: 0x7f0b0011
			public const int MenuObjektdetailUeberpr = 2131427345;
			
			// aapt resource value: 0x7f0b0012
			public const int tab_item = 2131427346;
			
			// aapt resource value: 0x7f0b0013
			public const int tab_view = 2131427347;
			
			// aapt resource value: 0x7f0b0014
			public const int ActKehrung = 2131427348;
			
			// aapt resource value: 0x7f0b0015
			public const int ActObjektDetails = 2131427349;
			
			// aapt resource value: 0x7f0b0016
			public const int MenuMain = 2131427350;
		}
		
		public partial class Color {
			
			// aapt resource value: 0x7f050000
			public const int White = 2131034112;
			
			// aapt resource value: 0x7f050001
			public const int BlueViolet = 2131034113;
			
			// aapt resource value: 0x7f050002
			public const int disabled_text = 2131034114;
			
			// aapt resource value: 0x7f050003
			public const int arbeitsliste_gradientstart = 2131034115;
			
			// aapt resource value: 0x7f050004
			public const int arbeitsliste_default = 2131034116;
			
			// aapt resource value: 0x7f050005
			public const int arbeitsliste_sonderarbeit = 2131034117;
			
			// aapt resource value: 0x7f050006
			public const int arbeitsliste_leer = 2131034118;
			
			// aapt resource value: 0x7f050007
			public const int arbeitsliste_nicht_faellig = 2131034119;
			
			// aapt resource value: 0x7f050008
			public const int arbeitsliste_faellig = 2131034120;
			
			// aapt resource value: 0x7f050009
			public const int arbeitsliste_kehrversuch = 2131034121;
			
			// aapt resource value: 0x7f05000a
			public const int arbeitsliste_teilw_erledigt = 2131034122;
			
			// aapt resource value: 0x7f05000b
			public const int arbeitsliste_gunstkehrung = 2131034123;
			
			// aapt resource value: 0x7f05000c
			public const int arbeitsliste_kehrverweigerung = 2131034124;
			
			// aapt resource value: 0x7f05000d
			public const int arbeitsliste_erledigt = 2131034125;
			
			// aapt resource value: 0x7f05000e
			public const int tabView_base = 2131034126;
			
			// aapt resource value: 0x7f05000f
			public const int tabView_selected = 2131034127;
			
			// aapt resource value: 0x7f050010
			public const int tabView_mandatory = 2131034128;
			
			// aapt resource value: 0x7f050011
			public const int tabView_mandatory_selected = 2131034129;
		}
		
		public partial class Drawable {
			
			// aapt resource value: 0x7f070000
			public const int BackIcon = 2131165184;
			
			// aapt resource value: 0x7f070001
			public const int Cash = 2131165185;
			
			// aapt resource value: 0x7f070002
			public const int creditcard = 2131165186;
			
			// aapt resource value: 0x7f070003
			public const int Evidenz = 2131165187;
			
			// aapt resource value: 0x7f070004
			public const int Evidenz100 = 2131165188;
			
			// aapt resource value: 0x7f070005
			public const int Evidenz111 = 2131165189;
			
			// aapt resource value: 0x7f070006
			public const int Evidenz2 = 2131165190;
			
			// aapt resource value: 0x7f070007
			public const int Evidenz4 = 2131165191;
			
			// aapt resource value: 0x7f070008
			public const int Evidenz5 = 2131165192;
			
			// aapt resource value: 0x7f070009
			public const int Evidenz6 = 2131165193;
			
			// aapt resource value: 0x7f07000a
			public const int Guthaben = 2131165194;
			
			// aapt resource value: 0x7f07000b
			public const int Mangel = 2131165195;
			
			// aapt resource value: 0x7f07000c
			public const int Mangel0 = 2131165196;
			
			// aapt resource value: 0x7f07000d
			public const int Mangel1 = 2131165197;
			
			// aapt resource value: 0x7f07000e
			public const int Mangel2 = 2131165198;
			
			// aapt resource value: 0x7f07000f
			public const int Mangel3 = 2131165199;
			
			// aapt resource value: 0x7f070010
			public const int Mangel4 = 2131165200;
			
			// aapt resource value: 0x7f070011
			public const int Mangel5 = 2131165201;
			
			// aapt resource value: 0x7f070012
			public const int Mangel6 = 2131165202;
			
			// aapt resource value: 0x7f070013
			public const int nofile = 2131165203;
			
			// aapt resource value: 0x7f070014
			public const int Rueckstand = 2131165204;
		}
	}
}
#pragma warning restore 1591
