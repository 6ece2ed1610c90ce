/*
 * Declares the record settings contract on top of ISettings, together with the enums some of its
 * properties use. Several enums also give extra names as aliases of existing members. An alias and
 * its target are one value, so they always compare equal, and a switch cannot list both as
 * separate cases.
 */
using LorleVel;

namespace RalbeDor
{
	public interface IRecordSettings : ISettings
	{
		bool FormulareImHochformat { get; set; }
		bool WarnungPflichtfelder { get; set; }
		short VerhaltenPflichtfelder { get; set; }
		bool FormulareAutomatischOeffnen { get; set; }
		bool Nachholkehrung { get; set; }
		bool LeerObjekteLaden { get; set; }
		bool NachDatumVorsortieren { get; set; }
		/// <summary>
		/// Datum shares value 4 with None, and AdresseUndObjekt shares value 2 with Adresse, so
		/// reading this property back cannot tell which of the two names was set.
		/// </summary>
		SortOption Sortierung { get; set; }
		bool LeereObjekte { get; set; }
		bool NichtFaelligeObjekte { get; set; }
		bool ErledigteTermine { get; set; }

		bool TextInArbeitsliste { get; set; }
		bool AnzahlKehrgaengeAnzeigen { get; set; }
		EnumSortLeistung SortierungLeistung { get; set; }
		EnumZusatzLeistung ZusatzLeistung1 { get; set; }
		EnumZusatzLeistung ZusatzLeistung2 { get; set; }
		bool KehrschemaInErsterZeile { get; set; }
		string Mitarbeiter { get; set; }
		string Ausfuehrender { get; set; }
		string ExklusiveTermintypen { get; set; }
		string Username { get; set; }
		bool KehrbuchtextVerwenden { get; set; }
		bool FangStattStk { get; set; }
		bool LeistungenZweizeilig { get; set; }
		bool NichtFaelligeLeistungenAusblenden { get; set; }
		object PoolId { get; set; }
		int VorgabeTermintyp { get; set; }
		string VorgabeUeberprText { get; set; }
		bool AlleMitarbeiter { get; set; }
		int Listentyp { get; set; }
		string SmsText { get; set; }
		string Tarifkategorie { get; set; }
		bool SuchcodeAnzeigen { get; set; }
		bool UnterschriftUnterLeistungen { get; set; }
		bool UnterschriftQuer { get; set; }
		bool DreiUnterschriften { get; set; }
		int BildQualitaet { get; set; }
		bool KehrbuchNr { get; set; }
		bool SwapKbNr { get; set; }
		bool PreiseBrutto { get; set; }
		bool ArbeitszeitAnzeigen { get; set; }
		bool ShowPreise { get; set; }
		bool EditPreise { get; set; }
		bool NurLieferscheine { get; set; }
		bool Barinkasso { get; set; }
		bool EditAdresse { get; set; }
		bool EditLeistung { get; set; }
		bool HidePlanleistung { get; set; }
		string FilterNrTarife { get; set; }
		bool BerechtigungenExternGesetzt { get; set; }
		bool UnterschriftEingrenzen { get; set; }
		string XmlFileName { get; set; }
		string MaskeRauchfang { get; set; }
		string MaskeMessung { get; set; }
		string MaskeFeuerstaette { get; set; }
		short FaelligkeitstypSonderarbeiten { get; set; }
		short AuswahlMessdatum { get; set; }
		bool AltanlagenAnzeigen { get; set; }
		bool MaengelMitBeanstandung { get; set; }
		short? Farbanzeige { get; set; }
		bool QuittierteNotizen { get; set; }

		/// <summary>
		/// Returns IRecordSettings, so a copy taken through this interface keeps every property
		/// above reachable without a cast.
		/// </summary>
		new IRecordSettings Copy();
	}

	public enum SortOption
	{
		Objekt,
		Kehrbuch,
		Adresse,
		Name,
		None,
		// Namen, unter denen ActOptionen die Sortierungen führt (nach Datum: ohne weitere Sortierung)
		Datum = None, AdresseUndObjekt = Adresse
	}

	/// <summary>
	/// Objekt 0, Kehrbuch 1 and Adresse 2 match the first three SortOption numbers, so a numeric
	/// cast keeps these names. SortOption's Name (3) and None (4) have no match here.
	/// </summary>
	public enum EnumSortObjekt
	{
		Objekt,
		Kehrbuch,
		Adresse
	}

	public enum EnumSortLeistung
	{
		LfdNr,
		RfgNr,
		TarifNr,
		SortierungTarif,
		RfgNrSortierungTarif,
		/// <summary>
		/// This is 5, the highest value. Each alias set below reuses 0 to 5 in declaration order,
		/// so Rang, KbLfd and LfdNr are all 0.
		/// </summary>
		LfdNrSortierungTarif,
		// Namen, unter denen die Leistungsliste die Sortierungen führt
		KbLfd = LfdNr, RfLfd = RfgNr, TarifLfd = TarifNr, TarifFangfolge = SortierungTarif, RfTarifFangfolge = RfgNrSortierungTarif,
		LfdTarifFangfolge = LfdNrSortierungTarif,
		// Namen, unter denen die Einstellungen die Sortierungen nach ihrer Stelle in der Auswahl führen
		Rang = LfdNr, Hausnummer = RfgNr, Benutzergruppe = TarifNr, Kurzname = SortierungTarif, Zusatz1 = RfgNrSortierungTarif,
		Zusatz2 = LfdNrSortierungTarif
	}

	public enum EnumZusatzLeistung
	{
		Rauchfang,
		TarifNr,
		TarifNrGm,
		Brennstoff,
		LetzteKehrung,
		Kehrstelle,
		Partei,
		Fangquerschnitt,
		Kehrbuchtext,
		/// <summary>
		/// This is 9, the highest value. Every alias below maps to one of 0 to 9, and values 5, 7
		/// and 9 each carry four names. Enum.ToString on such a value may return any of those
		/// names, so compare values, not strings.
		/// </summary>
		LageKtPt,
		// Namen, unter denen die Leistung die Zusätze führt
		Tarif = TarifNr, TarifGm = TarifNrGm, Kehrung = Kehrstelle, Durchmesser = Fangquerschnitt, Letztekehrung = LetzteKehrung,
		Zusatztext = Kehrbuchtext, Lage = LageKtPt,
		// Namen, unter denen die Leistungsliste die Zusätze führt, die die Daten des Fangs brauchen
		Fangleistung = Fangquerschnitt, RauchfangGruppe = LageKtPt, Kehrgrenze = Kehrstelle,
		// Namen, unter denen die Einstellungen die Zusätze nach ihrer Stelle in der Auswahl führen (Lage steht oben)
		Nix = Rauchfang, Typzusatztext = TarifNr, Adresse = TarifNrGm, AnlFunktion = Brennstoff, AnlStandort = LetzteKehrung,
		Ortsteil = Kehrstelle, Hausnummer = Partei, Notiz = Fangquerschnitt, Protokollnummer = LageKtPt
	}
}
