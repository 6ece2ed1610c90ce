namespace PDF.Engine.DataModuls
{
  using PDF.Parser.Interfaces;
  using PDF.Records.EntityEnhanced;
  using PDF.Records.TableEnhanced;
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using LorleVel;
  using QuaneNo.Records;
  using MeldaVex.DBConnection;
  using MeldaVex.DBLoader;

  /// <summary>
  /// Loads the selection lists used for PDF forms. Each Load method replaces the matching cached
  /// field and returns that same list, so a later call of the same kind replaces the list an
  /// earlier call returned.
  /// </summary>
  public class SelectorDataObjekt : DataModulBase, IPdfSelector, IDataModul
  {
    private RecordList<DGObjekt> jahresobjekte;
    private RecordList<DGPartei> parteien;
    private RecordList<DGFeuerstaette> feuerstaetten;
    private RecordList<DGRauchfang> rauchfaenge;
    private RecordList<DGLeistung> leistungen;
    private RecordList<DGTerminErledigt> terminerledigt;

    /// <summary>
    /// Initializes a new instance of the SelectorDataObjekt class.
    /// </summary>
    /// <param name="cont"></param>
    public SelectorDataObjekt(DbController cont)
      : base(cont)
    {
    }

    /// <summary>
    /// gets a list all objekte in the database.
    /// </summary>
    /// <returns></returns>
    public IRecordList LoadObjekte(string nummer)
    {
      TableDescription sel = TableFactoryPdf.GetObjekteSelection(this.DevInfo.DbLoader.DbVersion);
      // The number is wrapped in wildcards on both sides, so "12" becomes "%12%". A null number
      // concatenates as empty.
      sel.GetParameterByName("@NUMMER").Value = "%" + nummer + "%";

      this.jahresobjekte = new RecordList<DGObjekt>(this.DbConn, sel);
      this.jahresobjekte.Load();

      return this.jahresobjekte;
    }

    /// <summary>
    /// gets a list all jahresobjekte in the database.
    /// </summary>
    /// <returns></returns>
    public IRecordList LoadJahresobjekte(string nummer, string name, string strasse)
    {
      TableDescription sel = TableFactoryPdf.GetJahresobjekteSelection(this.DevInfo.DbLoader.DbVersion);
      // A number shorter than 10 characters gets only a trailing wildcard, so "123" becomes
      // "123%". Numbers of 10 or more characters are passed unchanged. A null number throws on
      // Length.
      sel.GetParameterByName("@NUMMER").Value = nummer + ((nummer.Length < 10) ? "%" : "");
      sel.GetParameterByName("@TITELNAME").Value = "%" + name + "%";
      sel.GetParameterByName("@ADRESSE").Value = "%" + strasse + "%";
      // Limits the result to the current calendar year by the local clock, passed as a short.
      sel.GetParameterByName("@JAHR").Value = (short)DateTime.Today.Year;

      this.jahresobjekte = new RecordList<DGObjekt>(this.DbConn, sel);
      this.jahresobjekte.Load();

      foreach (DGObjekt obj in this.jahresobjekte)
      {
        // Trimming throws if either column comes back null.
        obj.Titelname = obj.Titelname.Trim();
        obj.Adresse = obj.Adresse.Trim();
      }

      return this.jahresobjekte;
    }

    /// <summary>
    /// gets a list of feuerstaetten by a specific Partei.
    /// </summary>
    /// <returns></returns>
    public IRecordList LoadFeuerstaettenFromPartei(string partei)
    {
      TableDescription sel = TableFactoryPdf.GetFeuerstaetteSelectionFromPartei(this.DevInfo.DbLoader.DbVersion);
      // ToNullableInt never yields null. Text that is not a number becomes 0, so a bad id queries
      // Partei 0 instead of failing.
      sel.GetParameterByName("@PARTEIID").Value = ToNullableInt(partei);

      this.feuerstaetten = new RecordList<DGFeuerstaette>(this.DbConn, sel);
      this.feuerstaetten.Load();

      // An empty result gets one placeholder record, so callers always receive at least one entry.
      // A count of 1 does not by itself mean a real row.
      if (this.feuerstaetten.Count == 0)
        this.feuerstaetten.Add(new DGFeuerstaette() { Bezeichnung = "Keine Feuerstaette verfügbar" });

      return this.feuerstaetten;
    }

    /// <summary>
    /// gets a list of feuerstaetten by a whole objekt with all its parteien.
    /// </summary>
    /// <returns></returns>
    public IRecordList LoadFeuerstaettenFromAll(string objekt)
    {
      TableDescription sel = TableFactoryPdf.GetFeuerstaetteFromAll(this.DevInfo.DbLoader.DbVersion);
      sel.GetParameterByName("@OBJEKT").Value = objekt;

      this.feuerstaetten = new RecordList<DGFeuerstaette>(this.DbConn, sel);
      this.feuerstaetten.Load();

      if (this.feuerstaetten.Count == 0)
        this.feuerstaetten.Add(new DGFeuerstaette() { Bezeichnung = "Keine Feuerstaette verfügbar" });

      return this.feuerstaetten;
    }

    /// <summary>
    /// gets a list of feuerstaetten by the objekt.
    /// </summary>
    /// <returns></returns>
    public IRecordList LoadFeuerstaettenFromObjekt(string objekt)
    {
      TableDescription sel = TableFactoryPdf.GetFeuerstaetteFromObjekt(this.DevInfo.DbLoader.DbVersion);
      sel.GetParameterByName("@OBJEKT").Value = objekt;
      
      this.feuerstaetten = new RecordList<DGFeuerstaette>(this.DbConn, sel);
      this.feuerstaetten.Load();

      if (this.feuerstaetten.Count == 0)
        this.feuerstaetten.Add(new DGFeuerstaette() { Bezeichnung = "Keine Feuerstaette verfügbar" });

      return this.feuerstaetten;
    }

    /// <summary>
    /// gets a list of rauchfaenge by a whole objekt with all its parteien.
    /// </summary>
    /// <returns></returns>
    public IRecordList LoadRauchfaengeFromAll(string objekt)
    {
      TableDescription sel = TableFactoryPdf.GetRauchfaengeFromAll(this.DevInfo.DbLoader.DbVersion);
      sel.GetParameterByName("@OBJEKT").Value = objekt;

      this.rauchfaenge = new RecordList<DGRauchfang>(this.DbConn, sel);
      this.rauchfaenge.Load();

      if (this.rauchfaenge.Count == 0)
        this.rauchfaenge.Add(new DGRauchfang() { Bezeichnung = "Keine Rauchfänge verfügbar" });

      return this.rauchfaenge;
    }

    /// <summary>
    /// gets a list of rauchfaenge by the objekt.
    /// </summary>
    /// <returns></returns>
    public IRecordList LoadRauchfaengeFromObjekt(string objekt)
    {
      TableDescription sel = TableFactoryPdf.GetRauchfaengeFromObjekt(this.DevInfo.DbLoader.DbVersion);
      sel.GetParameterByName("@OBJEKT").Value = objekt;

      this.rauchfaenge = new RecordList<DGRauchfang>(this.DbConn, sel);
      this.rauchfaenge.Load();

      if (this.rauchfaenge.Count == 0)
        this.rauchfaenge.Add(new DGRauchfang() { Bezeichnung = "Keine Rauchfänge verfügbar" });

      return this.rauchfaenge;
    }

    /// <summary>
    /// gets a list of rauchfaenge by a specific Partei.
    /// </summary>
    /// <returns></returns>
    public IRecordList LoadRauchfaengeFromPartei(string parteiId)
    {
      TableDescription sel = TableFactoryPdf.GetRauchfaengeFromPartei(this.DevInfo.DbLoader.DbVersion);
      // Unlike the other Partei loaders, the id is passed here as the raw string without
      // conversion.
      sel.GetParameterByName("@PARTEIID").Value = parteiId;

      this.rauchfaenge = new RecordList<DGRauchfang>(this.DbConn, sel);
      this.rauchfaenge.Load();

      if (this.rauchfaenge.Count == 0)
        this.rauchfaenge.Add(new DGRauchfang() { Bezeichnung = "Keine Rauchfänge verfügbar" });

      return this.rauchfaenge;
    }

    /// <summary>
    /// gets a list of leistungen of the objekt for the current year and formular.
    /// </summary>
    /// <returns></returns>
    public IRecordList LoadLeistungenFromAll(string objekt, string filename)
    {
      TableDescription sel = TableFactoryPdf.GetLeistungenFromObjekt(this.DevInfo.DbLoader.DbVersion);
      sel.GetParameterByName("@OBJEKT").Value = objekt;
      sel.GetParameterByName("@JAHR").Value = (short)DateTime.Today.Year;
      // The file name is trimmed, upper-cased and wrapped in wildcards, so " abc.pdf" becomes
      // "%ABC.PDF%". A null file name throws.
      sel.GetParameterByName("@FORMULAR").Value = "%" + filename.Trim().ToUpper() + "%";

      this.leistungen = new RecordList<DGLeistung>(this.DbConn, sel);
      this.leistungen.Load();

      if (this.leistungen.Count == 0)
        this.leistungen.Add(new DGLeistung() { Bezeichnung = "Keine Leistungen verfügbar" });

      return this.leistungen;
    }

    /// <summary>
    /// gets a list of all parteien in the objekt.
    /// </summary>
    /// <returns></returns>
    public IRecordList LoadParteien(string objekt)
    {
      TableDescription sel = TableFactoryPdf.GetParteienSelection(this.DevInfo.DbLoader.DbVersion);
      sel.GetParameterByName("@OBJEKT").Value = objekt;

      this.parteien = new RecordList<DGPartei>(this.DbConn, sel);
      this.parteien.Load();

      // The sentinel entries "Alle" (Id -2) and "Haus" (Id -1) are always inserted at index 0 and
      // 1, even when no rows load. Real parteien therefore start at index 2.
      this.parteien.Insert(0, new DGPartei() { Id = -2, Name = "Alle", Objekt = objekt });
      this.parteien.Insert(1, new DGPartei() { Id = -1, Objekt = objekt, Name = "Haus" });

      return this.parteien;
    }

    /// <summary>
    /// Gets a list with all erledigte termine of a whole objekt with all its parteien.
    /// </summary>
    /// <returns></returns>
    public IRecordList LoadTerminErledigtFromAll(string objekt)
    {
      TableDescription sel = TableFactoryPdf.GetTerminErledigtFromAll(this.DevInfo.DbLoader.DbVersion);
      sel.GetParameterByName("@OBJEKT").Value = objekt;

      this.terminerledigt = new RecordList<DGTerminErledigt>(this.DbConn, sel);
      this.terminerledigt.Load();

      if (this.terminerledigt.Count == 0)
        this.terminerledigt.Add(new DGTerminErledigt() { Bezeichnung = "Kein Termin verfügbar" });

      return this.terminerledigt;
    }

    /// <summary>
    /// Gets a list with all erledigte termine of the objekt.
    /// </summary>
    /// <returns></returns>
    public IRecordList LoadTerminErledigtFromObjekt(string objekt)
    {
      TableDescription sel = TableFactoryPdf.GetTerminErledigtFromObjekt(this.DevInfo.DbLoader.DbVersion);
      sel.GetParameterByName("@OBJEKT").Value = objekt;

      this.terminerledigt = new RecordList<DGTerminErledigt>(this.DbConn, sel);
      this.terminerledigt.Load();

      if (this.terminerledigt.Count == 0)
        this.terminerledigt.Add(new DGTerminErledigt() { Bezeichnung = "Kein Termin verfügbar" });

      return this.terminerledigt;
    }

    /// <summary>
    /// Gets a list with all termine filtered from the actual Partei id.
    /// </summary>
    /// <returns></returns>
    public IRecordList LoadTerminErledigtFromPartei(string partei)
    {
      TableDescription sel = TableFactoryPdf.GetTerminErledigtFromPartei(this.DevInfo.DbLoader.DbVersion);
      sel.GetParameterByName("@PARTEIID").Value = ToNullableInt(partei);

      this.terminerledigt = new RecordList<DGTerminErledigt>(this.DbConn, sel);
      this.terminerledigt.Load();

      if (this.terminerledigt.Count == 0)
        this.terminerledigt.Add(new DGTerminErledigt() { Bezeichnung = "Kein Termin verfügbar" });

      return this.terminerledigt;

    }

    /// <summary>
    /// Filters the list beforeList with set filter in the actual selected befundvorlage.
    /// </summary>
    /// <param name="beforeList"></param>
    /// <param name="tablename"></param>
    /// <param name="vorlage"></param>
    /// <returns></returns>
    public List<IRecBase> FilterTable(List<IRecBase> beforeList, string tablename, object vorlage)
    {
      // A null vorlage yields null, not the input list. Any other type than RecordBefundVorlage
      // throws on the cast.
      if (vorlage == null)
        return null;

      string tableFilter;
      RecordBefundVorlage vor = (RecordBefundVorlage)vorlage;

      Dictionary<string, string> filters = vor.Filters;
      // The stored TABLE value is normalised, but tablename is compared as given, so it must
      // already be upper-case and untrimmed-free to match. Without a match the input list is
      // returned unchanged.
      if (filters.TryGetValue("TABLE", out tableFilter) && tableFilter.ToUpper().Trim().Equals(tablename))
      {
        foreach (KeyValuePair<string, string> filter in filters)
        {
          string testKeyFilter = filter.Key.ToUpper().Trim();

          // These keys control selection and are not column filters.
          if (testKeyFilter.Equals("TABLE") || testKeyFilter.Equals("NOTSELECTABLE"))
            continue;

          string testValueFilter = filter.Value;

          // An empty filter value means no restriction on that column.
          if (string.IsNullOrEmpty(testValueFilter))
            continue;

          testValueFilter = testValueFilter.ToUpper().Trim();

          // Each filter narrows the result further, so all filters must hold. With TABLE "X" and
          // ART " gas ", only records whose ART trims and upper-cases to "GAS" remain. Records
          // with a null value are dropped. The lookup uses the key as stored.
          beforeList = new List<IRecBase>(beforeList.Where(y => testValueFilter.Equals(y.GetValueIC(filter.Key)?.ToString().ToUpper().Trim())));
        }


      }

      return beforeList;
    }

    /// <summary>
    /// Despite int?, the result is never null. Null text gives 0 via Convert, and non-numeric or
    /// out-of-range text is caught and also gives 0.
    /// </summary>
    private static int? ToNullableInt(string value)
    {
      try
      {
        return Convert.ToInt32(value);
      }
      catch (Exception)
      {
        return 0;
      }
    }

  }
}
