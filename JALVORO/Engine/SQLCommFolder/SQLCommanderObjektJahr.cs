using System;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using JALVORO.Engine.SyncWorker;

namespace JALVORO.Engine.SQLCommFolder
{
    /// <summary>
    /// Arbeits- und Terminstatus eines Objekts für ein Jahr (OBJEKT_JAHR des Büros): das Gerät führt den Status
    /// des laufenden Jahres im Objekt selbst.
    /// </summary>
    public class SQLCommanderObjektJahr : SQLCommanderBase
    {
        public SQLCommanderObjektJahr(RecordChange record, XmlDataRecord data)
            : base(record, data, ApplyMode.Successfull)
        {
            // Only changes for the current calendar year are applied. Other years stay without SQL
            // as NotNecessary.
            if (data.Jahr != DateTime.Today.Year)
            {
                ApplyState = ApplyMode.NotNecessary;
                return;
            }

            // Item order is object id, Arbeitsstatus, Terminstatus, year. The parameters below
            // read from it by position.
            ChangedObjekt = new Tuple<object, object, object, object>(data.GetValue("OBJEKTID"), data.GetValue("ARBEITSSTATUS"), data.GetValue("TERMINSTATUS"), data.Jahr);
            // Writes into the OBJEKT row whose ID is OBJEKTID, not into OBJEKT_JAHR.
            ChangeSql("UPDATE OBJEKT SET ARBEITSSTATUS=@ARBEITSSTATUS, TERMINSTATUS=@TERMINSTATUS WHERE ID=@OBJEKTID");
            Parameters.Add(new SqlParameterData("@ARBEITSSTATUS", System.Data.DbType.String, ChangedObjekt.Item2));
            Parameters.Add(new SqlParameterData("@TERMINSTATUS", System.Data.DbType.String, ChangedObjekt.Item3));
            Parameters.Add(new SqlParameterData("@OBJEKTID", System.Data.DbType.Int32, ChangedObjekt.Item1));
        }

        /// <summary>
        /// Objekt-Id, Arbeitsstatus, Terminstatus und Jahr der Änderung
        /// </summary>
        public Tuple<object, object, object, object> ChangedObjekt { get; }
    }
}
