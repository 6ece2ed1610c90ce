/*
 * Person-based record set for PPartei rows, loaded from the object-party table for the loader's
 * database version. Posting stores each record's address first; LoadDbList hooks DoOnPostChanges
 * and loads the rows through InternalLoadList.
 */
using ScriptEngine;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using PDF.Parser.Interfaces;
using PDF.Records.EntityEnhanced;
using PDF.Records.TableEnhanced;

namespace PDF.Engine.RecordSets
{
  public class RsParteien : ParserPersonRecordSet<PPartei>
  {
    public RsParteien(DbController cont, IScriptData scriptData, PrepareLoadDelegate doOnPrepareLoad, string tableName) : base(cont, scriptData, doOnPrepareLoad, tableName)
    { }

    #region protected methodes
    protected override RecordList<PPartei> LoadDbList()
    {
      RecordList<PPartei> list = base.DbConn.RecordProvider.GetRecordList(TableFactoryPdf.GetTableObjPartei(this.Controller.DevInfo.DbLoader.DbVersion)) as RecordList<PPartei>;
      list.PostChanges += DoOnPostChanges;
      this.InternalLoadList(list);

      return list;
    }
    #endregion
  }
}
