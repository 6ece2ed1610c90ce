/*
 * Extends RecordMessung with a nullable appointment-type value, which is filled from a TERMINTYP
 * column and changed through SetPropValue; every other column is left to the base class.
 */
using System;
using LorleVel;
using MeldaVex.DBConnection;
using QuaneNo.Records.Anlage.EntityEnhanced;
using System.Data;

namespace PDF.Records.EntityEnhanced
{
    public class PEmission : RecordMessung
    {
        #region  internal members
        /// <summary>
        /// Termintyp
        /// </summary>
        private int? termintyp;

        #endregion

        #region  public methods
        /// <summary>
        /// Termintyp
        /// </summary>
        public int? Termintyp
        {
            get { return this.termintyp; }
            set { this.termintyp = this.SetPropValue("Termintyp", this.termintyp, value); }
        }

        #endregion

        #region override of definition in Base-Class RecId


        /// <summary>
        /// Feldbindung
        /// </summary>
        /// <param name="reader">IDataReader</param>
        /// <param name="propName">Feldname der SELECT-Abfrage</param>
        /// <param name="index">Index für den Zugriff auf den IDataReader</param>
        /// <returns></returns>
        public override bool LoadProperty(IDataReader reader, string propName, int index)
        {
            string clearedName = this.CheckPrefix(propName);
            switch (clearedName)
            {

                case "TERMINTYP":
                    // ReadIntValue fills the nullable int directly, so the SetPropValue path of
                    // the setter is not used while loading.
                    this.termintyp = reader.ReadIntValue(index);
                    return true;
            }

            // The base receives propName exactly as it was passed in, not clearedName.
            return base.LoadProperty(reader, propName, index); 
        }
        #endregion
    }
}
