/*
 * Picks and caches a parser module for a form file or a document type, fetching it from the
 * controller's data provider by module name. GetParserModul(FileInfo) maps the extension ".frm" or
 * ".pdf" (case-insensitive) to a document type, and ChangeDataParser then resolves the module for
 * that type and calls Prepare with the file. Any other extension clears the parser. The last file,
 * type and parser are kept in fields, so calling again with the same FileInfo object returns the
 * cached parser without preparing it again. GetMasterParams uses this selection and trims each
 * returned parameter in place.
 */
using System.Collections.Generic;
using System.IO;
using static LorleVel.UnitTypeDefs;
using MeldaVex.DBLoader;
using PDF.Parser.Interfaces;

namespace PDF.Engine
{
  public class FormularSelector: DataModulBase, IParserModulSelector
  {
    #region private fields
    private FileInfo currentFormular;
    private Doctype currentDoctype;
    private IParserModul dataParser;
    #endregion

    #region properties
    /// <summary>
    /// Gibt den Dokumenttyp des zuletzt verarbeneten Serienbriefes zurück
    /// </summary>
    protected Doctype CurrentDoctype
    {
      get
      {
        return this.currentDoctype;
      }
    }

    public IParserModul DataParser
    {
      get
      {
        return this.dataParser;
      }
    }
    #endregion

    #region construction
    public FormularSelector(DbController ctrl):base(ctrl)
    { }
    #endregion


    #region public methods
    public IParserModul GetParserModul(FileInfo fi)
    {
      // FileInfo is compared by reference, so a different object for the same path counts as a new
      // file and is prepared again. A null file skips the block but still replaces
      // currentFormular, so the next non-null call selects afresh.
      if (this.currentFormular != fi && fi != null)
      {
        if (fi.Extension.ToLower() == ".frm")
        {
          this.currentDoctype = Doctype.FRM;
          this.dataParser = this.ChangeDataParser(fi);
        }
        else if (fi.Extension.ToLower() == ".pdf")
        {
          this.currentDoctype = Doctype.PDF;
          this.dataParser = this.ChangeDataParser(fi);
        }
        else
        {
          this.dataParser = null;
        }
      }
      this.currentFormular = fi;

      return dataParser;
    }

    public IParserModul GetParserModul(Doctype doctype)
    {
      // Selects again when the type differs or no parser is cached; unlike the file overload,
      // Prepare is not called here.
      if (doctype != this.CurrentDoctype || this.dataParser == null)
      {
        this.currentDoctype = doctype;
        if (doctype == Doctype.FRM)
        {
          this.dataParser = this.Ctrl.DataProvider.GetDataModul("DataModulFormular") as IParserModul;
        }
        else
        {
          this.dataParser = this.Ctrl.DataProvider.GetDataModul("DataModulPdf") as IParserModul;
        }
      }

      return this.DataParser;
    }

    public int? GetNewFileName()
    {
      using (var conn = this.DbConn.OpenDataConnection())
      using (var trans = conn.GetDataTransaction(false))
      {
        return this.GetNextId(trans);
      }
    }
    #endregion

    #region protected virtual methods
    protected virtual IParserModul ChangeDataParser(FileInfo fileInfo)
    {
      IParserModul dataParser = null;
      // Word documents resolve to the same module as PDF; any other type leaves the parser null
      // and skips Prepare.
      switch (this.currentDoctype)
      {
        case Doctype.PDF:
          dataParser = this.Ctrl.DataProvider.GetDataModul("DataModulPdf") as IParserModul;
          break;

        case Doctype.FRM:
          dataParser = this.Ctrl.DataProvider.GetDataModul("DataModulFormular") as IParserModul;
          break;

        case Doctype.Word:
          dataParser = this.Ctrl.DataProvider.GetDataModul("DataModulPdf") as IParserModul;
          break;
      }

      if (dataParser != null)
      {
        dataParser.Prepare(fileInfo);
      }
      return dataParser;
    }
    #endregion

    public List<string> GetMasterParams(FileInfo fi)
    {
      this.GetParserModul(fi);
      // Null is returned both when no parser matches the file and when the parser returns no list.
      if (this.dataParser == null)
        return null;
      var res = this.dataParser.GetMasterParams(fi);
      if (res == null)
        return null;

      for (int i = 0;i < res.Count; i++)
      {
        res[i] = res[i].Trim();
      }

      return res;
    }
  }
}
