/*
 * Extends ValreVio.EFeuerstaette with display text and a view of its inspection schedule.
 * LetzteMessung, NaechsteMessung and Intervall pass through protected virtual get/set pairs that
 * default to Letztepruefung, Naechstepruefung and Pruefintervall, so subclasses can redirect them.
 * JetztGeprueft and PruefungFaellig evaluate these values against the current clock.
 * LoadFromRecord copies period and dates from a chained IRecTermin and ignores other record types.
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
public    class RecordFeuer : ValreVio.EFeuerstaette, MeldaVex.DBConnection.IRecKennung, LorleVel.ISelectable, MeldaVex.DBConnection.IRecObjekt
    {
        /// <summary>
        /// Trim drops the separating space when either part is null or empty.
        /// </summary>
        public string Kesseltype => $"{Kesselhersteller} {W_type}".Trim();
        
        public string Leistung
        {
            get
            {
                // A value of 24 gives "24 kW", and a missing value gives an empty string.
                if (Nennleistung_max != null) return Nennleistung_max + " kW";
                return "";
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
            return Bezeichnung;
        }

        public string Anzeige => ToString();

        public override void LoadFromRecord(RecordBase chainedRec)
        {
            if (chainedRec is IRecTermin termin)
            {
                // The period goes through SetPropValue with the current Intervall as the old
                // value. The two dates are assigned through their properties, which reach the
                // virtual setters.
                SetPropValue("Pruefintervall", Intervall, termin.Periode, false);
                LetzteMessung = termin.Letztedurchfuehrung;
                NaechsteMessung = termin.Faelligbis;
            }
        }

        public override bool LoadProperty(IDataReader reader, string propName, int index)
        {
            switch (propName)
            {
                case "LETZTEPRUEFUNG":
                    // The result of base loading is ignored here, and the column is reported as
                    // handled.
                    base.LoadProperty(reader, propName, index);
                    break;

                default:
                    return base.LoadProperty(reader, propName, index);
            }
            return true;
        }

        public DateTime? LetzteMessung
        {
            get => GetLetzteMessung();
            set => SetLetzteMessung(value);
        }

        public DateTime? NaechsteMessung
        {
            get => GetNaechsteMessung();
            set => SetNaechsteMessung(value);
        }

        public short? Intervall
        {
            get => GetIntervall();
            set => SetIntervall(value);
        }

        protected virtual DateTime? GetLetzteMessung()
        {
            return Letztepruefung;
        }

        protected virtual void SetLetzteMessung(DateTime? value)
        {
            Letztepruefung = value;
        }

        protected virtual DateTime? GetNaechsteMessung()
        {
            return Naechstepruefung;
        }

        protected virtual void SetNaechsteMessung(DateTime? value)
        {
            Naechstepruefung = value;
        }

        protected virtual short? GetIntervall()
        {
            return Pruefintervall;
        }

        protected virtual void SetIntervall(short? value)
        {
            Pruefintervall = value;
        }

        /// <summary>
        /// True when the last measurement is on or after midnight two days before today. A null
        /// date gives false.
        /// </summary>
        public bool JetztGeprueft => (LetzteMessung != null && LetzteMessung >= DateTime.Today.AddDays(-2));

        public bool PruefungFaellig
        {
            get
            {
                // Without an interval the check is never due, even if a next date exists.
                if (Intervall == null) return false;
                var faellig = GetNaechsteMessung();
                var inDreiMonaten = DateTime.Now.AddMonths(3);
                // Overdue dates count as due, as does a next date up to exactly three months from
                // now.
                return (faellig != null && faellig <= inDreiMonaten);
            }
        }
    }
}
