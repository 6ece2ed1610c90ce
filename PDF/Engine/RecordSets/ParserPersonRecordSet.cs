/*
 * Adds address storage to the posting of person-based record sets. Before the base posting of a
 * record, DmStorePerson stores the record's person data in the same transaction, using the record
 * cast to IRecPersonHolder. If that fails, the post log is flagged as an error with an address
 * title and false is returned, so the base posting is not reached for that record.
 */
using PDF.Engine.DMHelper;
using PDF.Parser.Interfaces;
using PDF.Records.EntityEnhanced;
using ScriptEngine;
using ValreVio;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;

namespace PDF.Engine.RecordSets
{
  public abstract class ParserPersonRecordSet<T>: ParserRecordSet<T> where T : IRecBase
  {

    #region Fields

    /// <summary>
    /// Objekt für die Abwicklung der Datenbankaction
    /// </summary>
    private readonly DmStorePerson dmStorePerson;

    #endregion

    #region public constructor
    public ParserPersonRecordSet(DbController cont, IScriptData scriptData, PrepareLoadDelegate doOnPrepareLoad, string tableName): base(cont, scriptData, doOnPrepareLoad, tableName)
    {
      this.dmStorePerson = new DmStorePerson(cont);
    }
    #endregion

    #region protected methods
    protected override bool InternalPostRecord(IDataTransaction trans, IRecBase record)
    {
      if (!this.dmStorePerson.StorePerson(trans, record as IRecPersonHolder))
      {
        this.PostLog.Error = true;
        this.PostLog.Titel = "Fehler beim Speichern der Adresse";
        return false;
      }
      return base.InternalPostRecord(trans, record);
    }
    #endregion

  }
}
