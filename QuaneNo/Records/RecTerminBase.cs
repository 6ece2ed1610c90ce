/*
 * Appointment record with periodic scheduling on top of EVwTermin. Setters for the period and
 * dates store a value only when it differs from the current one and Changed accepts it. Setting
 * LetzteDurchfuehrung recalculates Faelligbis through its own setter. LoadProperty fills the
 * backing fields straight from reader columns without calling Changed. AfterLoadedProperties then
 * derives Fixtermin, and ParteiName and GetChangeInfo build display text from the loaded party and
 * unit fields.
 */
using System;
using System.Data;
using LorleVel;
using ValreVio;
using QuaneNo.Records;
using System.Collections.Generic;

namespace QuaneNo.Records
{
    public class RecTerminBase : EVwTermin
    {
        DateTime? basisdatum, faelligbis;
        DateTime? letzteDurchfuehrung, naechsterTermin;
        short? periode;
        string titel, vorname;
        string  stiege, geschoss, wgsnr;
        public string Name1 { get; set; }
        public short? Lfdnr { get; set; }
        public string Stiege { get { return stiege; } }
        public string Geschoss { get { return geschoss; } }
        public string Wgsnr { get { return wgsnr; } }
        /// <summary>
        /// Trim removes the gaps left by an empty title or first name: "", "Anna", "Berg" gives
        /// "Anna Berg". Without a Parteiid the name is "" even if the fields are loaded.
        /// </summary>
        public string ParteiName { get { return Parteiid != null ? (titel + " " + vorname + " " + Name1).Trim() : ""; } }
        public short? Periode
        {
            get { return periode; }
            set
            {
                // The field is written only if the value differs and Changed returns true.
                // Faelligbis, NaechsterTermin and LetzteDurchfuehrung pass an extra false to
                // Changed.
                if (!MhFunctions.IsEqual(periode, value)
                    && Changed("Periode", value, DbType.Int16))
                {
                    periode = value;
                }
            }
        }
        public string TextTermintyp { get; set; }

        public bool Fixtermin { get; set; }
        public DateTime? Basisdatum
        {
            get { return basisdatum; }
            set
            {
                if (!MhFunctions.IsEqual(basisdatum, value)
                    && Changed("Basisdatum", value, DbType.DateTime))
                {
                    basisdatum = value;
                }
            }
        }

        public DateTime? Faelligbis
        {
            get { return faelligbis; }
            set
            {
                if (!MhFunctions.IsEqual(faelligbis, value)
                    && Changed("Faelligbis", value, DbType.DateTime, false))
                {   // faelligbis is calculated !
                    // The value is stored through the virtual SetFaellig so a subclass can change
                    // how the due date is kept; the base version just assigns the field.
                    SetFaellig(value);
                }
            }
        }

        public DateTime? NaechsterTermin
        {
            get { return naechsterTermin; }
            set
            {
                if (!MhFunctions.IsEqual(naechsterTermin, value)
                    && Changed("NaechsterTermin", value, DbType.DateTime, false))
                {
                    naechsterTermin = value;
                }
            }
        }

        public DateTime? LetzteDurchfuehrung
        {
            get { return letzteDurchfuehrung; }
            set
            {
                if (!MhFunctions.IsEqual(letzteDurchfuehrung, value)
                    && Changed("LetzteDurchfuehrung", value, DbType.DateTime, false))
                {
                    letzteDurchfuehrung = value;
                    if (value != null)
                    {
                        // A null, zero or negative Periode leaves Faelligbis untouched.
                        if (Periode.GetValueOrDefault() > 0)
                        {
                            if (Basisdatum == null && Periode != null)
                            {
                                // Without a base date, the due date is the last execution plus one
                                // period, for example 12 months after it.
                                Faelligbis = ((DateTime)letzteDurchfuehrung).AddMonths((int)Periode);
                            }
                            else
                            {
                                // With a base date, the loop steps through whole periods counted
                                // from Basisdatum until the result is no earlier than now plus a
                                // third of the period in months. Integer division is used: Periode
                                // 12 gives a margin of 4 months, and Periode 2 gives 0, so only
                                // dates before now are skipped. Each step goes through the
                                // Faelligbis setter.
                                int cnt = 1;
                                while (Basisdatum != null)
                                {
                                    Faelligbis = ((DateTime)Basisdatum).AddMonths((int)Periode * cnt++);
                                    if (Faelligbis < DateTime.Now.AddMonths((int)Periode / 3)) continue;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
        public TimeSpan StartZeit { get; set; }

        public override string GetChangeInfo()
        {
            // Format is "Lfdnr:  Stiege/Geschoss/Wgsnr  ParteiName", then a newline and Text.
            // Without a party it is only Text.
            return Parteiid != null ? (Lfdnr + ":  " + Stiege + "/" + Geschoss + "/" + Wgsnr + "  " + ParteiName + "\n" + Text) : Text;
        }
        protected virtual void SetFaellig(DateTime? value)
        { faelligbis = value; }

        protected override DateTime? SetPropValue(string propName, DateTime? oldValue, DateTime? newValue, bool changeState)
        {
            if (propName.Equals("Datum"))
            {
                // When Datum gets a non-null value and Monat is null or 0, Monat takes that date's
                // month; an existing Monat is kept. Both paths then delegate to the base class.
                if (newValue != null && (Monat == null || Monat == 0)) Monat = (short)((DateTime)newValue).Month;
                return base.SetPropValue(propName, oldValue, newValue, changeState);
            }
            return base.SetPropValue(propName, oldValue, newValue, changeState);
        }
        protected override void AfterLoadedProperties(IDataReader reader)
        {
            // The base runs first so Pflichttermin is filled before Fixtermin is derived from it.
            // Fixtermin is true only for exactly "J".
            base.AfterLoadedProperties(reader);
            Fixtermin = Pflichttermin == "J";
        }
        public override bool LoadProperty(IDataReader reader, string propName, int index)
        {
            // Column names are matched in upper case and case-sensitively. Returning true marks
            // the column as handled, and unknown names fall through to the base class. Writing the
            // fields directly keeps the load from registering changes or running the
            // LetzteDurchfuehrung recalculation.
            switch (propName)
            {
                case "PERIODE":
                    periode = reader.ReadShortValue(index);
                    return true;
                case "TEXTTERMINTYP":
                    TextTermintyp = reader.ReadStringValue(index, "");
                    return true;
                case "BASISDATUM":
                    basisdatum = reader.TryGetDateTime(index);
                    return true;
                case "FAELLIGBIS":
                    faelligbis = reader.TryGetDateTime(index);
                    return true;
                case "NAECHSTERTERMIN":
                    naechsterTermin = reader.TryGetDateTime(index);
                    return true;
                case "LETZTEDURCHFUEHRUNG":
                    letzteDurchfuehrung = reader.TryGetDateTime(index);
                    return true;
                case "LFDNR": Lfdnr = reader.ReadShortValue(index);
                    return true;
                case "STIEGE": stiege = reader.ReadStringValue(index, "");
                    return true;
                case "GESCHOSS": geschoss = reader.ReadStringValue(index, "");
                    return true;
                case "WGSNR": wgsnr = reader.ReadStringValue(index, "");
                    return true;
                case "TITEL": titel = reader.ReadStringValue(index, "");
                    return true;
                case "VORNAME": vorname = reader.ReadStringValue(index, "");
                    return true;
                case "NAME1": Name1 = reader.ReadStringValue(index, "");
                    return true;
            }
            return base.LoadProperty(reader, propName, index);
        }

    }

}
