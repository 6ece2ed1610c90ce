/*
 * Record set for PEingabe rows that is not person-based, so no address is stored on posting.
 * LoadDbList fetches the table definition matching the loader's database version, hooks
 * DoOnPostChanges and loads the rows through InternalLoadList, which runs the prepare-load
 * callback first.
 */
using ScriptEngine;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using PDF.Parser.Interfaces;
using PDF.Records.EntityEnhanced;
using PDF.Records.TableEnhanced;

namespace PDF.Engine.RecordSets
{
  public class RsEingabe : ParserRecordSet<PEingabe>
  {
    public RsEingabe(DbController cont, IScriptData scriptData, PrepareLoadDelegate doOnPrepareLoad, string tableName) : base(cont, scriptData, doOnPrepareLoad, tableName)
    { }

    #region protected methodes
    protected override RecordList<PEingabe> LoadDbList()
    {
      RecordList<PEingabe> list = base.DbConn.RecordProvider.GetRecordList(TableFactoryPdf.GetTableEingabe(this.Controller.DevInfo.DbLoader.DbVersion)) as RecordList<PEingabe>;
      list.PostChanges += DoOnPostChanges;
      this.InternalLoadList(list);

      return list;
    }
    #endregion

  }
}
