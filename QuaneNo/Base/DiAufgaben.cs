using System;
using System.ComponentModel;
using MeldaVex.DBConnection;

namespace QuaneNo.Base
{
    /// <summary>
    /// Datenbobjekte implementieren die Datenbankspalten der Datenbanktabelle 
    /// 'Aufgaben'
    /// </summary>
    public class DiAufgaben : DiId
    {
			

        #region		Properties
    
			/// <summary>
            /// liefert/setzt Objekt 
            /// </summary>
            [DbProperty]
			public String Objekt  { get; set; }
			
			/// <summary>
            /// liefert/setzt Mitarbeiter 
            /// </summary>
            [DbProperty]
			public String Mitarbeiter  { get; set; }
			
			/// <summary>
            /// liefert/setzt Datum 
            /// </summary>
            [DbProperty]
			public DateTime? Datum  { get; set; }
			
			/// <summary>
            /// liefert/setzt Bezeichnung 
            /// </summary>
            [DbProperty]
			public String Bezeichnung  { get; set; }
			
			/// <summary>
            /// liefert/setzt Text 
            /// </summary>
            [DbProperty]
			public String Text  { get; set; }
			
			/// <summary>
            /// liefert/setzt Periode 
            /// </summary>
            [DbProperty]
			public Int16? Periode  { get; set; }
			
			/// <summary>
            /// liefert/setzt Termintyp 
            /// </summary>
            [DbProperty]
			public Int16? Termintyp  { get; set; }
			
			/// <summary>
            /// liefert/setzt Parteiid 
            /// </summary>
            [DbProperty]
			public Int32? Parteiid  { get; set; }
			
			/// <summary>
            /// liefert/setzt Referenzid 
            /// </summary>
            [DbProperty]
			public Int32? Referenzid  { get; set; }
			
			/// <summary>
            /// liefert/setzt Referenz 
            /// </summary>
            [DbProperty]
			public String Referenz  { get; set; }
			
			/// <summary>
            /// liefert/setzt Letztedurchfuehrung 
            /// </summary>
            [DbProperty]
			public DateTime? Letztedurchfuehrung  { get; set; }
			
			/// <summary>
            /// liefert/setzt Naechstertermin 
            /// </summary>
            [DbProperty]
			public DateTime? Naechstertermin  { get; set; }
			
			/// <summary>
            /// liefert/setzt Faelligbis 
            /// </summary>
            [DbProperty]
			public DateTime? Faelligbis  { get; set; }
			
			/// <summary>
            /// liefert/setzt Lastchangeid 
            /// </summary>
            [DbProperty]
			public Int32? Lastchangeid  { get; set; }
			
			/// <summary>
            /// liefert/setzt Basisdatum 
            /// </summary>
            [DbProperty]
			public DateTime? Basisdatum  { get; set; }
			
			/// <summary>
            /// liefert/setzt Abgeschlossen 
            /// </summary>
            [DbProperty(ReadOnly = true)]
			public String Abgeschlossen  { get; set; }
			
			/// <summary>
            /// liefert/setzt Stringfeld 
            /// </summary>
            [DbProperty]
			public String Stringfeld  { get; set; }
			

		#endregion

    }
}
