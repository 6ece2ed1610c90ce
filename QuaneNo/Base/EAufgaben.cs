/*
 * Keeps one task record in a lazily created DiAufgaben and exposes its columns as typed
 * properties. Property reads come straight from Ditem, and each setter except the read-only
 * Abgeschlossen stores the result of SetPropValue. LoadProperty copies reader columns into Ditem
 * by name, reading the five date columns with TryGetDateTime and bypassing the setters.
 * InternalCheckValue treats any of those dates before the year 1940 as invalid and hands other
 * names to the base class. GetChangeInfo combines Datum and Bezeichnung into a short text.
 */
using System;
using System.Data;
using MeldaVex.DBConnection;
using LorleVel;

namespace QuaneNo.Base
{
#pragma warning disable S3881 // "IDisposable" should be implemented correctly
    /// <summary>
    /// Entity implementiert die Businesslogic der Datenbanktabelle 'Aufgaben'
    /// </summary>
    public class EAufgaben : RecordId, IRecChangeInfo, IAufgaben, IHasPartei
#pragma warning restore S3881 // "IDisposable" should be implemented correctly
    {
        /// <summary>
        /// Backing field for Ditem. It is null until first read, and the constructor triggers that
        /// read immediately.
        /// </summary>
        private DiAufgaben ditem;

        /// <summary>
        /// liefert das interne Datenbankobjekt des Recordobjektes zurück
        /// </summary>
        public DiAufgaben Ditem
        {
            get
            {
                // Lazily creates and caches the data item. CreateDataItem must return a DiAufgaben
                // or a subclass of it; otherwise this cast throws InvalidCastException.
                return ditem ?? (ditem = (DiAufgaben)CreateDataItem());
            }
        }

        /// <summary>
        /// erzeugt ein neues DiAufgaben Objekt
        /// </summary>
        /// <returns>ein neues DiAufgaben Objekt </returns>
        protected override DiBase CreateDataItem()
        {
			return new DiAufgaben();
        }

        #region        Id
        /// <summary>
        /// liefert die AutoInc Id des internen Datenbankobjektes zurück
        /// </summary>
        /// <returns>die Id</returns>
        protected override int? IdGetter()
        {
            // Id is kept in Ditem.Id, so reading it here creates Ditem if needed.
            return Ditem.Id;
        }

        /// <summary>
        /// setzt die AutoInc Id des internen Datenbankobjektes
        /// </summary>
        /// <param name="value">die Id</param>
        protected override void IdSetter(int? value)
        {
            // Sets Ditem.Id directly, bypassing SetPropValue, unlike the public setters.
            Ditem.Id = value;
        }
        #endregion



#pragma warning disable CA1062 // Argumentprüfung bei Öffentlichen Methoden prüfen
        #region public Default Constructor
        /// <summary>
        /// initialisiert die Standardwerte des Ditems
        /// </summary>
        public EAufgaben()
        {
                        
            // Periode and Termintyp start at 0, written straight into Ditem so SetPropValue is not
            // involved. All other columns, including every date, keep the values a new DiAufgaben
            // has.
            Ditem.Periode = 0;
            Ditem.Termintyp = 0;



        }

        #endregion
#pragma warning restore CA1062 // Argumentprüfung bei Öffentlichen Methoden prüfen

      




            #region Properties

              #region Objekt

            /// <summary>
              /// liefert/setzt Objekt 
              /// </summary>
            public string Objekt
            {
               get { return Ditem.Objekt; }
               // Each setter passes the name, old value and new value to SetPropValue and stores
               // its return value. The name must equal a case label of InternalCheckValue after
               // ToUpper for a rule to apply, as with the date properties.
               set { Ditem.Objekt = SetPropValue("Objekt", Ditem.Objekt, value, true); }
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
            

              #region Datum

            /// <summary>
              /// liefert/setzt Datum 
              /// </summary>
            public DateTime? Datum
            {
               get { return Ditem.Datum; }
               // Datum is subject to the year-1940 lower bound in InternalCheckValue and also
               // forms the first part of GetChangeInfo.
               set { Ditem.Datum = SetPropValue("Datum", Ditem.Datum, value, true); }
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
            

              #region Text

            /// <summary>
              /// liefert/setzt Text 
              /// </summary>
            public string Text
            {
               get { return Ditem.Text; }
               set { Ditem.Text = SetPropValue("Text", Ditem.Text, value, true); }
            }	
        #endregion
            

              #region Periode

            /// <summary>
              /// liefert/setzt Periode 
              /// </summary>
            public short? Periode
            {
               get { return Ditem.Periode; }
               // No range rule exists for Periode in this class, so any short value or null is
               // left to the base check.
               set { Ditem.Periode = SetPropValue("Periode", Ditem.Periode, value, true); }
            }	
        #endregion
            

              #region Termintyp

            /// <summary>
              /// liefert/setzt Termintyp 
              /// </summary>
            public short? Termintyp
            {
               get { return Ditem.Termintyp; }
               set { Ditem.Termintyp = SetPropValue("Termintyp", Ditem.Termintyp, value, true); }
            }	
        #endregion
            

              #region Parteiid

            /// <summary>
              /// liefert/setzt Parteiid 
              /// </summary>
            public int? Parteiid
            {
               get { return Ditem.Parteiid; }
               set { Ditem.Parteiid = SetPropValue("Parteiid", Ditem.Parteiid, value, true); }
            }	
        #endregion
            

              #region Referenzid

            /// <summary>
              /// liefert/setzt Referenzid 
              /// </summary>
            public int? Referenzid
            {
               get { return Ditem.Referenzid; }
               set { Ditem.Referenzid = SetPropValue("Referenzid", Ditem.Referenzid, value, true); }
            }	
        #endregion
            

              #region Referenz

            /// <summary>
              /// liefert/setzt Referenz 
              /// </summary>
            public string Referenz
            {
               get { return Ditem.Referenz; }
               set { Ditem.Referenz = SetPropValue("Referenz", Ditem.Referenz, value, true); }
            }	
        #endregion
            

              #region Letztedurchfuehrung

            /// <summary>
              /// liefert/setzt Letztedurchfuehrung 
              /// </summary>
            public DateTime? Letztedurchfuehrung
            {
               get { return Ditem.Letztedurchfuehrung; }
               set { Ditem.Letztedurchfuehrung = SetPropValue("Letztedurchfuehrung", Ditem.Letztedurchfuehrung, value, true); }
            }	
        #endregion
            

              #region Naechstertermin

            /// <summary>
              /// liefert/setzt Naechstertermin 
              /// </summary>
            public DateTime? Naechstertermin
            {
               get { return Ditem.Naechstertermin; }
               set { Ditem.Naechstertermin = SetPropValue("Naechstertermin", Ditem.Naechstertermin, value, true); }
            }	
        #endregion
            

              #region Faelligbis

            /// <summary>
              /// liefert/setzt Faelligbis 
              /// </summary>
            public DateTime? Faelligbis
            {
               get { return Ditem.Faelligbis; }
               set { Ditem.Faelligbis = SetPropValue("Faelligbis", Ditem.Faelligbis, value, true); }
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
            

              #region Basisdatum

            /// <summary>
              /// liefert/setzt Basisdatum 
              /// </summary>
            public DateTime? Basisdatum
            {
               get { return Ditem.Basisdatum; }
               set { Ditem.Basisdatum = SetPropValue("Basisdatum", Ditem.Basisdatum, value, true); }
            }	
        #endregion
            

              #region Abgeschlossen

            /// <summary>
              /// liefert Abgeschlossen 
              /// </summary>
            public string Abgeschlossen
            {
               // Get-only, matching the DbProperty(ReadOnly = true) mark on
               // DiAufgaben.Abgeschlossen. Within this class the value is written only by
               // LoadProperty.
               get { return Ditem.Abgeschlossen; }
            }	
        #endregion
            

              #region Stringfeld

            /// <summary>
              /// liefert/setzt Stringfeld 
              /// </summary>
            public string Stringfeld
            {
               get { return Ditem.Stringfeld; }
               set { Ditem.Stringfeld = SetPropValue("Stringfeld", Ditem.Stringfeld, value, true); }
            }	
        #endregion
            
        #endregion			
			
        

        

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
            // Only the CheckPrefix result is matched, and C# string switches are case-sensitive,
            // so a column is mapped here only when that result equals one of the upper-case labels
            // exactly.
            var prefix=CheckPrefix(propName);
            switch (prefix)
            {
               
				
				// Matched columns are written straight into Ditem and return true. SetPropValue
				// and InternalCheckValue are not called, so a stored date before 1940 loads
				// unchanged.
				case "OBJEKT":
                    Ditem.Objekt = reader.ReadStringValue(index);
					return true;


				case "MITARBEITER":
                    Ditem.Mitarbeiter = reader.ReadStringValue(index);
					return true;


				case "DATUM":
                    // Date columns use TryGetDateTime rather than a Read...Value method, and the
                    // result goes into a DateTime? field.
                    Ditem.Datum = reader.TryGetDateTime(index);
					return true;


				case "BEZEICHNUNG":
                    Ditem.Bezeichnung = reader.ReadStringValue(index);
					return true;


				case "TEXT":
                    Ditem.Text = reader.ReadStringValue(index);
					return true;


				case "PERIODE":
                    // Periode and Termintyp are short? fields read with ReadShortValue. The other
                    // reader calls likewise follow each field's C# type.
                    Ditem.Periode = reader.ReadShortValue(index);
					return true;


				case "TERMINTYP":
                    Ditem.Termintyp = reader.ReadShortValue(index);
					return true;


				case "PARTEIID":
                    Ditem.Parteiid = reader.ReadIntValue(index);
					return true;


				case "REFERENZID":
                    Ditem.Referenzid = reader.ReadIntValue(index);
					return true;


				case "REFERENZ":
                    Ditem.Referenz = reader.ReadStringValue(index);
					return true;


				case "LETZTEDURCHFUEHRUNG":
                    Ditem.Letztedurchfuehrung = reader.TryGetDateTime(index);
					return true;


				case "NAECHSTERTERMIN":
                    Ditem.Naechstertermin = reader.TryGetDateTime(index);
					return true;


				case "FAELLIGBIS":
                    Ditem.Faelligbis = reader.TryGetDateTime(index);
					return true;


				case "LASTCHANGEID":
                    Ditem.Lastchangeid = reader.ReadIntValue(index);
					return true;


				case "BASISDATUM":
                    Ditem.Basisdatum = reader.TryGetDateTime(index);
					return true;


				case "ABGESCHLOSSEN":
                    // This is the only place in this class that fills the read-only Abgeschlossen.
                    Ditem.Abgeschlossen = reader.ReadStringValue(index);
					return true;


				case "STRINGFELD":
                    Ditem.Stringfeld = reader.ReadStringValue(index);
					return true;
			

                default:
                    // Unlisted names go to the base class with the original propName, not the
                    // CheckPrefix result.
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
                // Null passes for every column, so clearing a date is always valid here.
                if (value==null) return true;
                // The name match is case-insensitive. A null paramName throws here and is turned
                // into false by the catch.
                switch (paramName.ToUpper())
                {
				    case "DATUM":
                            // Convert.ToDateTime accepts a DateTime or a parseable string.
                            // 1939-12-31 fails and 1940-01-01 passes, and because only the year is
                            // compared there is no upper bound.
                            if (Convert.ToDateTime(value).Year >= 1940) return true;
                            return false;

                        
				
				    case "LETZTEDURCHFUEHRUNG":
                            if (Convert.ToDateTime(value).Year >= 1940) return true;
                            return false;

                        
				
				    case "NAECHSTERTERMIN":
                            if (Convert.ToDateTime(value).Year >= 1940) return true;
                            return false;

                        
				
				    case "FAELLIGBIS":
                            if (Convert.ToDateTime(value).Year >= 1940) return true;
                            return false;

                        
				
				    case "BASISDATUM":
                            if (Convert.ToDateTime(value).Year >= 1940) return true;
                            return false;

                        
				
                    default:
                    // Every other column, including the text and number columns, is checked by the
                    // base class.
                    return base.InternalCheckValue(value, paramName);

                }
            }
            catch
            {
            }
            // Reached only after an exception, and any such failure is treated as invalid.
            // Examples are a string that cannot be parsed as a date, or an int, for which
            // Convert.ToDateTime throws InvalidCastException.
            return false;

        }



        #endregion



        #region IRecChangeInfo Member

        public string GetChangeInfo()
        {
            // In string concatenation a DateTime? is formatted with the current culture, and a
            // null Datum becomes empty. Datum null with Bezeichnung "Wartung" gives " Wartung".
            // Unlike EArbeit.GetChangeInfo, this method is not virtual.
            return Datum + " " + Bezeichnung;
        }

        
        #endregion

    }
}
