/*
 * Person-based record set for PMitarbeiter rows, with address storage ahead of each posted record.
 * LoadDbList resolves the Mitarbeiter table for the current database version, hooks
 * DoOnPostChanges and loads the rows via InternalLoadList and its prepare-load callback.
 */
using ScriptEngine;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using PDF.Parser.Interfaces;
using PDF.Records.EntityEnhanced;
using PDF.Records.TableEnhanced;

namespace PDF.Engine.RecordSets
{
  public class RsMitarbeiter : ParserPersonRecordSet<PMitarbeiter>
  {
    public RsMitarbeiter(DbController cont, IScriptData scriptData, PrepareLoadDelegate doOnPrepareLoad, string tableName): base(cont, scriptData, doOnPrepareLoad, tableName)
    { }

    #region protected methodes
    protected override RecordList<PMitarbeiter> LoadDbList()
    {
      RecordList<PMitarbeiter> list = base.DbConn.RecordProvider.GetRecordList(TableFactoryPdf.GetTableMitarbeiter(this.Controller.DevInfo.DbLoader.DbVersion)) as RecordList<PMitarbeiter>;
      list.PostChanges += DoOnPostChanges;
      this.InternalLoadList(list);

      return list;
    }
    #endregion
  }
}
