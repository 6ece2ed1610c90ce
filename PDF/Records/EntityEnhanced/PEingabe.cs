/*
 * Extends the EEingabe record only so that its text form is its Wert value.
 */
using LorleVel;
using MeldaVex.DBConnection;
using ValreVio;

namespace PDF.Records.EntityEnhanced
{
    [RecordReference(DatabaseGuid = "E9B20D57-4719-4B67-BF4C-19155FABE178")]
    public class PEingabe : EEingabe
    {
        #region Methods

        public override string ToString()
        {
            return Wert;
        }

        #endregion
    }
}
