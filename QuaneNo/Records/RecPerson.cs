/*
 * Extends the person record with address fields read from extra result columns. From them it
 * derives a display address and dialable phone numbers. LoadProperty fills its six extra fields
 * straight from the reader, bypassing SetPropValue, and passes every other column to the base
 * record. Telefon and Mobile pick a number with FirstNotEmpty, then normalise it through ToTel and
 * RetainDigits.
 */
using System;
using System.Data;
using LorleVel;
using ValreVio;
using MeldaVex.DBConnection;

namespace QuaneNo.Records
{
    /// <summary>
    /// Person mit ihrer Anschrift (Straße aus ADRESSE, Plz, Ort und Vorwahl aus ORT)
    /// </summary>
    public class RecPerson : EPerson, IRecPerson
    {
        #region Anschrift

        private string strasse;
        private int? ortId;
        private string plz;
        private string ort;
        private string vorwahl;
        /// <summary>
        /// Only LoadProperty sets titelname; while it is null the Titelname getter falls back to
        /// the base value.
        /// </summary>
        private string titelname;

        public string Strasse
        {
            get { return strasse; }
            set { strasse = SetPropValue("Strasse", strasse, value); }
        }

        public int? OrtId
        {
            get { return ortId; }
            set { ortId = SetPropValue("OrtId", ortId, value); }
        }

        public string Plz
        {
            get { return plz; }
            set { plz = SetPropValue("Plz", plz, value); }
        }

        public string Ort
        {
            get { return ort; }
            set { ort = SetPropValue("Ort", ort, value); }
        }

        public string Vorwahl
        {
            get { return vorwahl; }
            set { vorwahl = SetPropValue("Vorwahl", vorwahl, value); }
        }

        // gelesener Titelname, sonst aus Titel, Vorname und Name
        public new string Titelname
        {
            // The property hides rather than overrides the base one, so code holding the record as
            // EPerson sees the base Titelname, not the loaded one.
            get { return titelname ?? base.Titelname; }
        }

        public string StrAdresse
        {
            // Concatenation treats null as empty. With Strasse "Hauptweg" and Hausnr "3" this
            // gives "Hauptweg 3"; with both null it gives an empty string.
            get { return (Strasse + " " + Hausnr).Trim(); }
        }

        #endregion

        #region Telefon

        // erste angegebene Telefonnummer
        public string Telefon
        {
            get { return ToTel(Vorwahl, FirstNotEmpty(Tel1, Tel2, Tel3)); }
        }

        // erste Nummer, an die SMS gesendet werden
        public string Mobile
        {
            // Only numbers whose SMS flag is set take part; if none of them has text, the result
            // is null.
            get { return ToTel(Vorwahl, FirstNotEmpty(Sms1 ? Tel1 : null, Sms2 ? Tel2 : null, Sms3 ? Tel3 : null)); }
        }

        /// <summary>
        /// Wählbare Nummer: nur Ziffern, "+" als "00", ohne führende 0 mit der Vorwahl davor
        /// </summary>
        public static string ToTel(string vorwahl, string telNr)
        {
            if (string.IsNullOrWhiteSpace(telNr))
                return null;
            string nummer = RetainDigits(telNr);
            if (nummer.Length == 0)
                return null;
            // With vorwahl "0123" and telNr "45 67", the digits "4567" lack a leading 0 and become
            // "01234567". With telNr "+99 45", the digits become "009945" and get no prefix.
            if (!nummer.StartsWith("0") && !string.IsNullOrWhiteSpace(vorwahl))
                nummer = RetainDigits(vorwahl) + nummer;
            return nummer;
        }

        private static string RetainDigits(string str)
        {
            string src = str.Trim();
            // The plus sign is replaced before non-digits are dropped, and only at the start of
            // the trimmed text.
            if (src.StartsWith("+"))
                src = "00" + src.Substring(1);
            var result = new System.Text.StringBuilder();
            foreach (var c in src)
                if (char.IsDigit(c))
                    result.Append(c);
            return result.ToString();
        }

        private static string FirstNotEmpty(params string[] values)
        {
            foreach (var value in values)
                if (!string.IsNullOrWhiteSpace(value))
                    return value;
            return null;
        }

        #endregion

        // übernimmt die Daten der anderen Person, nicht deren Id
        public void CopyPerson(IRecPerson record)
        {
            CopyValues(record, new[] { "Id" });
        }

        public override bool LoadProperty(IDataReader reader, string propName, int index)
        {
            // The switch tests CheckPrefix(propName), while the base call receives the unchanged
            // propName.
            switch (CheckPrefix(propName))
            {
                case "STRASSE": strasse = reader.ReadStringValue(index); return true;
                case "ORTID": ortId = reader.ReadIntValue(index); return true;
                case "PLZ": plz = reader.ReadStringValue(index); return true;
                case "ORT": ort = reader.ReadStringValue(index); return true;
                case "VORWAHL": vorwahl = reader.ReadStringValue(index); return true;
                case "TITELNAME": titelname = reader.ReadStringValue(index); return true;
                default: return base.LoadProperty(reader, propName, index);
            }
        }
    }
}
