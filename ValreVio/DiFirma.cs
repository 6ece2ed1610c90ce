/*
 * Holds one company record's column values as auto-properties, each marked DbProperty, beside the
 * Id inherited from DiId. EFirma creates and owns one instance, fills it from a data reader in
 * LoadProperty and exposes each value through a property whose setter goes through SetPropValue.
 * Every value-type column is nullable, so it can stay empty.
 */
using MeldaVex.DBConnection;

namespace ValreVio
{
    public class DiFirma : DiId
    {
        /// <summary>
        /// Typed as a short here, unlike the string Bezeichnung of the other data items; EFirma
        /// reads it with ReadShortValue and starts it at 0.
        /// </summary>
        [DbProperty]
        public short? Bezeichnung { get; set; }

        [DbProperty]
        public int? Person { get; set; }

        /// <summary>
        /// EFirma's constructor sets this and the two following fees to 0, so a new record starts
        /// with zero rather than null.
        /// </summary>
        [DbProperty]
        public double? Mahngebuehr_1 { get; set; }

        [DbProperty]
        public double? Mahngebuehr_2 { get; set; }

        [DbProperty]
        public double? Mahngebuehr_3 { get; set; }

        [DbProperty]
        public string Mahntext_1 { get; set; }

        [DbProperty]
        public string Mahntext_2 { get; set; }

        [DbProperty]
        public string Mahntext_3 { get; set; }

        [DbProperty]
        public string Werbung { get; set; }

        /// <summary>
        /// EFirma.InternalCheckValue accepts only null or 0 through 100 inclusive for this and the
        /// two other Verzugszinsen values.
        /// </summary>
        [DbProperty]
        public float? Verzugszinsen { get; set; }

        [DbProperty]
        public string Firmenbuchnr { get; set; }

        /// <summary>
        /// Raw bytes filled by ReadBlobValue in EFirma.LoadProperty; null until set or loaded.
        /// </summary>
        [DbProperty]
        public byte[] Logo { get; set; }

        [DbProperty]
        public string Dvrnr { get; set; }

        [DbProperty]
        public string Uidnr { get; set; }

        [DbProperty]
        public int? Bank { get; set; }

        [DbProperty]
        public string Text1 { get; set; }

        [DbProperty]
        public string Text2 { get; set; }

        [DbProperty]
        public string Text3 { get; set; }

        [DbProperty]
        public string Text4 { get; set; }

        [DbProperty]
        public string Text5 { get; set; }

        [DbProperty]
        public float? Verzugszinsen_2 { get; set; }

        [DbProperty]
        public float? Verzugszinsen_3 { get; set; }

        [DbProperty]
        public int? Lastchangeid { get; set; }

        [DbProperty]
        public string Dgnr { get; set; }

        [DbProperty]
        public string Creditorid { get; set; }

        [DbProperty]
        public string Betriebnr { get; set; }

        [DbProperty]
        public string Hdbuser { get; set; }

        [DbProperty]
        public string Hdbpasswort { get; set; }

        [DbProperty]
        public string Eiblieferid { get; set; }

        [DbProperty]
        public string Eibuser { get; set; }

        [DbProperty]
        public string Eibpasswort { get; set; }

        [DbProperty]
        public string Stringfeld { get; set; }

        [DbProperty]
        public string Frei1 { get; set; }

        [DbProperty]
        public string Frei2 { get; set; }

        [DbProperty]
        public string Frei3 { get; set; }

        [DbProperty]
        public string Frei4 { get; set; }

        [DbProperty]
        public string Frei5 { get; set; }

        [DbProperty]
        public string Steuernr { get; set; }

        [DbProperty]
        public int? Eiblfdnr { get; set; }
    }
}
