/*
 * Person-based record set for PObjekt rows, loaded from the object table for the current database
 * version, that also hands the first object's number to the script data.
 */
using ScriptEngine;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using PDF.Parser.Interfaces;
using PDF.Records.EntityEnhanced;
using PDF.Records.TableEnhanced;

namespace PDF.Engine.RecordSets
{
  public class RsObjekte : ParserPersonRecordSet<PObjekt>
  {
    public RsObjekte(DbController cont, IScriptData scriptData, PrepareLoadDelegate doOnPrepareLoad, string tableName): base(cont, scriptData, doOnPrepareLoad, tableName)
    { }

    #region protected methodes
    protected override RecordList<PObjekt> LoadDbList()
    {
      RecordList<PObjekt> list = base.DbConn.RecordProvider.GetRecordList(TableFactoryPdf.GetTableObj(this.Controller.DevInfo.DbLoader.DbVersion)) as RecordList<PObjekt>;
      list.PostChanges += DoOnPostChanges;
      this.InternalLoadList(list);
      // Only the first loaded row is published, under the name OBJEKT; an empty list, such as one
      // left by a missing table, publishes nothing.
      if (list.Count > 0)
      {
        this.ScriptData.AddProperty("OBJEKT", list[0].Nummer);
      }
      return list;
    }
    #endregion

  }
}
