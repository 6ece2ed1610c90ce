/*
 * Person-based record set for PFirma rows, so each posted record first has its address stored by
 * ParserPersonRecordSet. LoadDbList builds the list from the Firma table definition for the
 * current database version, hooks DoOnPostChanges and loads it.
 */
using ScriptEngine;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using PDF.Parser.Interfaces;
using PDF.Records.EntityEnhanced;
using PDF.Records.TableEnhanced;

namespace PDF.Engine.RecordSets
{
  public class RsFirma : ParserPersonRecordSet<PFirma>
  {
    public RsFirma(DbController cont, IScriptData scriptData, PrepareLoadDelegate doOnPrepareLoad, string tableName): base(cont, scriptData, doOnPrepareLoad, tableName)
    { }

    #region protected methodes
    protected override RecordList<PFirma> LoadDbList()
    {
      RecordList<PFirma> list = base.DbConn.RecordProvider.GetRecordList(TableFactoryPdf.GetTableFirma(this.Controller.DevInfo.DbLoader.DbVersion)) as RecordList<PFirma>;
      list.PostChanges += DoOnPostChanges;
      this.InternalLoadList(list);

      return list;
    }
    #endregion
  }
}
