/*
 * Extends ValreVio.ERauchfang with a flag derived from Cezeichen and with location and name values
 * read from extra reader columns. LoadProperty fills these from their own column names and hands
 * every other column to the base class. ToString, Anzeige, BenTitelname and StiegeGeschossTuer
 * combine the loaded values into display text. GetKey, GetName and Kurz expose Bezeichnung, Lang
 * exposes Typbezeichnung, and RecId exposes Id for the implemented interfaces.
 */
using System;
using System.Data;
using LorleVel;
using MeldaVex.DBConnection;


namespace QuaneNo.Records
{
/// <summary>
/// Wrapper-Klasse für Businesslayer, trennt den Datenlayer von der Geschäftslogik
/// </summary>
   public class RecordFang : ValreVio.ERauchfang, MeldaVex.DBConnection.IRecKennung, LorleVel.ISelectable, MeldaVex.DBConnection.IRecObjekt
    {
        /// <summary>
        /// Set at load time from whether Cezeichen is non-empty. After that it is changed only
        /// through the CeZeichenVorh setter, independently of Cezeichen.
        /// </summary>
        private bool ceZeichenVorh;
        
        private short?  lfdNr;
        private string stiege;
        private string geschoss;
        private string wgsnr;
        /// <summary>
        /// Unlike the other loaded values these three are public fields; inside this class they are
        /// written only by LoadProperty.
        /// </summary>
        public string benVorname;
        public string benTitel;
        public string benName1;

        public bool CeZeichenVorh
        {
            get { return ceZeichenVorh; }
            set
            {
                // The new value is kept only when it differs and Changed returns true; otherwise
                // the old value stays.
                if (!MhFunctions.IsEqual(ceZeichenVorh, value))
                {
                    if (Changed("CeZeichenVorh", value, DbType.Boolean))
                    {
                        ceZeichenVorh = value;
                    }
                }
            }
        }

        public short? LfdNr => lfdNr;

        public string Stiege => stiege;

        public string Geschoss => geschoss;

        public string Wgsnr => wgsnr;

        public string BenVorname => benVorname;

        public string BenTitel => benTitel;

        public string BenName1 => benName1;

        /// <summary>
        /// Parts are joined with single spaces, and Trim removes only the outer ones. Titel "T",
        /// Vorname null and Name1 "N" give "T  N", with two spaces.
        /// </summary>
        public string BenTitelname => (BenTitel+" " + BenVorname + " " + BenName1).Trim();

        public string StiegeGeschossTuer
        {
            get
            {
                // Stiege "2", Geschoss "1", Wgsnr "5" gives "2/1/5". Without a Stiege it gives
                // "1/5", and without both only Wgsnr.
                var tuer = string.IsNullOrEmpty(Stiege) ? Geschoss : $"{Stiege}/{Geschoss}";
                if (!string.IsNullOrEmpty(tuer))
                {
                    return $"{tuer}/{Wgsnr}";
                }

                return Wgsnr;
            }
        }

        public override object GetKey()
        {
            return Bezeichnung;
        }

        public override object GetName()
        {
            return Bezeichnung;
        }

        public int RecId()
        {
            // A record without an Id reports -1.
            return Id ?? -1;
        }

        public string Kurz()
        {
            return Bezeichnung;
        }

        public string Lang()
        {
            return Typbezeichnung;
        }

        public override string ToString()
        {
            // Without a Parteiid only Bezeichnung is shown. With one, the form is "Bezeichnung
            // (2/1/5:T N)".
            return Parteiid == null ? Bezeichnung : $"{Bezeichnung} ({StiegeGeschossTuer}:{BenTitelname})";
        }

        public override bool LoadProperty(IDataReader reader, string propName, int index)
        {
            switch(propName)
            {
                case "CEZEICHEN":
                    base.LoadProperty(reader, propName, index);
                    // Assigning the field directly rather than the property keeps loading from
                    // going through Changed.
                    ceZeichenVorh = !string.IsNullOrEmpty(Cezeichen);
                    return true;

                case "LFDNR":
                    lfdNr = reader.ReadShortValue(index);
                    return true;

                case "STIEGE":
                    stiege = reader.ReadStringValue(index);
                    return true;

                case "GESCHOSS":
                    geschoss = reader.ReadStringValue(index);
                    return true;

                case "WGSNR":
                    wgsnr = reader.ReadStringValue(index);
                    return true;

                case "BENVORNAME":
                    benVorname = reader.ReadStringValue(index);
                    return true;
                case "BENTITEL":
                    benTitel = reader.ReadStringValue(index);
                    return true;
                case "BENNAME1":
                    benName1 = reader.ReadStringValue(index);
                    return true;
            }

            return base.LoadProperty(reader, propName, index);
        }
        public string Anzeige => ToString();
    }
}
