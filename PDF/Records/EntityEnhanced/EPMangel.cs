/*
 * Adds a lazily created INHALT sub-record and a Zuordnen flag to EMangel. Outside code can attach
 * a content record through ExternalRegisterSubRecord, which mirrors the protected override.
 */
using LorleVel;
using ValreVio;
using MeldaVex.DBConnection;

namespace PDF.Records.EntityEnhanced
{
    public class PMangel : EMangel, IEntityBase
    {
        private EMangelinhalt inhalt;
        private bool zuordnen;

        public EMangelinhalt Inhalt
        {
            get
            {
                if (inhalt != null)
                    return inhalt;

                inhalt = new EMangelinhalt();
                RegisterSubRecord("INHALT", inhalt);
                return inhalt;
            }
            set => inhalt = value;
        }

        public bool Zuordnen
        {
            get => zuordnen;
            // The value stored is whatever SetPropValue returns for the old and new values.
            set => zuordnen = this.SetPropValue("Zuordnen", zuordnen, value);
        }

        /// <summary>
        /// This is the public twin of the override. It caches the record only for the exact name
        /// INHALT with a matching type.
        /// </summary>
        public void ExternalRegisterSubRecord(string name, IRecBase subRec) {
            base.RegisterSubRecord(name, subRec);
            if (subRec is EMangelinhalt && name.Equals("INHALT"))
                inhalt = (EMangelinhalt)subRec;
        }

        protected override void RegisterSubRecord(string name, IRecBase subRec)
        {
            base.RegisterSubRecord(name, subRec);
            if (subRec is EMangelinhalt && name.Equals("INHALT"))
                inhalt = (EMangelinhalt)subRec;
        }

        public override string ToString()
        {
            // Reads the field rather than Inhalt, so ToString never creates or registers a record.
            // With no content it yields Nummer followed by a trailing space.
            return Nummer + " " + inhalt?.Titel;
        }
    }
}
