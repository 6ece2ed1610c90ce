/*
 * Keeps one work record in a lazily created DiArbeit and exposes its columns as typed properties.
 * Property reads come straight from Ditem, while every setter passes the old and new value through
 * SetPropValue and stores what it returns. LoadProperty copies reader columns into Ditem by name
 * and writes the fields directly, so loaded values skip SetPropValue and InternalCheckValue.
 * InternalCheckValue adds a 0 to 12 range rule for Kehrmonat and hands all other names to the base
 * class. GetChangeInfo builds a short text from Tarif and Bezeichnung.
 */
using System;
using System.Data;
using MeldaVex.DBConnection;
using LorleVel;
using ValreVio;

namespace QuaneNo.Base
{
#pragma warning disable S3881 // "IDisposable" should be implemented correctly
    /// <summary>
    /// Entity implementiert die Businesslogic der Datenbanktabelle 'Arbeiten'
    /// </summary>
    public class EArbeit : RecordId, IRecChangeInfo
#pragma warning restore S3881 // "IDisposable" should be implemented correctly
    {
        /// <summary>
        /// Backing field for Ditem. It stays null until Ditem is first read, and the constructor
        /// reads Ditem right away, so after construction it holds an object.
        /// </summary>
        private DiArbeit ditem;

        /// <summary>
        /// liefert das interne Datenbankobjekt des Recordobjektes zurück
        /// </summary>
        public DiArbeit Ditem
        {
            get
            {
                // Creates the data item on first access and caches it, so every later read returns
                // the same instance. The cast requires CreateDataItem to return a DiArbeit or a
                // subclass of it; an override returning any other DiBase would make this getter
                // throw InvalidCastException.
                return ditem ?? (ditem = (DiArbeit)CreateDataItem());
            }
        }

        /// <summary>
        /// erzeugt ein neues DiArbeit Objekt
        /// </summary>
        /// <returns>ein neues DiArbeit Objekt </returns>
        protected override DiBase CreateDataItem()
        {
			return new DiArbeit();
        }

        #region        Id
        /// <summary>
        /// liefert die AutoInc Id des internen Datenbankobjektes zurück
        /// </summary>
        /// <returns>die Id</returns>
        protected override int? IdGetter()
        {
            // The Id is stored in Ditem.Id, so reading it through this override creates Ditem if
            // it does not exist yet.
            return Ditem.Id;
        }

        /// <summary>
        /// setzt die AutoInc Id des internen Datenbankobjektes
        /// </summary>
        /// <param name="value">die Id</param>
        protected override void IdSetter(int? value)
        {
            // Writes straight to Ditem.Id without going through SetPropValue, unlike the public
            // property setters.
            Ditem.Id = value;
        }
        #endregion



        #region public Default Constructor
#pragma warning disable CA1062 // Argumentprüfung bei Öffentlichen Methoden prüfen
        /// <summary>
        /// initialisiert die Standardwerte des Ditems
        /// </summary>
        public EArbeit()
        {
                        
            // Defaults are written directly to Ditem, not through the public setters, so they
            // bypass SetPropValue. Numeric columns start at 0 and Extra at false. Tarif, Kbid,
            // Einheithl, Bezeichnung, Detailtext, Rechnungstext, Kehrtag, Mitarbeiter,
            // Lastchangeid and Zeit keep whatever a new DiArbeit holds.
            Ditem.Auftragid = 0;
            Ditem.Lfdnr = 0;
            Ditem.Tariftyp = 0;
            // 0 lies inside the 0 to 12 range that InternalCheckValue accepts for Kehrmonat,
            // although this assignment does not run that check.
            Ditem.Kehrmonat = 0;
            Ditem.Extra = false;
            Ditem.Stk = 0;
            Ditem.Gm = 0;
            Ditem.Anzahl = 0;
            Ditem.Hlpreis = 0;
            Ditem.Nlpreis = 0;
            Ditem.Ekpreis = 0;
            Ditem.Eknebenpreis = 0;
            Ditem.Zuschlag = 0;
            Ditem.Kontoname = 0;



        }

        #endregion

      




            #region Properties

              #region Auftragid

            /// <summary>
              /// liefert/setzt Auftragid 
              /// </summary>
            public int? Auftragid
            {
               get { return Ditem.Auftragid; }
               // Every setter below follows this pattern. The property name, the current Ditem
               // value and the new value go to SetPropValue, and its return value, not the raw
               // argument, is what lands in Ditem. The name string must equal a case label in
               // InternalCheckValue after ToUpper for a column-specific rule to apply there.
               set { Ditem.Auftragid = SetPropValue("Auftragid", Ditem.Auftragid, value, true); }
            }	
        #endregion
            

              #region Lfdnr

            /// <summary>
              /// liefert/setzt Lfdnr 
              /// </summary>
            public short? Lfdnr
            {
               get { return Ditem.Lfdnr; }
               set { Ditem.Lfdnr = SetPropValue("Lfdnr", Ditem.Lfdnr, value, true); }
            }	
        #endregion
            

              #region Tariftyp

            /// <summary>
              /// liefert/setzt Tariftyp 
              /// </summary>
            public short? Tariftyp
            {
               get { return Ditem.Tariftyp; }
               set { Ditem.Tariftyp = SetPropValue("Tariftyp", Ditem.Tariftyp, value, true); }
            }	
        #endregion
            

              #region Tarif

            /// <summary>
              /// liefert/setzt Tarif 
              /// </summary>
            public string Tarif
            {
               get { return Ditem.Tarif; }
               // Tarif and Bezeichnung together make up the text returned by GetChangeInfo.
               set { Ditem.Tarif = SetPropValue("Tarif", Ditem.Tarif, value, true); }
            }	
        #endregion
            

              #region Kbid

            /// <summary>
              /// liefert/setzt Kbid 
              /// </summary>
            public int? Kbid
            {
               get { return Ditem.Kbid; }
               set { Ditem.Kbid = SetPropValue("Kbid", Ditem.Kbid, value, true); }
            }	
        #endregion
            

              #region Kehrmonat

            /// <summary>
              /// liefert/setzt Kehrmonat 
              /// </summary>
            public short? Kehrmonat
            {
               get { return Ditem.Kehrmonat; }
               // InternalCheckValue treats a Kehrmonat outside 0 to 12 as invalid, while null
               // counts as valid.
               set { Ditem.Kehrmonat = SetPropValue("Kehrmonat", Ditem.Kehrmonat, value, true); }
            }	
        #endregion
            

              #region Extra

            /// <summary>
              /// liefert/setzt Extra 
              /// </summary>
            public bool Extra
            {
               get { return Ditem.Extra; }
               // Unlike the other value columns, Extra is a non-nullable bool, so it can never
               // hold null. LoadProperty reads it with ReadBoolValue.
               set { Ditem.Extra = SetPropValue("Extra", Ditem.Extra, value, true); }
            }	
        #endregion
            

              #region Einheithl

            /// <summary>
              /// liefert/setzt Einheithl 
              /// </summary>
            public string Einheithl
            {
               get { return Ditem.Einheithl; }
               set { Ditem.Einheithl = SetPropValue("Einheithl", Ditem.Einheithl, value, true); }
            }	
        #endregion
            

              #region Bezeichnung

            /// <summary>
              /// liefert/setzt Bezeichnung 
              /// </summary>
            public string Bezeichnung
            {
               get { return Ditem.Bezeichnung; }
               set { Ditem.Bezeichnung = SetPropValue("Bezeichnung", Ditem.Bezeichnung, value, true); }
            }	
        #endregion
            

              #region Detailtext

            /// <summary>
              /// liefert/setzt Detailtext 
              /// </summary>
            public string Detailtext
            {
               get { return Ditem.Detailtext; }
               set { Ditem.Detailtext = SetPropValue("Detailtext", Ditem.Detailtext, value, true); }
            }	
        #endregion
            

              #region Rechnungstext

            /// <summary>
              /// liefert/setzt Rechnungstext 
              /// </summary>
            public string Rechnungstext
            {
               get { return Ditem.Rechnungstext; }
               set { Ditem.Rechnungstext = SetPropValue("Rechnungstext", Ditem.Rechnungstext, value, true); }
            }	
        #endregion
            

              #region Stk

            /// <summary>
              /// liefert/setzt Stk 
              /// </summary>
            public float? Stk
            {
               get { return Ditem.Stk; }
               set { Ditem.Stk = SetPropValue("Stk", Ditem.Stk, value, true); }
            }	
        #endregion
            

              #region Gm

            /// <summary>
              /// liefert/setzt Gm 
              /// </summary>
            public float? Gm
            {
               get { return Ditem.Gm; }
               set { Ditem.Gm = SetPropValue("Gm", Ditem.Gm, value, true); }
            }	
        #endregion
            

              #region Anzahl

            /// <summary>
              /// liefert/setzt Anzahl 
              /// </summary>
            public float? Anzahl
            {
               get { return Ditem.Anzahl; }
               set { Ditem.Anzahl = SetPropValue("Anzahl", Ditem.Anzahl, value, true); }
            }	
        #endregion
            

              #region Hlpreis

            /// <summary>
              /// liefert/setzt Hlpreis 
              /// </summary>
            public double? Hlpreis
            {
               get { return Ditem.Hlpreis; }
               set { Ditem.Hlpreis = SetPropValue("Hlpreis", Ditem.Hlpreis, value, true); }
            }	
        #endregion
            

              #region Nlpreis

            /// <summary>
              /// liefert/setzt Nlpreis 
              /// </summary>
            public double? Nlpreis
            {
               get { return Ditem.Nlpreis; }
               set { Ditem.Nlpreis = SetPropValue("Nlpreis", Ditem.Nlpreis, value, true); }
            }	
        #endregion
            

              #region Ekpreis

            /// <summary>
              /// liefert/setzt Ekpreis 
              /// </summary>
            public double? Ekpreis
            {
               get { return Ditem.Ekpreis; }
               set { Ditem.Ekpreis = SetPropValue("Ekpreis", Ditem.Ekpreis, value, true); }
            }	
        #endregion
            

              #region Eknebenpreis

            /// <summary>
              /// liefert/setzt Eknebenpreis 
              /// </summary>
            public double? Eknebenpreis
            {
               get { return Ditem.Eknebenpreis; }
               set { Ditem.Eknebenpreis = SetPropValue("Eknebenpreis", Ditem.Eknebenpreis, value, true); }
            }	
        #endregion
            

              #region Zuschlag

            /// <summary>
              /// liefert/setzt Zuschlag 
              /// </summary>
            public float? Zuschlag
            {
               get { return Ditem.Zuschlag; }
               set { Ditem.Zuschlag = SetPropValue("Zuschlag", Ditem.Zuschlag, value, true); }
            }	
        #endregion
            

              #region Kehrtag

            /// <summary>
              /// liefert/setzt Kehrtag 
              /// </summary>
            public string Kehrtag
            {
               get { return Ditem.Kehrtag; }
               set { Ditem.Kehrtag = SetPropValue("Kehrtag", Ditem.Kehrtag, value, true); }
            }	
        #endregion
            

              #region Mitarbeiter

            /// <summary>
              /// liefert/setzt Mitarbeiter 
              /// </summary>
            public string Mitarbeiter
            {
               get { return Ditem.Mitarbeiter; }
               set { Ditem.Mitarbeiter = SetPropValue("Mitarbeiter", Ditem.Mitarbeiter, value, true); }
            }	
        #endregion
            

              #region Kontoname

            /// <summary>
              /// liefert/setzt Kontoname 
              /// </summary>
            public int? Kontoname
            {
               get { return Ditem.Kontoname; }
               set { Ditem.Kontoname = SetPropValue("Kontoname", Ditem.Kontoname, value, true); }
            }	
        #endregion
            

              #region Lastchangeid

            /// <summary>
              /// liefert/setzt Lastchangeid 
              /// </summary>
            public int? Lastchangeid
            {
               get { return Ditem.Lastchangeid; }
               set { Ditem.Lastchangeid = SetPropValue("Lastchangeid", Ditem.Lastchangeid, value, true); }
            }	
        #endregion
            

              #region Zeit

            /// <summary>
              /// liefert/setzt Zeit 
              /// </summary>
            public short? Zeit
            {
               get { return Ditem.Zeit; }
               set { Ditem.Zeit = SetPropValue("Zeit", Ditem.Zeit, value, true); }
            }	
        #endregion
            
        #endregion			
#pragma warning restore CA1062 // Argumentprüfung bei Öffentlichen Methoden prüfen
			
        

        

        #region **** ILoadProperty - Implementierung ****
        /// <summary>
        /// ließt den Wert einer Datenbankspalte ein und setzt den Wert
        /// im Property
        /// </summary>
        /// <param name="reader">erfolgreich geöffnetes IDBReader Datenbankobjekt</param>
        /// <param name="propName">der Name der Datenbankspalte, die eingelesen werden soll</param>
        /// <param name="index">der Index der Datenbankspalte, die eingelesen werden soll</param>
        public override bool LoadProperty(IDataReader reader, string propName, int index)
        {
            // Only the CheckPrefix result is matched. Every case label is upper-case and a C#
            // string switch is case-sensitive, so a column is handled here only when that result
            // equals a label exactly.
            var prefix=CheckPrefix(propName);
            switch (prefix)
            {
               
				
				// Each matched case writes the reader value straight into Ditem and returns true
				// to report the column as consumed. Neither SetPropValue nor InternalCheckValue is
				// called, so a stored Kehrmonat of 13 would load unchanged.
				case "AUFTRAGID":
                    Ditem.Auftragid = reader.ReadIntValue(index);
					return true;


				// The reader method follows the field's C# type: short? columns use
				// ReadShortValue, float? columns ReadFloatValue, double? prices ReadDoubleValue
				// and int? ids ReadIntValue. Changing a property's type therefore means changing
				// the reader call here as well.
				case "LFDNR":
                    Ditem.Lfdnr = reader.ReadShortValue(index);
					return true;


				case "TARIFTYP":
                    Ditem.Tariftyp = reader.ReadShortValue(index);
					return true;


				case "TARIF":
                    Ditem.Tarif = reader.ReadStringValue(index);
					return true;


				case "KBID":
                    Ditem.Kbid = reader.ReadIntValue(index);
					return true;


				case "KEHRMONAT":
                    Ditem.Kehrmonat = reader.ReadShortValue(index);
					return true;


				// Extra is the only column read with ReadBoolValue, matching its non-nullable bool
				// type.
				case "EXTRA":
                    Ditem.Extra = reader.ReadBoolValue(index);
					return true;


				case "EINHEITHL":
                    Ditem.Einheithl = reader.ReadStringValue(index);
					return true;


				case "BEZEICHNUNG":
                    Ditem.Bezeichnung = reader.ReadStringValue(index);
					return true;


				case "DETAILTEXT":
                    Ditem.Detailtext = reader.ReadStringValue(index);
					return true;


				case "RECHNUNGSTEXT":
                    Ditem.Rechnungstext = reader.ReadStringValue(index);
					return true;


				case "STK":
                    Ditem.Stk = reader.ReadFloatValue(index);
					return true;


				case "GM":
                    Ditem.Gm = reader.ReadFloatValue(index);
					return true;


				case "ANZAHL":
                    Ditem.Anzahl = reader.ReadFloatValue(index);
					return true;


				case "HLPREIS":
                    Ditem.Hlpreis = reader.ReadDoubleValue(index);
					return true;


				case "NLPREIS":
                    Ditem.Nlpreis = reader.ReadDoubleValue(index);
					return true;


				case "EKPREIS":
                    Ditem.Ekpreis = reader.ReadDoubleValue(index);
					return true;


				case "EKNEBENPREIS":
                    Ditem.Eknebenpreis = reader.ReadDoubleValue(index);
					return true;


				case "ZUSCHLAG":
                    Ditem.Zuschlag = reader.ReadFloatValue(index);
					return true;


				case "KEHRTAG":
                    Ditem.Kehrtag = reader.ReadStringValue(index);
					return true;


				case "MITARBEITER":
                    Ditem.Mitarbeiter = reader.ReadStringValue(index);
					return true;


				case "KONTONAME":
                    Ditem.Kontoname = reader.ReadIntValue(index);
					return true;


				case "LASTCHANGEID":
                    Ditem.Lastchangeid = reader.ReadIntValue(index);
					return true;


				case "ZEIT":
                    Ditem.Zeit = reader.ReadShortValue(index);
					return true;
			

                // Any name not listed is passed on to the base class with the original propName,
                // not the CheckPrefix result, and the base result is returned unchanged.
                default:
                    return base.LoadProperty(reader, propName, index);

            }
              
        }
        #endregion

        #region icheckvalue

        /// <summary>
        /// prüft der Wert der Eigenschaft auf zulässige Werte (internal)
        /// </summary>
        /// <param name="value">der zu setzende Wert</param>
        /// <param name="paramName">der Name des Parameters</param>
        /// <returns>ist der Wert gültig?</returns>
        protected override bool InternalCheckValue(object value, string paramName)
        {
            try
            {
                // Null is accepted for every column before any name-specific rule is looked at.
                if (value==null) return true;
                // ToUpper makes the name match case-insensitive, so "Kehrmonat" and "KEHRMONAT"
                // reach the same rule. A null paramName throws here and ends up as false through
                // the catch.
                switch (paramName.ToUpper())
                {
				    case "KEHRMONAT":
                            // Convert.ToInt16 rounds fractions to the nearest even value, so 12.5
                            // becomes 12 and passes, while 12.6 becomes 13 and fails. A string
                            // such as "7" is parsed and passes, and -1 fails.
                            if (Convert.ToInt16(value) >= 0 && Convert.ToInt16(value) <= 12) return true;
                            return false;

                        
				
                    // All other names use the base class check.
                    default:
                    return base.InternalCheckValue(value, paramName);

                }
            }
            catch
            {
            }
            // Reached only when something inside the try threw, so any such failure counts as
            // invalid. Examples are a FormatException for "abc", an OverflowException for 40000,
            // or an exception from the base check.
            return false;

        }



        #endregion



        public string Objekt
        {
            get
            {
                return null;
            }

        }
        #region IRecChangeInfo Member

        public virtual string GetChangeInfo()
        {
#pragma warning disable CA1062 // Argumentprüfung bei Öffentlichen Methoden prüfen
            // String concatenation turns a null part into an empty string. Tarif "A1" with
            // Bezeichnung "Kehren" gives "A1 Kehren", and both null give a single space. The
            // method is virtual, so derived entities may replace this text.
            return Tarif + " " + Bezeichnung;
#pragma warning restore CA1062 // Argumentprüfung bei Öffentlichen Methoden prüfen
            
        }

        
        #endregion

    }
}
