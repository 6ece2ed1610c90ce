/*
 * Models one service line of a yearly plan, whose 12-character Kehrung string holds one mark per
 * month, with 'F' for months without work. LoadProperty takes column values one at a time.
 * AfterLoadedProperties then pulls the working month, options and settings from external objects,
 * and CalculateFaelligkeit works out whether the service is due, how far away the relevant month
 * is, and the starting marks. Gemacht, Kz and SwitchNextKz change the working mark
 * DurchfuehrungsKz. A Statusid change then makes OnRecordChanged stamp the day in Kehrtag and
 * rewrite Kehrung, and DoBeforePost normalizes fields before saving.
 */
using System;
using System.Data;
using System.Globalization;
using System.Text;
using MeldaVex.DBConnection;
using LorleVel;
using RalbeDor;
using ValreVio;
using QuaneNo.Base;

namespace QuaneNo
{
    namespace Records
    {
        /// <summary>
        /// Adds month-dependent working state to the inherited record. Kehrung, Kehrtag, Kehrinfo
        /// and similar members are inherited, and many working values are read through
        /// GetExternalObject rather than from the record's own columns.
        /// </summary>
        public class RecordLeistung : EVwLeistung, IRecObjekt
            {
            private DateTime? datum;             
            /// <summary>
            /// Taken from the settings; when set, the count column shows the Rauchfang value and
            /// the piece count moves into the description.
            /// </summary>
            private bool fangSattStk;
            private bool gemacht;
            private char infosymbol;
            private bool kehrbuchtextVerwenden;
            private char kehrsymbol;
            /// <summary>
            /// Bit flags from the external MobileOptions value. Bit 1 lets a completed sweep move
            /// forward by Faelligkeit, bit 2 lets it move backward, and bit 4 allows a sweep to be
            /// shifted to a later free month.
            /// </summary>
            private int mobileOptions;          
            /// <summary>
            /// True only for list types 0 and 9; it turns on the catch-up rule for overdue months
            /// in CalculateFaelligkeit.
            /// </summary>
            private bool nachholkehrung;
            private bool schemaInErsterZeile;
            private int statusid;
            /// <summary>
            /// Read from the KATEGORIE column and compared with vorgabeKategorie to decide whether
            /// a due record stays due.
            /// </summary>
            private string tarifkategorie;  
            private int? terminid;
            private string userKehrstring;
            /// <summary>
            /// Set only for list type 9; null turns the category filter off.
            /// </summary>
            private string vorgabeKategorie;
            private string kehrungStart;
            private string kehrungPlanStart;
            private EnumZusatzLeistung zusatzOption1;
            private EnumZusatzLeistung zusatzOption2;
            private bool keineKehrungMehrMoeglich;
            /// <summary>
            /// Fetched only when the record has a party id and one of the two extra-info options
            /// shows the party; otherwise it stays null.
            /// </summary>
            private RecordPartei partei;        
            /// <summary>
            /// Month whose sweep is worked. It starts equal to monat, but CalculateFaelligkeit
            /// moves it to the next open month, or back to an overdue one for catch-up.
            /// </summary>
            private short kehrmonat;
            private short monat;
            /// <summary>
            /// Count of non-'F' months in Kehrung as loaded; later edits do not update it.
            /// </summary>
            private int anzahlVorgeseheneKehrungen;

            // vom View, kommt nicht von der Datenbank:
            private string kehrungVon;          
            private string lagekehrtuer;        
            private string lageputztuer;        
            private bool kehren;
            private char bearbeitungsKz;
            private string zusatz1;
            private string zusatz2;
            private string txt1;
            private double? durchmesser1;
            private double? durchmesser2;
            private short? termintyp;
            private short? faelligkeit;
            /// <summary>
            /// Abbreviated name of the next open month, or "!!!" when the service is due in the
            /// working month itself.
            /// </summary>
            private string naechstesKehrmonat;

            public RecordLeistung() : base()
                {
                InitValues();
                }

            /// <summary>
            /// Sets the working month up front. AfterLoadedProperties later overwrites it from the
            /// external Monat value, using 0 when that value is null.
            /// </summary>
            public RecordLeistung(short monat) : this()
                {
                this.monat = monat;
                }

            public bool KehrungEntfaellt { get; set; }

            /// <summary>
            /// Set by the Gemacht setter: true when a sweep is unchecked, shifting is allowed by
            /// bit 4, and no later free month exists.
            /// </summary>
            public bool KeineKehrungMehrMoeglich
                {
                get
                    {
                    return keineKehrungMehrMoeglich;
                    }
                }

            public RecordPartei Partei
                {
                get
                    {
                    return partei;
                    }
                }

            public short Kehrmonat
                {
                get
                    {
                    return kehrmonat;
                    }
                }

            /// <summary>
            /// Defaults to 'J'. CalculateFaelligkeit lets a sweep be due only for 'J' and 'G'; any
            /// other value gives Faelligkeit 12 and no sweep.
            /// </summary>
            public char MobilePflicht { get; set; }

