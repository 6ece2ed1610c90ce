/*
 * Plain data holder with settable properties for an appointment entry, three signature objects,
 * notes, status and amounts; it contains no logic.
 */
using System;
using MeldaVex.DBConnection;
using LorleVel;
using static LorleVel.UnitTypeDefs;

namespace JALVORO.Engine
{
    public class UnterschriftData 
    {
        public IRecTerminErledigt TerminErledigt { get; set; }
        public object Unterschrift { get; set; }
        public object Unterschrift2 { get; set; }
        public object Unterschrift3 { get; set; }
        public DateTime Datum { get; set; }
        public Termin Nachtermin { get; set; }
        public string Bemerkung { get; set; }
        public string Notiz { get; set; }
        public string Mitarbeiternotiz { get; set; }
        public ErledigungsStatus ErledigungsStatus { get; set; }
        public short StatusId { get; set; }
        public string BelegNr { get; set; }
        /// <summary>
        /// Nullable so that a missing amount can be told apart from zero, unlike RabattAbsolut,
        /// which defaults to 0.
        /// </summary>
        public Double? Barbetrag { get; set; }
        public Double RabattAbsolut { get; set; }
        public DateTime? MessdatumKorrigiert { get; set; }
    }
}
