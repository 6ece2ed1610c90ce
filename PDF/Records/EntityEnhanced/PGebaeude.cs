using LorleVel;
using MeldaVex.DBConnection;
using ValreVio;

namespace PDF.Records.EntityEnhanced
{
    [RecordReference(DatabaseGuid = "D44A6722-4137-4F2F-A627-B05E2995A6D6")]
    public class PGebaeude : EGebaeude, ISCIDRec
    {
        #region  internal members

        /// <summary>
        /// Falls dieses Objekt neu angelegt wird, ist diese Eigenschaft auf true
        /// </summary>
        private bool isNew;

        #endregion

        #region ISCIDRec
        /// <summary>
        /// SCID is a plain auto-property. It is not passed through SetPropValue and not loaded by
        /// this class.
        /// </summary>
        public int? SCID { get; set; }

        public void SetSCID(int? scid)
        {
            SCID = scid;
        }

        public int? GetSCID()
        {
            return SCID;
        }
        #endregion
          
        #region public properties

        /// <summary>
        /// Falls dieses Objekt neu angelegt wird, ist diese Eigenschaft auf true
        /// </summary>
        public bool IsNew
        {
            get { return isNew; }
            // The value is registered under the name "isNew", the same name PFeuerstaette uses.
            set { isNew = SetPropValue("isNew", isNew, value); }
        } 
        #endregion

        #region public overrridden methods
        /// <summary>
        /// Nachdem dieser Datensatz neu in die Datenbank geschrieben wurde
        /// oder vom Benutzer verworfen wurde, wird der Zustand neu gesetzt.
        /// 
        /// Falls der Datensatz neu angelegt wurde, wird jetzt isNew=false gesetzt
        /// </summary>
        /// <param name="trans">IDataTransaction</param>
        /// <returns>true bei Erfolg</returns>
        public override bool Refresh(IDataTransaction trans)
        {
            // The flag is reset before base.Refresh, so it is false whatever the base call
            // returns.
            this.IsNew = false;

            return base.Refresh(trans);
        }

        /// <summary>
        /// Returns true only until the next Refresh.
        /// </summary>
        public bool IsInserted()
        {
            return this.IsNew;
        }

        #endregion

    }
}