            public char Kehrsymbol { 
                get
                    {
                    return kehrsymbol;
                    }        
                
                // Stores the value only if it differs and Changed accepts it, so a rejected change
                // leaves the field as it was; Infosymbol, Statusid, Terminid and Datum use the
                // same pattern.
                set
                    {
                    if (!kehrsymbol.IsEqual(value) && Changed("Kehrsymbol", value, DbType.String, true))
                        kehrsymbol = value;
                    }
                }

            public char Infosymbol
                {
                get
                    {
                    return infosymbol;
                    }        

                set
                    {
                    if (!infosymbol.IsEqual(value) && Changed("Infosymbol", value, DbType.String, true))
                        infosymbol = value;
                    }
                }

            public short Monat
                {
                get
                    {
                    return monat;
                    }                
                }

            public int AnzahlVorgeseheneKehrungen
                {
                get
                    {
                    return anzahlVorgeseheneKehrungen;
                    }
                }

            /// <summary>
            /// Builds the display schema in three steps: Kehrung with the working mark at
            /// Kehrmonat, converted through the user character map, then overlaid with non-blank
            /// Kehrinfo characters for months that are not 'F'.
            /// </summary>
            public string KehrSchema
                {                
                get
                    {
                    // The zero-based worked month is passed to the conversion only while the sweep
                    // is checked; otherwise -1 is passed.
                    short mon = (short)(Gemacht ? (Kehrmonat - 1) : -1);
                    // The working mark is inserted at Kehrmonat even when the sweep is not
                    // checked.
                    string str = Kehrung.ChangeChar(DurchfuehrungsKz, (Kehrmonat - 1));
                    if (!String.IsNullOrEmpty(Kehrinfo))  
                        {
                        str = str.KonvertToUserStr(userKehrstring, mon);
                        int i = 0;
                        foreach (char c in Kehrinfo)
                            {                            
                            // Kehrinfo already holds user characters, so it is applied after the
                            // conversion; blanks and 'F' months keep the converted schedule
                            // character.
                            if (c != ' ' && Kehrung[i] != 'F')
                                str = str.ChangeChar(c, i);
                            i++;
                            }
                        return str;                        
                        }
                    else
                        return str.KonvertToUserStr(this.userKehrstring, mon);
                    }
                }

            /// <summary>
            /// When not checked, the schedule is returned unchanged. When checked, the Kehrmonat
            /// position gets DurchfuehrungsKz if it is one of the marks in "FTSOVG2H"; otherwise it
            /// keeps its current character.
            /// </summary>
            public string KehrungGemacht
                {
                get
                    {
                    if (!this.Gemacht)
                        return Kehrung;
                    char neuerWert = "FTSOVG2H".IndexOf(DurchfuehrungsKz) >= 0 ? DurchfuehrungsKz : Kehrung[Kehrmonat - 1];
                    return Kehrung.ChangeChar(neuerWert, Kehrmonat - 1);
                    }
                }

            public string NameKehrbuch { get; set; }

            public string KehrungVon
                {
                get
                    {
                    return kehrungVon;
                    }
                }

            public string Lagekehrtuer
                {
                get
                    {
                    return lagekehrtuer;
                    }
                }

            public string Lageputztuer
                {
                get
                    {
                    return lageputztuer;
                    }
                }

            public bool Kehrlistendruck { get; set; }

            /// <summary>
            /// Without fangSattStk, a count of one shows "1" and a count of three shows "3x"; with
            /// fangSattStk, the Rauchfang value is shown instead.
            /// </summary>
            public string AnzStk
                {
                get
                    {
                    if (!fangSattStk)
                        if (Stk != 1)
                            return Stk.ToString() + "x";
                        else
                            return "1";
                    else
                        return Rauchfang;
                    }
                }

            /// <summary>
            /// With fangSattStk, the piece count is prefixed to the description: Stk 2 with Anzeige
            /// "Abc" gives "2xAbc". A count of one or null shows Anzeige alone.
            /// </summary>
            public string AnzBezeichnung
                {
                get
                    {
                    if (!fangSattStk)
                        return Anzeige;
                    if ((Stk != null) && (Stk > 1))
                        return Stk.Value.ToString(CultureInfo.InvariantCulture) + "x" + Anzeige;
                    else
                        return Anzeige;
                    }
                }

            /// <summary>
            /// Planned sweeps in the year, 12 minus the 'F' months: "TFFFTFFFTFFF" gives 3.
            /// </summary>
            public int AnzahlGesamt
                {
                get
                    {
                    return 12 - this.Kehrung.CountChar('F');
                    }
                }

            /// <summary>
            /// Counts planned months that are either 'S' or have a non-empty GetKehrTag result.
            /// With "TFFFSFFFTFFF" and a day stored only for month 1 the result is 2, so
            /// TxtKehrungen shows "2/3".
            /// </summary>
            public int AnzahlGekehrt
                {
                get
                    {                   
                    int result = 0;
                    for (var i = 0; i < 12; i++)
                        if (Kehrung[i] != 'F')                            
                            if (Kehrung[i] == 'S')
                                result++;
                            else if (GetKehrTag(i + 1) != "")
                                result++;
                    return result;                    
                    }
                }        

