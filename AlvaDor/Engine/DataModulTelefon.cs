/*
 * Collects phone numbers for an object from one database row. The row holds up to three numbers
 * each for the object, the customer and the owner, plus an area code, a name and an address per
 * group. Each number is reduced to digits and prefixed with the group's area code if it does not
 * start with 0. It is then added to Numbers with its group type unless that number is already
 * listed. Numbers is not cleared here, so entries from earlier calls stay and also count in the
 * duplicate check.
 */
using System;
using System.Linq;
using LorleVel;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;

using QuaneNo.Records;
using ValreVio;
using JALVORO.Engine;

namespace AlvaDor.Engine
{
    public class DataModulTelefon : DataModulBase
    {
        private readonly TableCollection tableDefinition;
        private DateTime? datum;

        public DataModulTelefon(DbController contr) : base(contr)
        {
            tableDefinition =
                new TablesPerson(DevInfo.DbLoader.DbVersion);
            Numbers = new RecordList<RecordTel>();
        }

        public RecordList<RecordTel> Numbers { get; }

        public DateTime? Datum => datum;

        public bool LoadNumbers(string objekt)
        {
            datum = null;
            RecordList<RecordFields> list = new RecordList<RecordFields>();
            var td = tableDefinition.GetTableDescription("TELEFON");
            td.GetParameterByName("@Objekt").Value = objekt;
            DbConn.QuickFill(td, list);
            // Only the first row is used; with no rows, Numbers is left unchanged.
            if (list.Count > 0)
            {
                // The insert order decides the type a shared number keeps. For example, a number
                // present for both the object and the customer is listed only as "Objekt".
                InsertNewNumber(objekt, Numbers, list[0].GetValue("OTEL1"), list[0].GetValue("OVORWAHL"),list[0].GetValue("ONAME"),list[0].GetValue("OADRESSE"),"Objekt");
                InsertNewNumber(objekt, Numbers, list[0].GetValue("OTEL2"), list[0].GetValue("OVORWAHL"), list[0].GetValue("ONAME"), list[0].GetValue("OADRESSE"), "Objekt");
                InsertNewNumber(objekt, Numbers, list[0].GetValue("OTEL3"), list[0].GetValue("OVORWAHL"), list[0].GetValue("ONAME"), list[0].GetValue("OADRESSE"), "Objekt");

                InsertNewNumber(objekt, Numbers, list[0].GetValue("KTEL1"), list[0].GetValue("KVORWAHL"), list[0].GetValue("KNAME"), list[0].GetValue("KADRESSE"), "Kunde");
                InsertNewNumber(objekt, Numbers, list[0].GetValue("KTEL2"), list[0].GetValue("KVORWAHL"), list[0].GetValue("KNAME"), list[0].GetValue("KADRESSE"), "Kunde");
                InsertNewNumber(objekt, Numbers, list[0].GetValue("KTEL3"), list[0].GetValue("KVORWAHL"), list[0].GetValue("KNAME"), list[0].GetValue("KADRESSE"), "Kunde");

                InsertNewNumber(objekt, Numbers, list[0].GetValue("ETEL1"), list[0].GetValue("EVORWAHL"), list[0].GetValue("ENAME"), list[0].GetValue("EADRESSE"), "Eigentümer");
                InsertNewNumber(objekt, Numbers, list[0].GetValue("ETEL2"), list[0].GetValue("EVORWAHL"), list[0].GetValue("ENAME"), list[0].GetValue("EADRESSE"), "Eigentümer");
                InsertNewNumber(objekt, Numbers, list[0].GetValue("ETEL3"), list[0].GetValue("EVORWAHL"), list[0].GetValue("ENAME"), list[0].GetValue("EADRESSE"), "Eigentümer");


            }
            // The return value is false on every path.
            return false;
        }

        private static void InsertNewNumber(string objekt, RecordList<RecordTel> numbers, object obj, object vorwahl,object name, object adresse,string typ)
        {
            // A null field adds nothing.
            if (obj == null) return;
            string number = RetainDigits(obj.ToString());
            // Local numbers get the area code. For example, "123 45" with area code "(0711)"
            // becomes "12345" and then "071112345".
            if (!number.StartsWith("0"))
            {
                var vw = vorwahl == null || string.IsNullOrEmpty(vorwahl.ToString()) ? "" : RetainDigits(vorwahl.ToString());
                number = vw + number;
                    
            }

            // The duplicate check compares the exact digit strings.
            if (!string.IsNullOrEmpty(number) && numbers.Count(p=>p.Telefon.Equals(number)) == 0)
                numbers.Add(new RecordTel { Art=typ, Objekt=objekt,Telefon = number  ,Adresse = adresse?.ToString() ?? "" ,Name = name?.ToString() ?? "" });
        }

        private static string RetainDigits(string str)
        {
            string nummer = "";
            string l = str.Trim();
            // Every "+" becomes "00" before non-digits are dropped. For example, "+49 (711) 12-3"
            // becomes "0049711123".
            if (l.StartsWith("+")) l = l.Replace("+", "00");
            foreach (var s in l)
            {
                if (char.IsDigit(s)) nummer += s.ToString();
            }
            return nummer;
        }
    }
}
