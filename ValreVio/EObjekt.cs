using MeldaVex.DBConnection;
using LorleVel;
using QuaneNo.Base;


namespace ValreVio
{
  // <summary>
  // Title: EObjekt
  // Representation of Table Objekt
  // Schnittstellen: DBConnection.IRecBase,
  // IRecId, IRec, IRecChangeInfo, IStringFeldRecord
  // </summary>

  public partial class EObjekt : RecordId, IStringFeldRecord, IRecBase, IRec, IRecChangeInfo, IRecId
  {
    private DiObjekt ditem;
    /// <summary> 
    /// Dataitem (get-only).
    /// If ditem == null, a new Instance is created
    /// and casted to DiObjekt
    /// </summary>
    /// <value>The ditem.</value>
    public DiObjekt Ditem
    {
      get
      {
        // Created on first access, so IdGetter and IdSetter also work if reached from the base
        // constructor, before this class's constructor body runs.
        return ditem 
          ?? (ditem = CreateDataItem() as DiObjekt);        
      }      
    }
    
    /// <summary>
    /// Describes how to create the corresponding DataItem class
    /// </summary>
    /// <returns>new instance of DiObjekt</returns>
    protected override DiBase CreateDataItem() 
    {
      return new DiObjekt();
    }
    /// <summary>
    /// The record's Id lives in the data item; the base class reads and writes it only through
    /// these two overrides.
    /// </summary>
    protected override int? IdGetter()
    {
      return Ditem.Id;
    }
    protected override void IdSetter(int? value)
    {
      Ditem.Id = value;
    }
    public EObjekt()
    {
      // A new record starts with every column set explicitly: numbers 0, flags false, the rest
      // null.
      Ditem.Nummer = null;
      Ditem.Bewohner = 0;
      Ditem.Kunde = null;
      Ditem.Preisklasse = 0;
      Ditem.Bearbeitung = null;
      Ditem.Aliquot = false;
      Ditem.Firma = 0;
      Ditem.Modus = 0;
      Ditem.Mitarbeiter = null;
      Ditem.Abrechnen = false;
      Ditem.Kehrkarte = false;
      Ditem.Jahresabschluss = false;
      Ditem.Quittierung = false;
      Ditem.Drucktermine = false;
      Ditem.Druckkehrtermine = false;
      Ditem.Aktiviert = false;
      Ditem.Jahr = 0;
      Ditem.Sammelnr = null;
      Ditem.Kehrkunde = false;
      Ditem.Peradresse = false;
      Ditem.Ktmail = false;
      Ditem.Fbintervall = 0;
      Ditem.Kehrplanankunde = false;
      Ditem.Insketchchim = false;
    }    
  }
}