            public bool Kehren
                {
                get
                    {
                    return kehren;
                    }
                }

            public bool Gemacht
                {
                get
                    {
                    return gemacht;
                    }
                // Checking turns an empty or 'F' working mark into 'T'. Unchecking resets the mark
                // to 'F' only when BearbeitungsKz is empty or 'F'; otherwise the working mark is
                // kept.
                set
                    {
                    gemacht = value;
                    if (value && (DurchfuehrungsKz == 0 || DurchfuehrungsKz == 'F'))
                        DurchfuehrungsKz = 'T';
                    else if (!value && (BearbeitungsKz == 0 || BearbeitungsKz == 'F'))
                        DurchfuehrungsKz = 'F';

                    // With bit 4 set, an unchecked sweep that has no later free month is flagged
                    // as no longer possible; every other case clears the flag.
                    if (!value && (mobileOptions & 4) == 4 && FindeNaechstesKehrMonat(Monat, false) == 0)
                        keineKehrungMehrMoeglich = true;
                    else
                        keineKehrungMehrMoeglich = false;
                    // Raised after both fields are updated, so handlers see the final mark and
                    // flag.
                    TriggerPropertyChanged("Gemacht", value);
                    }
                }

            public char BearbeitungsKz
                {
                get
                    {
                    return bearbeitungsKz;
                    }
                }

            public char DurchfuehrungsKz { get; set; }

            /// <summary>
            /// The mark as the user sees it: blank while unchecked, otherwise DurchfuehrungsKz
            /// mapped through the user character string.
            /// </summary>
            public char Kz
                {
                get
                    {
                    if (!gemacht)
                        return ' ';
                    else
                        return DurchfuehrungsKz.KonvertToUserChar(userKehrstring);                                                             
                    }
                // Maps the user character back to the internal mark; input is ignored while the
                // sweep is unchecked.
                set
                    {
                    if (gemacht)
                        DurchfuehrungsKz = value.KonvertFromUserChar(userKehrstring);                
                    }
                }

            public int Statusid
                {
                get
                    {
                    return statusid;
                    }
                set
                    {
                if (!statusid.IsEqual(value) && Changed("Statusid", value, DbType.Int32, true))
                    statusid = value;
                    }
                }

            public string Zusatz1
                {
                get
                    {
                    return zusatz1;
                    }
                }

            public string Zusatz2
                {
                get
                    {
                    return zusatz2;
                    }
                }

            public string Txt1
                {
                get
                    {
                    return txt1;
                    }
                }

            public double? Durchmesser1
                {
                get
                    {
                    return durchmesser1;
                    }
                }

            public double? Durchmesser2
                {
                get
                    {
                    return durchmesser2;
                    }
                }

            public short? Termintyp
                {
                get
                    {
                    return termintyp;
                    }
                }                                               

            /// <summary>
            /// Returns either the done/planned count, such as "2/3", or the full KehrSchema when
            /// the settings put the schema in the first line.
            /// </summary>
            public string TxtKehrungen
                {
                get
                    {                    
                    if (!schemaInErsterZeile)
                        return AnzahlGekehrt.ToString() + "/" + AnzahlGesamt.ToString();                    
                    else
                        return KehrSchema;
                    }
                }

            public short? Faelligkeit
                {
                get
                    {
                    return faelligkeit;
                    }
                }

            public string Formular { get; set; }

            public bool FormularBearbeitet { get; set; }

            public string NaechstesKehrmonat
                {
                get
                    {
                    return naechstesKehrmonat;
                    }
                }

            public int? Terminid
                {
                get
                    {
                return terminid;
                    }
                set
                    {
                if (!terminid.IsEqual(value) && Changed("Terminid", value, DbType.Int32, true))
                    terminid = value;
                    }
                
                }

            public DateTime? Datum
                {
                get
                    {
                return datum;
                    }
                set
                    {
                if (!datum.IsEqual(value) && Changed("Datum", value, DbType.DateTime, true))
                    datum = value;
                    }
                }

            /// <summary>
            /// Empty optional strings become null, and an empty plan string takes the current
            /// Kehrung, so the plan is filled in on first save; the post is always allowed.
            /// </summary>
            public override bool DoBeforePost(IWorkingDataTransaction trans)
                {
                if (String.IsNullOrEmpty(Brennstoff))
                    Brennstoff = null;
                if (String.IsNullOrEmpty(Erschwernis))
                    Erschwernis = null;
                if (String.IsNullOrEmpty(Kehrungplan))
                    Kehrungplan = Kehrung;
                return true;
                }

            /// <summary>
            /// Uses the NameKehrbuch text instead of Bezeichnung when the settings ask for it.
            /// </summary>
            public string Anzeige
                {
                get
                    {
                    return this.kehrbuchtextVerwenden ? this.NameKehrbuch : this.Bezeichnung;                                                            
                    }
                }

