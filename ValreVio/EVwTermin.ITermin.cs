/*
 * Exposes EVwTermin through ITermin, where Terminid reads and writes Id and Anzeige returns
 * GetChangeInfo().
 */
using LorleVel;
using MeldaVex.DBConnection;

namespace ValreVio
{
    public partial class EVwTermin : ITermin
    {
        // --- Properties
        public int? Terminid
        {
            get { return Id; }
            set { Id = value; }
        }

        public string Anzeige
        {
            // Calls GetChangeInfo() anew on each read and has no setter.
            get { return GetChangeInfo(); }
        }

    }
}
