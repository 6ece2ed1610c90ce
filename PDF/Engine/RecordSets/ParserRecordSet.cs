/*
 * Keeps two lists for one table: DbList, the database rows loaded lazily by a subclass's
 * LoadDbList, and ParserList, the records built from parsed documents through GetNewRecord or
 * AddClonedRecord. Update copies each changed parser record onto a matching or new database
 * record, applying the script defaults BEFORECOPY, AFTERCOPY and BEFOREPOST. It then posts DbList
 * in the caller's transaction, copies the stored values back into the parser records, marks them
 * unchanged and runs the AFTERPOST SQL templates. Reset drops both lists so the next access
 * reloads them. Errors on single records go to the ErrorCollector rather than ending the batch.
 */
using PDF.Engine.Interfaces;
using PDF.Parser;
using PDF.Parser.Interfaces;
using PDF.Records.EntityEnhanced;
using PDF.Records.TableEnhanced;
using ScriptEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LorleVel;
using ValreVio;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using BraneRa;

namespace PDF.Engine.RecordSets
{
  public abstract class ParserRecordSet<T> : DbConnectionBase, IParserRecordSet
    where T : IRecBase
  {

    #region Fields
    /// <summary>
    /// Null until DbList is first read; Reset clears it so the next read calls LoadDbList again.
    /// </summary>
    private RecordList<T> dbList;

    private RecordList<T> parserList;

    /// <summary>
    /// Set when a parser record is added, and cleared by Reset and by loading a database list.
    /// </summary>
    private bool isChanged;

    /// <summary>
    /// handle for callback functions
    /// </summary>
    private readonly PrepareLoadDelegate onPrepareLoad;

    #endregion

    #region Properties
    public RecordList<T> DbList 
    {
       get
       {
         // If LoadDbList returns null, nothing is cached and every later read calls it again.
         return this.dbList ?? (this.dbList = LoadDbList());
       }
    }

    protected RecordList<T> ParserList
    {
      get
      {
        return this.parserList;
      }
    }

    protected IScriptData ScriptData { get; }

    public string TableName { get; }
    #endregion

    #region public constructor
    protected ParserRecordSet(DbController cont, IScriptData scriptData, PrepareLoadDelegate doOnPrepareLoad, string tableName):base(cont)
    {
      this.TableName = tableName;
      this.onPrepareLoad = doOnPrepareLoad;
      this.ScriptData = scriptData;
    }
    #endregion

    #region public methodes

    #region IParserRecordSet

    #region Properties

    public IRecordList GetDbList
    {
      get
      {
        return this.DbList;
      }
    }

    public IRecordList GetParserList
    {
      get
      {
        // The first read with no parser list creates the list together with a blank record at
        // index 0.
        return this.InternalGetParserList();
      }
    }
    #endregion

    public Type GetRecordType()
    {
      return typeof(T);
    }

    public bool IsChanged
    {
      get
      {
        return this.isChanged;
      }
    }

    /// <summary>
    /// Liefert einen neuen Datensatz zurück. 
    /// <para>Ist keine Record-Liste vorhanden wird diese erstellt</para>
    /// <para>Ist keine Dataset Instanz vorhanden wird die Suche nach einem vorhandenen Datensatz nach der Datensatznummer durchgeführt.</para>
    /// <para>Ist der Datensatz undefiniert liegt ein Fehler vor</para>
    /// <para>Ist die parameter-Eigenschaft gefüllt werden die entsprechenden Felder geladen. Hierbei wird folgendes Format erwartet:</para>
    /// <para>FeldName1=Wert1;FeldName2=Wert2;FeldNameN=WertN</para>
    /// <para>Dabei werden die Felder in die der Benutzer eingetragen hat, nicht in die Datenbanken Felder konvertiert.</para>
    /// </summary>
    /// <param name="recNr">Datensatznummer des neuen Datensatzes</param>
    /// <param name="parameter">Parameter für den neuen Datensatz, wird zum Laden von UniqueKeys z. B. verwendet
    /// Sobald der Parameter größer als 0 ist wird recNr ignoriert</param>
    public virtual IRecBase GetNewRecord(int recNr, string parameter)
    {
      if(this.ParserList == null)
      {
        this.parserList = new RecordList<T>();

      }

      // Without a parameter, blank records are appended until index recNr exists; for example,
      // recNr 2 on an empty list adds three records and returns the third. With a parameter,
      // exactly one new record is created, filled and returned, whatever recNr is.
      while (this.ParserList.Count <= recNr || !string.IsNullOrEmpty(parameter))
      {
        var rr = RecordBase.NewInstance<T>(this.DbList.Table);
        if (rr == null)
          return null;

        if (!string.IsNullOrWhiteSpace(parameter))
        {
          // Each "Name=Value" pair is applied as SetValueIC(value, name). A pair that does not
          // split into exactly two parts, such as a value containing '=', is skipped.
          string[] par = parameter.Split(';');
          foreach (string p in par)
          {
            string[] q = p.Split('=');
            if (q.Length == 2)
            {
              rr.SetValueIC(q[1], q[0]);
            }
          }
        } 

        this.ParserList.Add(rr);
        this.isChanged = true;
        // Continue rather than return, so the loop condition is tested again until recNr is
        // reached.
        if (string.IsNullOrEmpty(parameter))
          continue;

        return rr;
      }

      // Reached only without a parameter; existing records at recNr are returned as they are.
      return this.ParserList.ElementAt(recNr);
    }

    public void Reset()
    {
      this.parserList = null;
      this.dbList = null;
      this.isChanged = false;
    }


    public void AddClonedRecord(IRecBase rec)
    {
      if(this.ParserList == null)
      {
        this.parserList = new RecordList<T>();
      }

      // The Contains check keeps a record from being listed twice; isChanged is set even when it
      // was already present.
      if(!this.ParserList.Contains((T)rec))
      {
        this.ParserList.Add((T)rec);
      }
      this.isChanged = true;
    }

    public bool Update(IDataTransaction trans)
    {
      // Pairs of a parser record and its database record are gathered so that values flow back
      // only after DbList has been posted.
      var updates = new List<Tuple<IRecBase, IRecBase>>();

      foreach (object t in GetChangedList())
      {
        try
        {
          IRecBase rec = t as IRecBase;
          if (rec == null)
            continue;

          // CurrentRecord is set so the default scripts evaluate against this record.
          ScriptData.CurrentRecord = rec;
          UseDefaultValues(rec, "BEFORECOPY");

          IRecBase newRec = CopyValues(rec);
          UseDefaultValues(newRec, "AFTERCOPY");
          UseDefaultValues(newRec, "BEFOREPOST");

          CheckRecord((T)newRec);
          updates.Add(new Tuple<IRecBase, IRecBase>(rec, newRec));

        }
        catch (Exception e)
        {
          SingletonProvider<ErrorCollector>.Instance.Add(new Exception("Error while updating data", e), DalnoNor.MessageStatus.Fehler);
        }
      }

      // All inserted and changed database rows are posted in one call on the caller's transaction
      // before any write-back.
      bool res = this.DbList.Post(trans, false);

      foreach(var update in updates)
      {
        try
        {
          // The parser record takes over the database record's values and is marked UnChanged, so
          // GetChangedList leaves it out next time.
          update.Item1.CopyFrom(update.Item2);
          update.Item1.UpdateState = RecordBase.UpdateStates.UnChanged;
          // Once res is false, && short-circuits and later AFTERPOST scripts are not run, while
          // the write-back of the remaining records continues.
          res = res && PostMasterRecord(trans, update.Item2);
        }
        catch (Exception e)
        {
          SingletonProvider<ErrorCollector>.Instance.Add(new Exception("Error while copying new values After Post", e), DalnoNor.MessageStatus.Fehler);
        }
      }

      return res;
    }

    public virtual IList GetChangedList()
    {
      // Any state other than UnChanged, including inserted, counts as changed.
      return this.ParserList.Where(p => p.UpdateState != RecordBase.UpdateStates.UnChanged).ToList();
    }
    #endregion
    #endregion

    #region private methodes
    private IRecordList InternalGetParserList()
    {
      if (this.ParserList != null)
      {
        return this.ParserList;
      }

      this.GetNewRecord(0, string.Empty);
      return this.ParserList;
    }

    /// <summary>
    /// Runs the AFTERPOST templates whose names start with "SQL", ordered by name, so SQL1 runs
    /// before SQL2. Each non-empty VALUE becomes a parameterised command and is executed in the
    /// same transaction.
    /// </summary>
    private bool PostMasterRecord(IDataTransaction trans, IRec record)
    {
      if (record == null)
      {
        return true;
      }

      ScriptData.CurrentRecord = record;
      List<TemplateField> instructions = ScriptData.RequestDefaults(record, "AFTERPOST") as List<TemplateField>;
      if (instructions == null)
      {
        return true;
      }

      if (!instructions.Any())
      {
        return true;
      }

      IOrderedEnumerable<TemplateField> sql = instructions.Where(p => p.TemplateName.StartsWith("SQL")).OrderBy(p => p.TemplateName);
      bool res = true;
      foreach (var tf in sql)
      {
        object val;
        if (tf.CalculatedValues.TryGetValue("VALUE", out val))
        {
          string s = val?.ToString();

          if (!string.IsNullOrEmpty(s))
          {
            var sqlCommand = SqlCommandMaker.GetSqlCommand(s, instructions);
            // A null command comes from a required parameter without a value; the method then
            // returns true and the remaining SQL templates are not run.
            if (sqlCommand == null)
              return true;
            res = res && trans.ExecuteCommand(sqlCommand, false);
          }
        }
      }
      return res;
    }
    
    protected virtual void CheckRecord(T rec)
    {
      if (rec == null)
        return;

      // A record whose key id is -1 is reset to UnChanged.
      if(rec.GetKeyId() == -1)
        rec.UpdateState = RecordBase.UpdateStates.UnChanged;
    }

    /// <summary>
    /// The base class treats no record as deleted; an override that returns true sends the record
    /// through the ONREMOVE defaults in CopyValues instead of copying its fields.
    /// </summary>
    protected virtual bool IsDeleted(T parsedRec)
    {
      return false;
    }
    #endregion

    #region protected methodes

    protected abstract RecordList<T> LoadDbList();

    protected void InternalLoadList(RecordList<T> list)
    {
      this.isChanged = false;

        // Forwards to the constructor's callback so the caller can prepare the list with the load
        // transaction before rows are read.
        list.OnBeforeLoad += (sender, args) =>
                                {
                                  this.PrepareLoad(args.RecList, args.Transaction);
                                };
        
        try
        {
          list.Load();
        }
        catch (BefundException e)
        {
          // A table that is not defined leaves the list unloaded without error; any other
          // BefundException propagates.
          if (!e.Type.Equals("TABLENOTDEFINED"))
            throw;
        }
     }

    private void PrepareLoad(IRecordList recList, IDataTransaction trans)
    {
      this.onPrepareLoad?.Invoke(recList, trans);
    }

    private IRecBase CopyValues(IRecBase parsedRec)
    {
      try
      {
        if (!(parsedRec is T))
        {
          return null;
        }
        var record = (T)parsedRec;

        // FindDbRecord either reuses the database row with the same key id or adds a new one to
        // DbList.
        var dbRec = FindDbRecord(record);
        if (this.IsDeleted(record))
        {
          this.UseDefaultValues(dbRec, "ONREMOVE");
          return dbRec;
        }

        // String-Items einbinden

        foreach (string itemName in record.ChangedRecords.ToNameList())
        {
          // Only the fields the parser record marks as changed are copied, matched by name.
          dbRec?.SetValueIC(record.GetValidValue(itemName), itemName);
        }
        // Sub-records follow: the changed items of each one are written through UpdateSubValue
        // with a path of the database table name and the sub-record's key.
        if (record.SubRecords == null)
          return dbRec;

        if (!record.SubRecords.Any())
          return dbRec;

          foreach (string subname in record.SubRecords.Keys)
          {
            var sub = record.SubRecords[subname];
            // Finds the first key holding this sub-record, which equals subname unless the same
            // sub-record sits under several keys.
            var foreignKeyName = record.SubRecords.Where(pair => pair.Value == sub).Select(pair => pair.Key).FirstOrDefault();

            foreach (string itemName in sub.ChangedRecords.ToNameList())
            {
              dbRec?.UpdateSubValue(itemName, new List<string>{dbRec.Table.Name, foreignKeyName}, ((IRec)sub).GetValueIC(itemName));
            }
          }

        return dbRec;
      }
      catch (Exception e)
      {
        SingletonProvider<ErrorCollector>.Instance.Add(new Exception("Error while copying new values into the database records", e), DalnoNor.MessageStatus.Fehler);
      }
      return null;
    }

    private IRecBase FindDbRecord(IRecBase parsedRec)
    {
      // A key id of -1, or an ISCID record that reports itself inserted, always gets a new
      // database record; otherwise the first DbList row with the same key id is reused, and a key
      // missing from DbList also gets a new row.
      if (parsedRec.GetKeyId() == -1)
      {
        return InsertNewRecord(parsedRec);
      }

      if ((parsedRec is ISCIDRec) && ((ISCIDRec)parsedRec).IsInserted())
      {
        return InsertNewRecord(parsedRec);
      }

      T dbRec = this.DbList.FirstOrDefault(p => p.GetKeyId() == parsedRec.GetKeyId());
      if (dbRec == null)
      {
        return InsertNewRecord(parsedRec);
      }

      return dbRec;

    }

    private IRecBase InsertNewRecord(IRecBase parsedRec)
    {
      // ONADD defaults fill the new record before it is marked inserted and added to DbList, so
      // the next Post writes it.
      T dbRec = RecordBase.NewInstance<T>(this.DbList.Table);
      if(dbRec == null)
        return null;

      UseDefaultValues(dbRec, "ONADD");

      dbRec.UpdateState = RecordBase.UpdateStates.Insertd;
      this.DbList.Add(dbRec);
      return dbRec;
    }

    private void UseDefaultValues(IRecBase rec, string when)
    {
      if (rec == null)
        return;

      ScriptData.CurrentRecord = rec;
      List<TemplateField> entries = ScriptData.RequestDefaults(rec, when) as List<TemplateField>;

      if (entries == null)
        return;

      foreach (TemplateField tf in entries)
      {
        try
        {
          object val;
          if (tf.CalculatedValues.TryGetValue("VALUE", out val))
          {
            // AFTERCOPY only fills fields that are still null or DBNull, so parsed values win;
            // every other phase overwrites.
            if (when == "AFTERCOPY")
            {
              object recVal = rec.GetValueIC(tf.TemplateName);
              if (recVal == null || recVal == DBNull.Value)
                rec.SetValueIC(val, tf.TemplateName);
            }
            else
            {
              rec.SetValueIC(val, tf.TemplateName);
            }
          }
          else
          {
            object obj;
            // Without a VALUE, a LOOKUP list with an INDEX picks that entry's text; for example,
            // INDEX 1 with three entries sets the second entry's text, while an index at or past
            // the count leaves the field unchanged.
            if (tf.CalculatedValues.TryGetValue("LOOKUP", out obj))
            {
              List<DataItem> lookedUp = (List<DataItem>)obj;
              object idx;
              if (tf.CalculatedValues.TryGetValue("INDEX", out idx) && lookedUp.Count > 0 && idx != null && (int)idx < lookedUp.Count)
              {
                rec.SetValueIC(lookedUp[(int)idx].Text, tf.TemplateName);
              }
            }
          }
        }
        catch (Exception e)
        {
          // A failing template is logged and the next template is still applied.
          SingletonProvider<ErrorCollector>.Instance.Add(new Exception("Error trying using a default table value", e), DalnoNor.MessageStatus.Fehler);
        }
      }
    }

    #endregion
  }
}
