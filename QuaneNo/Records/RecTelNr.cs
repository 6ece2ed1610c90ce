/*
 * Phone number records. RecordTelNr turns a free-form number and an optional area code into a
 * digits-only dialable number, served by Endnummer and Lang, while Kurz and GetName give the name
 * and GetKey gives the raw Telefon text. RecordTel only stores phone, name, address and object
 * text.
 */
using System;
using LorleVel;
using ValreVio;
using MeldaVex.DBConnection;

namespace QuaneNo.Records
{
    public class RecordTelNr : RecordBase, IRecKennung, ISelectable
    {
        public string Telefon { get; set; }
        public string Vorwahl { get; set; }
        public string Name { get; set; }
        public string Art { get; set; }
        public string Endnummer
        {
            get
            {
                // Telefon must be set, since Trim is called on it directly. A result starting with
                // "0" counts as complete, and anything else gets the area code's digits in front:
                // Telefon "123-45" with Vorwahl "(0662)" gives "12345", then "066212345".
                string res = RetainDigits(Telefon.Trim());
                if (!res.StartsWith("0"))
                {
                    string vw = string.IsNullOrEmpty(Vorwahl) ? "" : RetainDigits(Vorwahl);
                    res = vw + res;
                }
                return res;
            }
        }
        public object GetKey()
        {
            return Telefon;
        }
        public object GetName()
        {
            return Name;
        }

        public int RecId()
        {
            return 0;
        }
        public string Kurz() { return Name; }
        public string Lang() { return Endnummer; }
        static string RetainDigits(string str)
        {
            string es = "";
            string src = str.Trim();
            // A leading "+" becomes "00", so "+43 1 234" reduces to "00431234", which starts with
            // "0" and skips the area code. Replace changes every "+" in the text, not just the
            // first.
            if (src.StartsWith("+"))
            {
                src = src.Replace("+", "00");
            }
            foreach (var c in src)
            {
                if (Char.IsDigit(c)) es = es + c.ToString();
            }
            return es;
        }
    }

    public class RecordTel : RecordBase
    {
        public string Objekt { get; set; }
        public string Telefon { get; set; }
        public string Name { get; set; }
        public string Adresse { get; set; }

        public string Art { get; set; }

        public string GetName() { return Name; }
        public string GetObjekt() { return Objekt; }
        public string GetAdresse() { return Adresse; }

        public void SetDatum(DateTime datum)
        {

        }
    }
}
