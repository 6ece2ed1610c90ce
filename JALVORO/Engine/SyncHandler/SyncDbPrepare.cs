/*
 * Prepares the local database around a sync run by dispatching numbered sync tasks to database
 * maintenance work. InternalExecute maps each task id to one routine, and most of them run inside
 * a transaction supplied by the connection's ExecuteDbTransaction. The routines reset retry states
 * in the Changes table, call stored procedures, run ad-hoc SQL, and replay queued scripts. They
 * also export per-client XML change lists into the LOG folder of the data path. Several tasks run
 * only on PC or server configurations, and the per-client exports walk the loaded Anwender list,
 * filtered by IsMobile or IsActivClient.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using BraneRa;
using LorleVel;
using ValreVio;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;

namespace JALVORO.Engine.SyncHandler
{
  /// <summary>
  /// The controller passed in must be a DbController, because the field initializer below casts it;
  /// any other ControllerBase throws InvalidCastException during construction.
  /// </summary>
  public class SyncDbPrepare(ControllerBase cont) : SyncBase(cont)
  {
    /// <summary>
    /// Shared table descriptions, built once for the device's PC flag; ProcessUserScript reads the
    /// SCRIPT description from it, while the rewrite routines build their own instance on every
    /// pass.
    /// </summary>
    private readonly TablesChanges tableChanges = new TablesChanges(((DbController)cont).DevInfo.Config.IsPc);

    /// <summary>
    /// Yields null when Controller is null, so every task below relies on a controller with a
    /// connection.
    /// </summary>
    protected IDbConnectionModul DbConn => this.Controller?.DbConnection;

    /// <summary>
    /// Returns true when the task id was handled here and false for unknown ids or when a platform
    /// guard fails and the case falls through its break; the outcome of the work itself goes into
    /// SyncState.WorkDone.
    /// </summary>
    protected override bool InternalExecute(SyncTaskExecuter taskExecuter, RalbeDor.SyncTask syncTask)
    {
      switch (syncTask.TaskId)
      {
        // Task ids 9, 10, 51 and 70 run on every platform; the guarded cases below return false on
        // other devices so the caller can treat them as not handled.
        case 9:
          this.SyncState.WorkDone = this.DbConn.ExecuteDbTransaction(new DbWorkDelegate(this.RetryDeadlocks));
          return true;
        case 10:
          this.SyncState.WorkDone = this.DbConn.ExecuteDbTransaction(new DbWorkDelegate(this.RetryForeignKeys));
          return true;
        case 12:
          if (DevInfo.Config.IsPc)
          {
            this.SyncState.WorkDone = this.DbConn.ExecuteDbTransaction(new DbWorkDelegate(this.RefreshArbeitsStatus));
            return true;
          }
          break;
        case 13:
          if (DevInfo.Config.IsPc)
          {
            this.SyncState.WorkDone = this.DbConn.ExecuteDbTransaction(new DbWorkDelegate(this.PrepareLogToSync));
            return true;
          }
          break;
        case 14:
          if (DevInfo.Config.IsPc)
          {
            this.SyncState.WorkDone = this.DbConn.ExecuteDbTransaction(new DbWorkDelegate(this.ProcessUserScript));
            return true;
          }
          break;
        case 20:
          if (DevInfo.IsServer)
          {
            // WorkDone is only assigned when at least one loaded Anwender record is New; otherwise
            // it keeps its previous value and the task still counts as handled.
            if (DevInfo.DbLoader.Anwender.Any<RecordAnwender>(p => p.UpdateState == RecordBase.UpdateStates.New))
              this.SyncState.WorkDone = this.DbConn.ExecuteDbTransaction(new DbWorkDelegate(this.PostAnwenderTables));
            return true;
          }
          break;
        case 51:
          // Moves rows from states 11..19 down by ten, e.g. State 14 becomes 4, without a wrapping
          // transaction.
          this.SyncState.WorkDone = this.DbConn.QuickExecuteCommand(new SqlCommand("UPDATE Changes SET State=State-10 WHERE State>10 AND State<20"));
          return true;
        case 54:
          // TaskParams must hold the SQL text; a non-string parameter becomes null here and
          // ExecuteSql then reports the failure as false.
          this.SyncState.WorkDone = this.ExecuteSql(syncTask.TaskParams as string);
          return true;
        case 56:
          if (DevInfo.Config.IsPc)
          {
            this.SyncState.WorkDone = this.RewriteArbeitsStatus();
            return true;
          }
          break;
        case 57:
          if (DevInfo.Config.IsPc)
          {
            // These two routines write files per client; WorkDone is set to true whatever they
            // produce.
            this.RewriteVorjahresTermine();
            this.SyncState.WorkDone = true;
            return true;
          }
          break;
        case 61:
          if (DevInfo.Config.IsPc)
          {
            // TaskParams is expected to be a RecordAnwender array; the result is not checked and
            // WorkDone is set to true afterwards.
            this.ClearIdRange(syncTask.TaskParams as RecordAnwender[]);
            this.SyncState.WorkDone = true;
            return true;
          }
          break;
        case 70:
          this.SyncState.WorkDone = this.DbConn.ExecuteDbTransaction(new DbWorkDelegate(this.RewriteNullYears));
          return true;
      }
      return false;
    }

    /// <summary>
    /// Writes the loaded Anwender list back through the given transaction and passes Post's result
    /// on as the task result.
    /// </summary>
    private bool PostAnwenderTables(IDataTransaction trans) => DevInfo.DbLoader.Anwender.Post(trans);

    private bool PrepareLogToSync(IDataTransaction trans)
    {
      SqlCommand command = new SqlCommand("EXECUTE PROCEDURE PREPARE_SYNC");
      // The second argument differs from the other ExecuteCommand calls, and the routine reports
      // true whatever the procedure returns.
      trans.ExecuteCommand(command, true);
      return true;
    }

    private bool RetryDeadlocks(IDataTransaction trans)
    {
      // Lowers rows in states 91..99 by 70 into 21..29 as long as their Cnt is under the limit: 10
      // on PC, 5 elsewhere. Example: State 95 with Cnt 3 becomes 25, while Cnt 7 is left alone on
      // a non-PC device.
      SqlCommand command = new SqlCommand(DevInfo.Config.IsPc ? "UPDATE Changes SET State=State-70 WHERE State>90 AND State<100 AND Cnt<10" : "UPDATE Changes SET State=State-70 WHERE State>90 AND State<100 AND Cnt<5");
      return trans.ExecuteCommand(command);
    }

    private bool RewriteNullYears(IDataTransaction trans)
    {
      // On PC the task is a no-op that still reports success.
      if (DevInfo.Config.IsPc)
        return true;
      // strftime('%Y', ...) is the SQLite date function, so Jahr receives the four-digit year of
      // Datum as text; only rows whose Jahr is NULL change.
      SqlCommand command1 = new SqlCommand("UPDATE Termin SET Jahr = strftime('%Y', Datum) WHERE Jahr is NULL");
      trans.ExecuteCommand(command1);
      SqlCommand command2 = new SqlCommand("UPDATE TerminErledigt SET Jahr = strftime('%Y', Datum) WHERE Jahr is NULL");
      trans.ExecuteCommand(command2);
      return true;
    }

    private bool RetryForeignKeys(IDataTransaction trans)
    {
      // Same pattern as RetryDeadlocks for states 101..109, subtracting 80 so they land in 21..29,
      // e.g. State 104 becomes 24.
      SqlCommand command = new SqlCommand(DevInfo.Config.IsPc ? "UPDATE Changes SET State=State-80 WHERE State>100 AND State<110 AND Cnt<10" : "UPDATE Changes SET State=State-80 WHERE State>100 AND State<110 AND Cnt<5");
      return trans.ExecuteCommand(command);
    }

    /// <summary>
    /// Runs both refresh procedures with a NULL argument in sequence; their results are ignored and
    /// true is always returned.
    /// </summary>
    private bool RefreshArbeitsStatus(IDataTransaction trans)
    {
      SqlCommand command = new SqlCommand("EXECUTE PROCEDURE REFRESH_OBJEKTSTATUS(NULL)");
      trans.ExecuteCommand(command);
      command = new SqlCommand("EXECUTE PROCEDURE REFRESH_TERMINSTATUS(NULL)");
      trans.ExecuteCommand(command);
      return true;
    }

    /// <summary>
    /// Iterating a null array throws, so callers must pass an array, possibly empty.
    /// </summary>
    private void ClearIdRange(RecordAnwender[] anwender)
    {
      using (IDataConnection dataConnection = this.DbConn.OpenDataConnection())
      {
        // Without an open connection nothing is changed, including the NeedNewDatabase flags.
        if (dataConnection == null)
          return;
        foreach (RecordAnwender client in anwender)
        {
          // Only clients that are also in the loaded Anwender list are handled, matched through
          // Equals; the flag is cleared on the loaded instance, not on the passed one.
          RecordAnwender recordAnwender = DevInfo.DbLoader.Anwender.FirstOrDefault<RecordAnwender>(p => p.Equals(client));
          if (recordAnwender != null)
          {
            using (IDataTransaction dataTransaction = dataConnection.GetDataTransaction(false))
            {
              recordAnwender.NeedNewDatabase = false;
              // The client's Idrange is placed into the SQL text as a literal, so every LOG_TOSYNC
              // row of that range is deleted.
              SqlCommand command = new SqlCommand("DELETE FROM LOG_TOSYNC WHERE IDRANGE=@Idrange".Replace("@Idrange", recordAnwender.Idrange.ToString()));
              dataTransaction.ExecuteCommand(command);
            }
          }
        }
      }
    }

    /// <summary>
    /// Any exception from the command is recorded in the shared ErrorCollector with Error status
    /// and becomes a false result instead of propagating.
    /// </summary>
    private bool ExecuteSql(string sql)
    {
      try
      {
        return this.DbConn.QuickExecuteCommand(new SqlCommand(sql));
      }
      catch (Exception ex)
      {
        SingletonProvider<ErrorCollector>.Instance.Add(ex, DalnoNor.MessageStatus.Error);
        return false;
      }
    }

    /// <summary>
    /// Each row of the SCRIPT table is handled once and then deleted inside the same transaction,
    /// so a script is consumed by the run that processes it.
    /// </summary>
    private bool ProcessUserScript(IDataTransaction trans)
    {
      RecordList<EScript> recordList = new RecordList<EScript>();
      TableDescription tableDescription = this.tableChanges.GetTableDescription("SCRIPT");
      trans.Fill<EScript>(tableDescription, recordList);
      foreach (EScript eScript in recordList)
      {
        // Typ below 60 marks a file script for clients; 60 and above marks a database script whose
        // lines name maintenance steps.
        if (eScript.Typ.Value < 60)
        {
          // Selects the target id range: Typ 43 gives 3, so only active clients with Idrange 3 get
          // the file, while Typ 40 gives 0 and sends it to every active client.
          int idrange = eScript.Typ.Value % 20;
          foreach (RecordAnwender recordAnwender in DevInfo.DbLoader.Anwender.Where<RecordAnwender>(p => p.IsActivClient && (p.Idrange.GetValueOrDefault() == idrange || idrange == 0)))
          {
            // The file name comes from DataExchange.CreateLogfileName for the client, inside
            // DataPath\LOG, with an .acc extension.
            string fileName = Path.Combine(Path.Combine(DevInfo.Config.DataPath, "LOG"), DataExchange.CreateLogfileName(DevInfo.IsServer, recordAnwender.Name)) + ".acc";
            MhFunctions.SaveToFile(eScript.Data, fileName);
          }
        }
        else
          this.ProcessDbScript(eScript.Data);
        // The description's delete statement is specialised by textual replacement of @Typ with
        // this row's Typ.
        trans.ExecuteCommand(new SqlCommand(tableDescription.SqlDelete.Replace("@Typ", eScript.Typ.ToString())));
      }
      return true;
    }

    /// <summary>
    /// Each line is matched by prefix, case-insensitively, so trailing text or a carriage return
    /// after the keyword does not stop a match; lines without a known keyword are ignored and the
    /// called routines' results are discarded.
    /// </summary>
    private void ProcessDbScript(string scriptData)
    {
      foreach (string str in scriptData.Split('\n'))
      {
        if (str.StartsWith("REWRITEVORJAHRESTERMINE", StringComparison.OrdinalIgnoreCase))
          this.RewriteVorjahresTermine();
        else if (str.StartsWith("REFRESHARBEITSSTATUS", StringComparison.OrdinalIgnoreCase))
          this.DbConn.ExecuteDbTransaction(new DbWorkDelegate(this.RefreshArbeitsStatus));
        else if (str.StartsWith("REWRITEARBEITSSTATUS", StringComparison.OrdinalIgnoreCase))
          this.RewriteArbeitsStatus();
      }
    }

    /// <summary>
    /// Builds one XML change list per mobile client from the REWRITESTATUS query for the current
    /// year and writes it to the client's .xml file in the LOG folder.
    /// </summary>
    private bool RewriteArbeitsStatus()
    {
      foreach (RecordAnwender recordAnwender in DevInfo.DbLoader.Anwender.Where<RecordAnwender>(p => p.IsMobile))
      {
        RecordList<RecordChange> recordList1 = new RecordList<RecordChange>();
        this.Sh.SendProgressMsg(this, new StatusChangedEventArgs()
        {
          ClientName = recordAnwender.Name,
          WorkFlowKey = this.SyncState.TaskId.ToString(),
          Message = "Arbeitsstatus neu erstellen"
        });
        RecordList<RecordObjektStatus> recordList2 = new RecordList<RecordObjektStatus>();
        TablesChanges tablesChanges = new TablesChanges(DevInfo.Config.IsPc);
        TableDescription tableDescription = tablesChanges.GetTableDescription("REWRITESTATUS");
        // The year parameter is the current year cast to short; it does not depend on the client,
        // so each client receives the same rows.
        tableDescription.GetParameterByName("@Jahr").Value = (short)DateTime.Today.Year;
        this.DbConn.QuickFill<RecordObjektStatus>(tableDescription, recordList2);
        // An empty result ends the whole routine with false right away, so later clients get no
        // file.
        if (recordList2.Count == 0)
          return false;
        foreach (RecordObjektStatus recordObjektStatus in recordList2)
        {
          RecordChange recordChange1 = new RecordChange();
          recordChange1.Id = recordObjektStatus.Id;
          // Each change is keyed by the object's Id, with Tabid 50, Transid 1 and State 12, and
          // Referenzid repeats the Id.
          recordChange1.Tabid = 50;
          recordChange1.Transid = 1;
          recordChange1.State = 12;
          recordChange1.Referenzid = recordObjektStatus.Id;
          RecordChange recordChange2 = recordChange1;
          // The XML record carries the current year and the OBJEKT_JAHR values, and its string
          // form becomes the change's Data.
          XmlDataRecord xmlDataRecord = new XmlDataRecord(new short?((short) DateTime.Today.Year));
          xmlDataRecord.TableName = "OBJEKT_JAHR";
          xmlDataRecord.Valuelist.Add(new SqlParameterData("OBJEKTID", recordObjektStatus.Id));
          xmlDataRecord.Valuelist.Add(new SqlParameterData("ARBEITSSTATUS", recordObjektStatus.ArbeitsStatus));
          xmlDataRecord.Valuelist.Add(new SqlParameterData("TERMINSTATUS", recordObjektStatus.TerminStatus));
          recordChange2.Data = xmlDataRecord.ToXmlString();
          recordList1.Add(recordChange2);
        }
        this.Sh.SendProgressMsg(this, new StatusChangedEventArgs()
        {
          ClientName = recordAnwender.Name,
          WorkFlowKey = this.SyncState.TaskId.ToString(),
          Message = "Arbeitsstatus in XML schreiben"
        });
        // XmlSerializer is built for the runtime list type; StreamWriter with a path creates or
        // overwrites the file, so an earlier export for the client is replaced.
        if (recordList1.Count > 0)
        {
          XmlSerializer xmlSerializer = new XmlSerializer(recordList1.GetType());
          // The path is joined by string concatenation, so DataPath must end with a separator for
          // the file to land in the LOG folder.
          string str = DevInfo.Config.DataPath + "LOG\\" + DataExchange.CreateLogfileName(DevInfo.IsServer, recordAnwender.Name) + ".xml";
          using (StreamWriter textWriter = new StreamWriter(str))
            xmlSerializer.Serialize(textWriter, recordList1);
        }
      }
      return true;
    }

    /// <summary>
    /// Works like RewriteArbeitsStatus but exports Leistung rows; it returns nothing, does not stop
    /// on empty results, and skips writing a file when a client collects no changes.
    /// </summary>
    private void RewriteVorjahresTermine()
    {
      foreach (RecordAnwender recordAnwender in DevInfo.DbLoader.Anwender.Where<RecordAnwender>(p => p.IsMobile))
      {
        RecordList<RecordChange> recordList = new RecordList<RecordChange>();
        this.Sh.SendProgressMsg(this, new StatusChangedEventArgs()
        {
          ClientName = recordAnwender.Name,
          WorkFlowKey = this.SyncState.TaskId.ToString(),
          Message = "Vorjahrestermine aktualisieren"
        });
        RecordList<RecVwLeistung> list = new RecordList<RecVwLeistung>();
        // Pass 0 queries REWRITEPOOLLEISTUNG and pass 1 queries REWRITETERMINLEISTUNG, both for
        // the current year and filled into the same list variable.
        for (int index = 0; index < 2; ++index)
        {
          TablesChanges tablesChanges = new TablesChanges(DevInfo.Config.IsPc);
          TableDescription description = index == 0 ? tablesChanges.GetTableDescription("REWRITEPOOLLEISTUNG") : tablesChanges.GetTableDescription("REWRITETERMINLEISTUNG");
          description.GetParameterByName("@Jahr").Value = (short)DateTime.Today.Year;
          this.DbConn.QuickFill<RecVwLeistung>(description, list);
          if (list.Count != 0)
          {
            foreach (RecVwLeistung recVwLeistung1 in list)
            {
              RecVwLeistung recVwLeistung = recVwLeistung1;
              RecordList<RecordChange> recordList1 = recordList;
              RecordChange recordChange1 = new RecordChange();
              recordChange1.Id = recVwLeistung.Kbid;
              // Changes use Kbid as Id and Referenzid, with Tabid 202, Transid 1 and State 13.
              recordChange1.Tabid = 202;
              recordChange1.Transid = 1;
              recordChange1.State = 13;
              recordChange1.Referenzid = recVwLeistung.Kbid;
              RecordChange recordChange2 = recordChange1;
              // Unlike the status export, the record takes the row's own Jahr rather than today's
              // year.
              XmlDataRecord xmlDataRecord = new XmlDataRecord(recVwLeistung.Jahr);
              xmlDataRecord.TableName = "LEISTUNG";
              xmlDataRecord.Valuelist.Add(new SqlParameterData("KBID", recVwLeistung.Kbid));
              xmlDataRecord.Valuelist.Add(new SqlParameterData("OBJEKT", recVwLeistung.Objekt));
              xmlDataRecord.Valuelist.Add(new SqlParameterData("JAHR", recVwLeistung.Jahr));
              xmlDataRecord.Valuelist.Add(new SqlParameterData("TARIF", recVwLeistung.Tarif));
              xmlDataRecord.Valuelist.Add(new SqlParameterData("KEHRUNGPLAN", recVwLeistung.Kehrungplan));
              xmlDataRecord.Valuelist.Add(new SqlParameterData("KEHRUNG", recVwLeistung.Kehrung));
              xmlDataRecord.Valuelist.Add(new SqlParameterData("MITARBEITER", recVwLeistung.Mitarbeiter));
              xmlDataRecord.Valuelist.Add(new SqlParameterData("PLANTAG", recVwLeistung.Plantag));
              xmlDataRecord.Valuelist.Add(new SqlParameterData("KEHRTAG", recVwLeistung.Kehrtag));
              xmlDataRecord.Valuelist.Add(new SqlParameterData("VERSUCHE", recVwLeistung.Versuche));
              xmlDataRecord.Valuelist.Add(new SqlParameterData("ERSCHWERNIS", recVwLeistung.Erschwernis));
              xmlDataRecord.Valuelist.Add(new SqlParameterData("BRENNSTOFF", recVwLeistung.Brennstoff));
              xmlDataRecord.Valuelist.Add(new SqlParameterData("KEHRINFO", recVwLeistung.Kehrinfo));
              xmlDataRecord.Valuelist.Add(new SqlParameterData("STK", recVwLeistung.Stk));
              xmlDataRecord.Valuelist.Add(new SqlParameterData("GM", recVwLeistung.Gm));
              xmlDataRecord.Valuelist.Add(new SqlParameterData("PAUSCHALE", recVwLeistung.Pauschale));
              xmlDataRecord.Valuelist.Add(new SqlParameterData("ZUSCHLAG", recVwLeistung.Zuschlag));
              xmlDataRecord.Valuelist.Add(new SqlParameterData("GEBZUSCHLAG", recVwLeistung.Gebzuschlag));
              // PLANLEISTUNG receives the row's Id, while KBID above holds Kbid.
              xmlDataRecord.Valuelist.Add(new SqlParameterData("PLANLEISTUNG", recVwLeistung.Id));
              xmlDataRecord.Valuelist.Add(new SqlParameterData("PLANMITARBEITER", recVwLeistung.Planmitarbeiter));
              xmlDataRecord.Valuelist.Add(new SqlParameterData("BEZEICHNUNG", recVwLeistung.Bezeichnung));
              xmlDataRecord.Valuelist.Add(new SqlParameterData("LFDNR", recVwLeistung.Lfdnr));
              xmlDataRecord.Valuelist.Add(new SqlParameterData("TEXT", recVwLeistung.Text));
              xmlDataRecord.Valuelist.Add(new SqlParameterData("RECHNUNGSTEXT", recVwLeistung.Rechnungstext));
              xmlDataRecord.Valuelist.Add(new SqlParameterData("JAHRESMODUS", recVwLeistung.Jahresmodus));
              xmlDataRecord.Valuelist.Add(new SqlParameterData("JAHRNEXT", recVwLeistung.Jahrnext));
              xmlDataRecord.Valuelist.Add(new SqlParameterData("KUNDE", recVwLeistung.Kunde));
              xmlDataRecord.Valuelist.Add(new SqlParameterData("PARTEIID", recVwLeistung.Parteiid));
              xmlDataRecord.Valuelist.Add(new SqlParameterData("RAUCHFANG", recVwLeistung.Rauchfang));
              xmlDataRecord.Valuelist.Add(new SqlParameterData("FEUERSTAETTE", recVwLeistung.Feuerstaette));
              xmlDataRecord.Valuelist.Add(new SqlParameterData("LETZTEKEHRUNG", recVwLeistung.Letztekehrung));
              xmlDataRecord.Valuelist.Add(new SqlParameterData("KURZTEXT", recVwLeistung.Kurztext));
              xmlDataRecord.Valuelist.Add(new SqlParameterData("TEXTFELD1", recVwLeistung.Textfeld1));
              xmlDataRecord.Valuelist.Add(new SqlParameterData("TEXTFELD2", recVwLeistung.Textfeld2));
              xmlDataRecord.Valuelist.Add(new SqlParameterData("TEXTFELD3", recVwLeistung.Textfeld3));
              xmlDataRecord.Valuelist.Add(new SqlParameterData("GRUPPE", recVwLeistung.Gruppe));
              xmlDataRecord.Valuelist.Add(new SqlParameterData("VERBERGEN", recVwLeistung.Verbergen));
              recordChange2.Data = xmlDataRecord.ToXmlString();
              recordList1.Add(recordChange2);
            }
          }
        }
        this.Sh.SendProgressMsg(this, new StatusChangedEventArgs()
        {
          ClientName = recordAnwender.Name,
          WorkFlowKey = this.SyncState.TaskId.ToString(),
          Message = "Vorjahrestermine in XML schreiben"
        });
        // A client whose queries returned no rows gets no XML file, and any older file stays in
        // place.
        if (recordList.Count > 0)
        {
          XmlSerializer xmlSerializer = new XmlSerializer(recordList.GetType());
          string str = DevInfo.Config.DataPath + "LOG\\" + DataExchange.CreateLogfileName(DevInfo.IsServer, recordAnwender.Name) + ".xml";
          using (StreamWriter textWriter = new StreamWriter(str))
            xmlSerializer.Serialize(textWriter, recordList);
        }
      }
    }
  }
}