            /// <summary>
            /// Handles one column per call. Returning true marks the column as consumed here;
            /// unknown columns go to the base implementation.
            /// </summary>
            public override bool LoadProperty(IDataReader reader, string propName, int index)
            {
                switch (propName)
                {
                    case "KBID":
                        Id = reader.GetInt32(index);
                        return true;
                    case "NAMEKEHRBUCH":
                        NameKehrbuch = reader.ReadStringValue(index, "");
                        return true;
                    // The base stores Kehrung first. The loaded value is then kept as a snapshot,
                    // and its planned months are counted.
                    case "KEHRUNG":
                        base.LoadProperty(reader, propName, index);
                        this.kehrungStart = Kehrung;
                        anzahlVorgeseheneKehrungen = 12 - Kehrung.CountChar('F');
                        return true;
                    case "KEHRUNGPLAN":
                        base.LoadProperty(reader, propName, index);
                        kehrungPlanStart = Kehrungplan;                        
                        return true;
                    case "TERMINTYP":
                        termintyp = reader.ReadShortValue(index);
                        return true;
                    case "KEHRUNGVON":
                        kehrungVon = reader.ReadStringValue(index, "");
                        return true;
                    case "LAGEKEHRTUER":
                        lagekehrtuer = reader.ReadStringValue(index, "");
                        return true;
                    case "LAGEPUTZTUER":
                        lageputztuer = reader.ReadStringValue(index, "");
                        return true;
                    case "KEHRLISTENDRUCK":
                        Kehrlistendruck = reader.ReadBoolValue(index);
                        return true;
                    case "KATEGORIE":
                        tarifkategorie = reader.ReadStringValue(index, null);
                        return true;
                    case "FORMULAR":
                        Formular = reader.ReadStringValue(index, null);
                        return true;
                    case "DURCHMESSER1":
                        durchmesser1 = reader.ReadDoubleValue(index);
                        return true;
                    case "DURCHMESSER2":
                        durchmesser2 = reader.ReadDoubleValue(index);
                        return true;
                    // A null or empty column falls back to 'J'; otherwise only the first character
                    // is kept.
                    case "MOBILEPFLICHT":
                        if (reader.IsDBNull(index))
                            MobilePflicht = 'J';
                        else
                        {
                            var str = reader.GetString(index);
                            MobilePflicht = str.Length > 0 ? str[0] : 'J';
                        }
                        return true;
                    default:
                        return base.LoadProperty(reader, propName, index);
                }
            }

            /// <summary>
            /// Sets defaults for a new record; MobilePflicht 'J' lets a sweep become due.
            /// </summary>
            private void InitValues()
            {
                Ditem.Gm = 0;
                Ditem.Aktiviert = true;
                Ditem.Geloescht = false;
                faelligkeit = null;
                KehrungEntfaellt = false;
                MobilePflicht = 'J';
                statusid = 0;
                terminid = null;
                datum = null;
                kehrbuchtextVerwenden = false;
                keineKehrungMehrMoeglich = false;
            }

            /// <summary>
            /// Moves DurchfuehrungsKz to the next mark in "FTSOVG2HABC" that the external
            /// VerwendeKehrkennung string enables with 'J' at the same position, wrapping around at
            /// the end. For example, 'T' with flags "JJNJNNNNNNN" skips 'S' and gives 'O'.
            /// </summary>
            public void SwitchNextKz()
            {
                string verwendekehrkennung = (string)GetExternalObject("VerwendeKehrkennung");
                char alt = DurchfuehrungsKz;
                const string kz = "FTSOVG2HABC";
                char neuerWert = ' ';
                // A current mark outside the list leaves neuerWert blank, so the mark is kept.
                int pos = kz.IndexOf(alt);
                if (pos >= 0)
                {
                    int i = pos;
                    // Stops at the first enabled mark or on returning to the start; if only the
                    // current mark is enabled, it is chosen again.
                    do
                    {
                        i += 1;
                        if (i >= kz.Length)
                            i = 0;
                        if (verwendekehrkennung[i] == 'J')
                            neuerWert = kz[i];
                    }
                    while (i != pos && neuerWert == ' ');
                }
                if (neuerWert != ' ')                
                    DurchfuehrungsKz = neuerWert;                                    
                // Raised even when the mark did not change.
                TriggerPropertyChanged("DurchfuehrungsKz", DurchfuehrungsKz);
            }

