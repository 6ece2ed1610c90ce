using System;
using MeldaVex.DBConnection;

namespace QuaneNo.Base
{
    /// <summary>
    /// Datenbobjekte implementieren die Datenbankspalten der Datenbanktabelle 
    /// 'Auftrag'
    /// </summary>
    public class DiAuftrag : DiId
    {
			

        #region		Properties
    
			/// <summary>
            /// liefert/setzt Objekt 
            /// </summary>
            [DbProperty]
			public String Objekt  { get; set; }
			
			/// <summary>
            /// liefert/setzt Jahr 
            /// </summary>
            [DbProperty]
			public Int16? Jahr  { get; set; }
			
			/// <summary>
            /// liefert/setzt Parteiid 
            /// </summary>
            [DbProperty]
			public Int32? Parteiid  { get; set; }
			
			/// <summary>
            /// liefert/setzt Firma 
            /// </summary>
            [DbProperty]
			public Int16? Firma  { get; set; }
			
			/// <summary>
            /// liefert/setzt Kunde 
            /// </summary>
            [DbProperty]
			public String Kunde  { get; set; }
			
			/// <summary>
            /// liefert/setzt Status 
            /// </summary>
            [DbProperty]
			public Int16? Status  { get; set; }
			
			/// <summary>
            /// liefert/setzt Terminid 
            /// </summary>
            [DbProperty]
			public Int32? Terminid  { get; set; }
			
			/// <summary>
            /// liefert/setzt Erledigtid 
            /// </summary>
            [DbProperty]
			public Int32? Erledigtid  { get; set; }
			
			/// <summary>
            /// liefert/setzt Rechnungid 
            /// </summary>
            [DbProperty]
			public Int32? Rechnungid  { get; set; }
			
			/// <summary>
            /// liefert/setzt Text 
            /// </summary>
            [DbProperty]
			public String Text  { get; set; }
			
			/// <summary>
            /// liefert/setzt Fusstext 
            /// </summary>
            [DbProperty]
			public String Fusstext  { get; set; }
			
			/// <summary>
            /// liefert/setzt Beitext 
            /// </summary>
            [DbProperty]
			public String Beitext  { get; set; }
			
			/// <summary>
            /// liefert/setzt Skonto 
            /// </summary>
            [DbProperty]
			public Single? Skonto  { get; set; }
			
			/// <summary>
            /// liefert/setzt Ertragsgruppe 
            /// </summary>
            [DbProperty]
			public Int32? Ertragsgruppe  { get; set; }
			
			/// <summary>
            /// liefert/setzt Auftragsnr 
            /// </summary>
            [DbProperty]
			public String Auftragsnr  { get; set; }
			
			/// <summary>
            /// liefert/setzt Belegnr 
            /// </summary>
            [DbProperty]
			public String Belegnr  { get; set; }
			
			/// <summary>
            /// liefert/setzt Termintyp 
            /// </summary>
            [DbProperty]
			public Int16? Termintyp  { get; set; }
			
			/// <summary>
            /// liefert/setzt Isbrutto 
            /// </summary>
            [DbProperty]
			public Int16? Isbrutto  { get; set; }
			
			/// <summary>
            /// liefert/setzt Vonmonat 
            /// </summary>
            [DbProperty]
			public Int16? Vonmonat  { get; set; }
			
			/// <summary>
            /// liefert/setzt Bismonat 
            /// </summary>
            [DbProperty]
			public Int16? Bismonat  { get; set; }
			
			/// <summary>
            /// liefert/setzt Objgebmonat 
            /// </summary>
            [DbProperty]
			public Int16? Objgebmonat  { get; set; }
			
			/// <summary>
            /// liefert/setzt Bezahlt 
            /// </summary>
            [DbProperty]
			public Double? Bezahlt  { get; set; }
			
			/// <summary>
            /// liefert/setzt Kassakonto 
            /// </summary>
            [DbProperty]
			public Int32? Kassakonto  { get; set; }
			
			/// <summary>
            /// liefert/setzt Lastchangeid 
            /// </summary>
            [DbProperty]
			public Int32? Lastchangeid  { get; set; }
			

		#endregion

    }
}
