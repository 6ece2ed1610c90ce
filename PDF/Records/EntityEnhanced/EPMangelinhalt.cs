/*
 * Adds two flags to EMangelinhalt and keeps them from both being true: setting either flag to true
 * clears the other through its setter.
 */
using LorleVel;
using ValreVio;
using MeldaVex.DBConnection;

namespace PDF.Records.EntityEnhanced
{
    public class PMangelinhalt : EMangelinhalt, IEntityBase
    {

        private bool nichtzuordnen;
        private bool zuordnen;

        public bool Zuordnen
        {
            get => zuordnen;
            set{
                zuordnen = this.SetPropValue("Zuordnen", zuordnen, value);
                // Clearing the other flag sets it to false, so its own setter does not clear this
                // one back. The loop ends after one step.
                if (Zuordnen)
                    NichtZuordnen = false;
            } 
        }

        public bool NichtZuordnen
        {
            get => nichtzuordnen;
            set
            {
                nichtzuordnen = this.SetPropValue("NichtZuordnen", nichtzuordnen, value);
                if (NichtZuordnen)
                    Zuordnen = false;
            } 
        }
    }
}
