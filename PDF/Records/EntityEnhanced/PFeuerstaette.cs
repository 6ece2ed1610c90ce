using LorleVel;
using MeldaVex.DBConnection;
using QuaneNo.Records.Anlage.EntityEnhanced;

namespace PDF.Records.EntityEnhanced
{
    [RecordReference(DatabaseGuid = "33C18A8A-3B74-4F75-A107-FDE64947BA73")]
    public class PFeuerstaette : RecordKessel, ISCIDRec
    {
        #region  internal members

        /// <summary>
        /// True, er diese Feuerstätte gerade neuangelegt wird
        /// </summary>
        private bool isNew;

        #endregion

        #region  public properties

        /// <summary>
        /// True, wenn diese Feuerstätte gerade neu angelegt wird
        /// </summary>
        public bool IsNew
        {
            get { return this.isNew; }
            // The value is registered under the name "isNew", the same name PGebaeude uses.
            set { this.isNew = SetPropValue("isNew", this.isNew, value); }
        } 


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
            // The flag is cleared before base.Refresh runs. It stays false even when the base
            // refresh returns false.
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