            /// <summary>
            /// Runs after all columns are loaded because it reads Kehrung and Parteiid. The
            /// settings are applied before CalculateFaelligkeit, which depends on nachholkehrung,
            /// vorgabeKategorie and MobilePflicht.
            /// </summary>
            protected override void AfterLoadedProperties(IDataReader reader)
            {
                base.AfterLoadedProperties(reader);                
                
                userKehrstring = (string)this.GetExternalObject("UserKehrstring");
                mobileOptions = (int)GetExternalObject("MobileOptions");
                var mon = GetExternalObject("Monat");
                // A missing Monat gives 0, which turns off the due calculation and the
                // BearbeitungsKz lookup below.
                monat = (short?)mon ?? 0;
                kehrmonat = Monat;
                var jah = GetExternalObject("Jahr");
                if (jah is short)
                    Jahr = (short)jah;
                // Without settings, the extra-info options, display flags and filters keep their
                // defaults.
                var settings = this.GetExternalObject("Settings") as IRecordSettings;
                if (settings != null)
                    {
                    if (Parteiid != null)
                        if (settings.ZusatzLeistung1 == EnumZusatzLeistung.Partei || settings.ZusatzLeistung2 == EnumZusatzLeistung.Partei)
                            partei = (RecordPartei)GetExternalObject("Partei", Parteiid);                    
                    zusatzOption1 = settings.ZusatzLeistung1;
                    zusatzOption2 = settings.ZusatzLeistung2;
                    // Needs partei and both options set first, so it comes after them.
                    RefreshZusatztext();
                    // When the schema takes the first line, the first extra text is not shown
                    // there.
                    txt1 = settings.KehrschemaInErsterZeile ? null : Zusatz1;
                    schemaInErsterZeile = settings.KehrschemaInErsterZeile;
                    nachholkehrung = (settings.Listentyp == 0 || settings.Listentyp == 9);
                    kehrbuchtextVerwenden = settings.KehrbuchtextVerwenden;
                    fangSattStk = settings.FangStattStk;
                    vorgabeKategorie = settings.Listentyp == 9 ? settings.Tarifkategorie : null;
                    }               
                // The status is reset on every load, so a stored value does not enter the working
                // state.
                statusid = 0;                  
                // Initial mark from the working month; CalculateFaelligkeit then replaces it with
                // the mark for Kehrmonat.
                if (this.Monat > 0)
                    bearbeitungsKz = this.Kehrung[(this.Monat - 1)];
                CalculateFaelligkeit();
            }

            /// <summary>
            /// Recomputes both extra-info texts; it is called after loading and on every record
            /// change, so the texts follow edited values.
            /// </summary>
            private void RefreshZusatztext()
            {                
                zusatz1 = GetZusatz(zusatzOption1);
                zusatz2 = GetZusatz(zusatzOption2);                
            }

            /// <summary>
            /// Formats the value chosen by one extra-info option. Rauchfang "3" with Feuerstaette
            /// "2" gives "R:3 /F:2"; a single diameter 20 gives "ø20", and two diameters 20 and 15
            /// give "20x15".
            /// </summary>
            private string GetZusatz(EnumZusatzLeistung zusatz)
                {
                switch (zusatz)
                    {
                    case EnumZusatzLeistung.Tarif:
                        return Tarif;
                    case EnumZusatzLeistung.TarifGm:
                        return Tarif + "/" + Gm.ToString();
                    case EnumZusatzLeistung.Rauchfang:
                        string str = null;
                        if (Rauchfang != null)
                            str = "R:" + Rauchfang;
                        if (Feuerstaette != null)
                            str = string.IsNullOrEmpty(str) ?
                                "F:" + Feuerstaette :
                                 str +" /F:" + Feuerstaette;
                        return str;	
                    case EnumZusatzLeistung.Brennstoff:
                        return Brennstoff;
                    case EnumZusatzLeistung.Kehrung:
                        return KehrungVon;
                    case EnumZusatzLeistung.Durchmesser:
                        if (!Durchmesser1.HasValue)
                            return null;
                        if (!Durchmesser2.HasValue)
                            return "ø" + Durchmesser1.ToString();
                        return Durchmesser1.ToString() + "x" + Durchmesser2.ToString();
                    case EnumZusatzLeistung.Letztekehrung:
                        // Day.month.year form, or empty when no last sweep is known.
                        return Letztekehrung == null ? "" : ((DateTime)Letztekehrung).ToString("dd.MM.yyyy");
                    case EnumZusatzLeistung.Partei:
                        // The party's Titelname with StiegeGeschossTuer in parentheses, or empty
                        // without a party.
                        return Partei == null ? "" : Partei.Titelname + "(" + Partei.StiegeGeschossTuer + ")";
                    case EnumZusatzLeistung.Zusatztext:
                        return Text;
                    case EnumZusatzLeistung.Lage:
                        return Lagekehrtuer + "/" + Lageputztuer;
                    default:
                        return null;
                    }
                }

            /// <summary>
            /// For mon 1 to 12, returns the non-blank Kehrinfo character converted back from user
            /// form, unless that month is 'F'; otherwise it returns the Kehrung character. Months
            /// out of range give '\0'.
            /// </summary>
            private char GetBearbeitungsKz(int mon)
                {
                if (mon > 0 && mon < 13)
                    if (Kehrinfo != null && Kehrinfo.Length >= mon)
                        {
                        char zeichen = Kehrinfo[mon - 1].KonvertFromUserChar(userKehrstring);
                        if (zeichen != ' ' && Kehrung[mon - 1] != 'F')
                            return zeichen;
                        else
                            return Kehrung[mon - 1];
                        }
                    else
                        return Kehrung[mon - 1];                    
                return '\0';
                }

