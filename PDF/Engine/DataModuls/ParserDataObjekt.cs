/*
 * Gives scripts one data object over many named database tables and a price calculation. The
 * constructor registers one record set per table name, each handed the same controller, this
 * object and the PrepareLoad callback. AddEntry searches a named table for a row that matches
 * key=value pairs and, for an input list, adds a new record with a fresh ID when none matches.
 * Reading Preise fetches the price module again on every access and republishes its gross total as
 * a global.
 */
namespace PDF.Engine.DataModuls
{
  using AlvaDor.Engine.Preisberechnung;
  using PDF.Engine.Interfaces;
  using PDF.Engine.RecordSets;
  using PDF.Parser.Interfaces;
  using PDF.Records.EntityEnhanced;
  using ScriptEngine;
  using System;
  using System.Collections.Generic;
  using LorleVel;
  using QuaneNo.Records;
  using MeldaVex.DBConnection;
  using MeldaVex.DBLoader;

  public class ParserDataObjekt : ParserDataBasis, IEingabeScriptData, IScriptData
  {
    /// <summary>
    /// Holds the most recently fetched price module; it is overwritten on each Preise read.
    /// </summary>
    private IPreise preise;

    /// <summary>
    /// Initializes a new instance of the ParserDataObjekt class.
    /// </summary>
    /// <param name="cont"></param>
    public ParserDataObjekt(DbController cont)
      : base(cont)
    {
      // Registration happens in the constructor, so the tables are known before any script asks
      // for one.
      this.LoadRecordSets();
    }

    #region Properties

    public IPreise Preise
    {
      get
      {
        return this.LoadPreise();
      }
    }


    #endregion

    /// <summary>
    /// Tries to insert an entry in the selected list, if it is the EINGABE list if is controlled if the entry is already in it.
    /// </summary>
    /// <param name="table"></param>
    /// <param name="reference"></param>
    /// <param name="entry"></param>
    /// <returns></returns>
    public bool AddEntry(string table, string reference, string entry, List<object> parameter)
    {
      if (string.IsNullOrEmpty(entry))
        return false;

      var list = this.GetTable(table);
      // The caller's list is changed here: it keeps the added reference=entry pair after the call
      // returns.
      parameter.Add(reference + "=" + entry);

      bool found = false;
      // A row matches only if every pair matches, ignoring case. For example, pairs TYP=A and
      // WERT=x match a row with TYP "a" and WERT "X". A null column value never matches. With an
      // empty table, found stays false.
      foreach (IRecBase rec in list)
      {
        found = true;
        foreach (string para in parameter)
        {
          string[] test = para.Split('=');

          string value = rec.GetValueIC(test[0])?.ToString();
          if (!test[1].Equals(value, StringComparison.OrdinalIgnoreCase))
          {
            found = false;
            break;
          }
        }

        if (found)
          break;
      }

      // New rows are added only when the table's list holds PEingabe records. For any other table,
      // or when a match exists, the method returns false.
      if (!found && list is RecordList<PEingabe>)
      {
        IRecBase newRec = new PEingabe();

        using (IDataConnection con = this.DbConn.OpenDataConnection())
        using (IDataTransaction trans = con.GetDataTransaction(false))
        {
          // The ID is taken through the same transaction that later posts the list.
          newRec.SetValueIC(this.GetNextId(trans), "ID");

          foreach (string para in parameter)
          {
            string[] test = para.Split('=');
            // Each pair is split at '='. The text after it is stored under the column named by the
            // text before it.
            newRec.SetValueIC(test[1], test[0]);
          }

          list.Add(newRec);

          // The EINGABE list is posted, not the list the caller passed in. The as-cast with ?.
          // skips posting when that table is not an IRecordList.
          var eingabeList = this.GetTable("EINGABE") as IRecordList;
          eingabeList?.Post(trans, false);
          return true;
        }
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Loads all the recordSets.
    /// </summary>
    private void LoadRecordSets()
    {
      this.RecordSets.Add(new RsObjekte(this.Controller, this, this.PrepareLoad, "OBJEKT"));
      this.RecordSets.Add(new RsKunden(this.Controller, this, this.PrepareLoad, "KUNDE"));
      this.RecordSets.Add(new RsParteien(this.Controller, this, this.PrepareLoad, "PARTEI"));
      this.RecordSets.Add(new RsAdressbuch(this.Controller, this, this.PrepareLoad, "ADRESSBUCH"));
      this.RecordSets.Add(new RSGebaeude(this.Controller, this, this.PrepareLoad, "GEBAEUDE"));
      this.RecordSets.Add(new RSStockwerk(this.Controller, this, this.PrepareLoad, "STOCKWERK"));
      this.RecordSets.Add(new RSRauchfanggruppe(this.Controller, this, this.PrepareLoad, "RAUCHFANGGRUPPE"));
      this.RecordSets.Add(new RsRauchfang(this.Controller, this, this.PrepareLoad, "RAUCHFANG"));
      this.RecordSets.Add(new RsFeuerstaette(this.Controller, this, this.PrepareLoad, "FEUERSTAETTE"));
      this.RecordSets.Add(new RsEmission(this.Controller, this, this.PrepareLoad, "EMISSION"));
      this.RecordSets.Add(new RsMessungen(this.Controller, this, this.PrepareLoad, "MESSUNGEN"));
      this.RecordSets.Add(new RsAufgaben(this.Controller, this, this.PrepareLoad, "AUFGABEN"));
      this.RecordSets.Add(new RsTermineErledigt(this.Controller, this, this.PrepareLoad, "TERMINERLEDIGT"));
      this.RecordSets.Add(new RsTermine(this.Controller, this, this.PrepareLoad, "TERMIN"));
      this.RecordSets.Add(new RsMangel(this.Controller, this, this.PrepareLoad, "MANGEL"));
      this.RecordSets.Add(new RsLeistungen(this.Controller, this, this.PrepareLoad, "LEISTUNG"));
      this.RecordSets.Add(new RsFirma(this.Controller, this, this.PrepareLoad, "FIRMA"));
      this.RecordSets.Add(new RsEingabe(this.Controller, this, this.PrepareLoad, "EINGABE"));
      this.RecordSets.Add(new RsMitarbeiter(this.Controller, this, this.PrepareLoad, "MITARBEITER"));
      this.RecordSets.Add(new RsMangelinhalt(this.Controller, this, this.PrepareLoad, "MANGELINHALT"));
      this.RecordSets.Add(new RsMessgeraete(this.Controller, this, this.PrepareLoad, "MESSGERAET"));
      this.RecordSets.Add(new RsSketch(this.Controller, this, this.PrepareLoad, "SKETCH"));
    }

    /// <summary>
    /// Loads the price calculation and publishes its gross total.
    /// </summary>
    private IPreise LoadPreise()
    {
      this.preise = this.Controller.DataProvider.GetDataModul("DataPreisberechnung") as IPreise;

      // Returns null when no module named DataPreisberechnung exists or it is not an IPreise. In
      // that case the action is not run and TOTALBRUTTO is not set.
      if (this.preise == null)
        return null;

      this.Controller.HandleAction(LorleVel.UnitTypeDefs.VIEW_PREISE, 0);

      // Brutto is read only after the VIEW_PREISE action has been handled. Scripts then see the
      // total under the global TOTALBRUTTO.
      this.AddGlobal("TOTALBRUTTO", this.preise.Brutto);

      return this.preise;
    }

  }
}
