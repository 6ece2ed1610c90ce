/*
 * Person-based record set for PKunde rows; posting stores the address before the record itself.
 * LoadDbList takes the Kunde table definition for the loader's database version, subscribes
 * DoOnPostChanges and fills the list through InternalLoadList.
 */
using ScriptEngine;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using PDF.Parser.Interfaces;
using PDF.Records.EntityEnhanced;
using PDF.Records.TableEnhanced;

namespace PDF.Engine.RecordSets
{
  public class RsKunden : ParserPersonRecordSet<PKunde>
  {
    public RsKunden(DbController cont, IScriptData scriptData, PrepareLoadDelegate doOnPrepareLoad, string tableName) : base(cont, scriptData, doOnPrepareLoad, tableName)
    { }

    #region protected methodes
    protected override RecordList<PKunde> LoadDbList()
    {
      RecordList<PKunde> list = base.DbConn.RecordProvider.GetRecordList(TableFactoryPdf.GetTableKunde(this.Controller.DevInfo.DbLoader.DbVersion)) as RecordList<PKunde>;
      list.PostChanges += DoOnPostChanges;
      this.InternalLoadList(list);

      return list;
    }
    #endregion
  }
}