            /// <summary>
            /// Decides whether the service must be done (kehren) and sets Faelligkeit, the offset
            /// of the relevant month, plus that month's name. Faelligkeit 0 means due now, a
            /// positive value is months until the next open month, and a negative value marks an
            /// overdue month. 12 means due but blocked by MobilePflicht, and 20 means no open month
            /// is left.
            /// </summary>
            private void CalculateFaelligkeit()
            {
                // Nothing is calculated when there is no valid working month or no month is
                // planned at all.
                if (Monat > 0 && Monat < 13 && !Kehrung.Equals("FFFFFFFFFFFF"))
                {
                    string kehr = Kehrung.Substring(Monat - 1, 1);
                    string kehr_erledigt = MhFunctions.GetIndexString(Kehrtag, Monat);
                    // Due when the working month is planned and no day has been stored for it yet.
                    kehren = !kehr.Equals("F") && String.IsNullOrEmpty(kehr_erledigt);
                    if (Kehren)
                    {
                        if (MobilePflicht != 'J' && MobilePflicht != 'G')
                            {
                            faelligkeit = 12;
                            kehren = false;
                            }
                        else                        
                            faelligkeit = 0;
                        naechstesKehrmonat = "!!!";
                    }
                    else
                    { // erledigte kehrung, das nächste kehrmonat in der zukunft ausfindig machen
                        if (MobilePflicht == 'J' || MobilePflicht == 'G')
                        {
                            // The scan starts from null. An open month before the working month
                            // gives a negative offset, which is kept until a later completed month
                            // clears it or the scan reaches the working month.
                            faelligkeit = null;
                            bool out_of_year = true;
                            for (short i = 0; i < 12; i++)
                            {
                                if (faelligkeit < 0 && i >= Monat)
                                    break;
                                var ch = Kehrung[i];
                                if (ch.Equals('F'))
                                    continue;
                                bool kehr_erledigt_e = !String.IsNullOrEmpty(MhFunctions.GetIndexString(Kehrtag, i + 1));
                                // Months marked 'S' or with a stored day count as done and are
                                // skipped.
                                if (ch.Equals('S')|kehr_erledigt_e)
                                    { // ausreichenden erledigt-kennzeichen 'S' oder 'HT'
                                        if (faelligkeit < 0)
                                            faelligkeit = null;
                                    continue;
                                    }
                                // das nächste gültige kehrmonat gefunden
                                kehrmonat = (short)(i + 1);
                                // faelligkeit == 0 bedeutet gültige kehrmonat ist im gleichen monat
                                faelligkeit = (short)(i - Monat + 1);
                                // Only the month of this date matters; it supplies the abbreviated
                                // month name in the current culture.
                                DateTime dt = new DateTime(2000, i + 1, 1);
                                naechstesKehrmonat = string.Format("{0:MMM}", dt);
                                out_of_year = false;
                                if (faelligkeit >= 0)
                                    break;
                            }
                            // kein weiteres kehrmonat im jahr: faelligkeit 20 - fällig, aber nicht mehr erfüllbar
                            if (out_of_year)                            
                                faelligkeit = 20;                            
                            // Catch-up applies to list types 0 and 9. An overdue month is made due
                            // again when nothing is stored for the working month and no sweep
                            // happened in the last 21 days. For example, Monat 5 with only
                            // "TFFFFFFFFFFF" open gives -4, so Kehrmonat becomes 1.
                            if (nachholkehrung)
                            {
                                if (faelligkeit < 0 && String.IsNullOrEmpty(kehr_erledigt) &&
                                    (Letztekehrung == null || Letztekehrung < DateTime.Now.AddDays(-21)))
                                { // Nachholkehrung für abgelaufene kehrungen / mind. 21 Tage Überschreitung
                                    kehren = true;
                                    kehrmonat = (short)(Monat + faelligkeit);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Without a valid month or plan nothing is due; Faelligkeit keeps its previous
                    // value.
                    kehren = false;
                }

                // filter by category
                if (Kehren && !String.IsNullOrEmpty(vorgabeKategorie))
                    kehren = vorgabeKategorie.Equals(tarifkategorie);

                // The due state becomes the initial checked state. Both marks start from the
                // worked month, which may differ from the working month.
                gemacht = Kehren;
                bearbeitungsKz = GetBearbeitungsKz(Kehrmonat);
                DurchfuehrungsKz = BearbeitungsKz;                                    
            }

            /// <summary>
            /// Filters string changes before the base stores them. Kehrinfo is handled here alone,
            /// while Kehrung and Kehrungplan are first adjusted by ChangeKehrKz.
            /// </summary>
            protected override string SetPropValue(string propName, string oldValue, string newValue, bool changeState)
                {
                // Carries a special mark to the month a sweep moved to. The last position that
                // turned 'F' supplies its old mark, which replaces the first 'T' that appeared
                // where the old string had 'F'. For example, old "FFOFFFFFFFFF" and new
                // "FFFFTFFFFFFF" give "FFFFOFFFFFFF".
                string ChangeKehrKz()
                    {
                    try
                        {
                        // Empty or unchanged strings pass through untouched.
                        if (String.IsNullOrEmpty(oldValue) || String.IsNullOrEmpty(newValue) || oldValue.Equals(newValue))
                            return newValue;
                        else
                            {
                            string result = newValue;
                            var neuerwert = 'F';
                            for (int i = 0; i < 12; i++)                            
                                if (result[i] == 'F' && oldValue[i] != 'F')
                                    neuerwert = oldValue[i];
                            // If no month lost its mark, the new string is kept as it is.
                            if (neuerwert != 'F')                            
                                for (int i = 0; i < 12; i++)
                                    if (result[i] == 'T' && oldValue[i] == 'F')
                                        {
                                        newValue = result.ChangeChar(neuerwert, i);
                                        return newValue;
                                        }                            
                            return newValue;
                            }                        
                        }
                    catch
                        {
                        }
                    // Any exception, such as one from a string shorter than 12 characters, leaves
                    // the new value as passed in.
                    return newValue;
                    }

                // Kehrinfo skips the base setter. An equal value keeps the old one, an accepted
                // change is stored with trailing spaces trimmed (empty becomes null), and a
                // rejected change keeps the old value.
                if (propName.Equals("Kehrinfo"))
                {
                    if (oldValue.IsEqual(newValue))
                        return oldValue;
                    else if (Changed(propName, newValue, DbType.String, changeState))
                    {
                        return String.IsNullOrEmpty(newValue) ? null : newValue.TrimEnd();
                    }
                    else
                        return oldValue;
                }
                if (propName.Equals("Kehrung"))
                    newValue = ChangeKehrKz();
                if (propName.Equals("Kehrungplan"))
                    newValue = ChangeKehrKz();
                
                return base.SetPropValue(propName, oldValue, newValue, changeState);
                }

            /// <summary>
            /// Runs on every change: it fills a missing working month, refreshes the extra texts
            /// and, for Statusid, rewrites the schedule. Status 101 and 102 stamp today in Kehrtag
            /// and write a result mark. Status 100 removes the stamp and may move the sweep to a
            /// later free month.
            /// </summary>
            protected override bool OnRecordChanged(string propName, object propValue)
                {
                if (Monat == 0)
                {
                    var mon = GetExternalObject("Monat");
                    if (mon != null)
                    {
                        monat = (short)mon;
                        kehrmonat = Monat;
                    }
                }                
                RefreshZusatztext();                
                if (Kehrmonat > 0 && Kehrmonat < 13 && propName.Equals("Statusid"))
                    {
                    if ((int)propValue == 101 || (int)propValue == 102) // erledigt
                        {
                        // Four digits, day then month, stored at position Kehrmonat of Kehrtag.
                        string strTag = string.Format("{0:ddMM}", DateTime.Now);
                        Kehrtag = MhFunctions.SetIndexString(Kehrtag, strTag, Kehrmonat);
                        char neuerWert;                            
                        // The result mark is 'V' for status 102, and 'S' when a checked 'T' was
                        // done. A standard mark is kept as it is. Any other mark gives 'T' and is
                        // recorded in Infosymbol and Kehrinfo.
                        if ((int)propValue == 102) // verweigert
                            neuerWert = 'V';
                        else if (Gemacht && DurchfuehrungsKz == 'T')
                            {
                            neuerWert = 'S';
                            // For a '2' month, the next 'T' is turned into '2'. IndexOf starts at
                            // zero-based index Kehrmonat, which is the following month.
                            if (BearbeitungsKz == '2')
                                {
                                var nextkehr = Kehrung.IndexOf('T', Kehrmonat);
                                if (nextkehr > 0)
                                    Kehrung = Kehrung.ChangeChar(BearbeitungsKz,nextkehr);
                                }
                            }
                        else if ("FTSOVG2H".IndexOf(DurchfuehrungsKz) >= 0)
                            {
                            // A standard mark clears any earlier info symbol.
                            Infosymbol = ' ';
                            neuerWert = DurchfuehrungsKz;
                            }                            
                        else // zusätzliche arbeit erfasst
                            {
                            neuerWert = 'T';
                            Infosymbol = DurchfuehrungsKz.KonvertToUserChar(userKehrstring);
                            // Kehrinfo is padded to at least 12 characters before the working
                            // month's position is set.
                            Kehrinfo = (Kehrinfo + "            ").ChangeChar(Infosymbol, Monat - 1);
                            }
                        // Places the mark. With no target month it goes in the working month, and
                        // when the target is Kehrmonat it goes there. Otherwise, if the working
                        // month was unplanned, the mark goes in the working month and the target
                        // month is cleared; in any other case Kehrung is left unchanged.
                        var nextMonth = FindeNaechstesKehrMonat(Monat, true);
                        if (nextMonth == 0)                        
                            Kehrung = Kehrung.ChangeChar(neuerWert, Monat - 1);                                                    
                        else if (nextMonth == Kehrmonat)                        
                            Kehrung = Kehrung.ChangeChar(neuerWert, Kehrmonat - 1);                                                                                               
                        else if (Kehrung[Monat-1] == 'F') 
                            Kehrung = Kehrung.ChangeChar(neuerWert, Monat - 1).ChangeChar('F', nextMonth - 1);
                        Kehrsymbol = neuerWert;
                        // Only status 101 updates the last sweep date.
                        if ((int)propValue == 101)
                            Letztekehrung = DateTime.Now;
                        }
                    else if ((int)propValue == 100) // nicht angetroffen
                        {           
                        // Removes the stored day; a month already marked 'S' goes back to 'T'.
                        Kehrtag = MhFunctions.SetIndexString(Kehrtag, "", Kehrmonat);
                        if (Kehrung[Kehrmonat - 1] == 'S')
                            Kehrung = Kehrung.ChangeChar('T', Kehrmonat - 1);
                        // If shifting is allowed and a later free month exists, the working
                        // month's mark moves there and the working month becomes 'F'; nextMonth is
                        // a zero-based index here.
                        if (Kehrung[Monat - 1] != 'F')
                            {
                            var nextMonth = FindeNaechstesKehrMonat(Monat, false);
                            if (nextMonth > 0)
                                Kehrung = Kehrung.ChangeChar(Kehrung[Monat-1],nextMonth).ChangeChar('F', Monat - 1);
                            }
                        }
                    }
                return true;
                }

            /// <summary>
            /// Finds where a sweep goes. For a completed sweep it returns a month number from 1 to
            /// 12, or 0. Otherwise it returns the zero-based index of a later free month, or 0.
            /// </summary>
            private int FindeNaechstesKehrMonat(int mon, bool erledigt)
            {
                if (erledigt)
                {
                    int nextMonth;
                    if (Faelligkeit == null)
                        return 0;                    
                    // Bit 1 allows moving forward and bit 2 backward by Faelligkeit; mon 5 with
                    // Faelligkeit -4 and bit 2 gives 1. Without the matching bit, Kehrmonat is
                    // used.
                    if (Faelligkeit > 0 && (mobileOptions & 1) == 1)
                    {
                        var x = mon;
                        x += (int)Faelligkeit;
                        nextMonth = x;                        
                    }
                    else if (Faelligkeit < 0 && (mobileOptions & 2) == 2)
                        {
                        var x = mon;
                        x += (int)Faelligkeit;
                        nextMonth = x;
                        }
                    else
                        nextMonth = Kehrmonat;
                    // Results outside 1 to 12, such as 5 + 20 for a record with no open month,
                    // become 0.
                    return nextMonth <= 0 || nextMonth >= 13 ? 0 : nextMonth;
                }
                else 
                {
                    if ((mobileOptions & 4) == 4) // Kehrungsverschiebung auf Mobilgeräten erlaubt
                    {
                        // Candidate months come from the external Kehrmonate string, where only
                        // positions holding 'T', '2', 'G' or 'O' qualify.
                        string mon_fs = GetExternalObject("Kehrmonate").ToString();
                        // suche wieder bei mon
                        int mon_index = mon - 1;
                        // The search starts at index mon, the month after mon, and returns the
                        // first candidate this record has as 'F'. For example, mon 5 with
                        // Kehrmonate "TFFFTFFFTFFF" and Kehrung "FFFFTFFFFFFF" gives 8.
                        mon_index = mon_fs.IndexOfAny(new char[] { 'T', '2', 'G', 'O' }, mon_index + 1);
                        while (mon_index >= 0)
                        {
                            if (this.Kehrung[mon_index] != 'F')
                                mon_index = mon_fs.IndexOfAny(new char[] { 'T', '2', 'G', 'O' }, mon_index + 1);
                            else
                                return mon_index;
                        }
                        return 0;
                    }
                    else
                        return 0;
                }
            }

            /// <summary>
            /// Replaces the schedule, resets the worked month to the working month and recomputes
            /// the due state; empty input is ignored.
            /// </summary>
            public void ChangeKehrString(string neuerKehrstring)
            {
                if (String.IsNullOrEmpty(neuerKehrstring))
                    return;
                Kehrung = neuerKehrstring;
                kehrmonat = Monat;
                CalculateFaelligkeit();
            }

            /// <summary>
            /// Builds a schedule string without storing it. For one sweep only the working month
            /// gets 'T' and the record is marked due; any other count gives all 'F'.
            /// </summary>
            public string SetKehrung(int anzahl)
            {
                if (anzahl == 1) // Einfachkehrung
                {
                    string result = "FFFFFFFFFFFF".ChangeChar('T', Monat - 1);
                    kehren = true;
                    return result;
                }
                else 
                    return "FFFFFFFFFFFF";
            }

            /// <summary>
            /// Picks the change text in order: skipped sweep, then a Kehrinfo change, then a
            /// general message, each followed by tariff and name. Records in any other state use
            /// the base text.
            /// </summary>
            public override string GetChangeInfo()
                {
                if (UpdateState == UpdateStates.Changed)
                    {
                    if (KehrungEntfaellt)
                        return "Vorgesehene Kehrung nicht durchgeführt: " + Tarif + "  " + Bezeichnung;
                    else if (ChangedRecords.Contains("Kehrinfo"))
                        return "Kehrkennzeichen (Überprüfung, Sohle, etc.) verändert: " + Tarif + "  " + Bezeichnung;
                    else
                        return "Leistung geändert: " + Tarif + "  " + Bezeichnung;
                    }                 
                return base.GetChangeInfo();
                }
        }
    }
}
