/*
 * Wraps a DiEingabe data item as a RecordId record holding Wert, Typ and Kennung. It uses the same
 * lazy item, Id forwarding, SetPropValue setters and LoadProperty mapping as the other records. It
 * declares no InternalCheckValue, so value checks come from the base class alone.
 */
namespace ValreVio
{
  using System;

  using System.Data;

  using MeldaVex.DBConnection;
  using LorleVel;

  public class EEingabe : RecordId
  {
    private DiEingabe ditem = null;
    public DiEingabe Ditem => ditem ?? (ditem = CreateDataItem() as DiEingabe);

    protected override DiBase CreateDataItem()
    {
      return new DiEingabe();
    }

    protected override Nullable<int> IdGetter()
    {
      return Ditem.Id;
    }

    protected override void IdSetter(Nullable<int> value)
    {
      Ditem.Id = value;
    }

    public EEingabe() : base()
    {
      // Typ starts at 0 on the item itself, bypassing SetPropValue; Wert and Kennung stay null.
      Ditem.Typ = 0;
    }

    public string Wert
    {
      get
      {
        return Ditem.Wert;
      }
      set
      {
        Ditem.Wert = SetPropValue("Wert", Ditem.Wert, value);
      }
    }

    public Nullable<short> Typ
    {
      get
      {
        return Ditem.Typ;
      }
      set
      {
        Ditem.Typ = SetPropValue("Typ", Ditem.Typ, value);
      }
    }

    public string Kennung
    {
      get
      {
        return Ditem.Kennung;
      }
      set
      {
        Ditem.Kennung = SetPropValue("Kennung", Ditem.Kennung, value);
      }
    }

    /// <summary>
    /// Fills Wert, Typ or Kennung from column index and returns true; other names go to
    /// base.LoadProperty.
    /// </summary>
    public override bool LoadProperty(IDataReader reader, string propName, int index)
    {
      switch (CheckPrefix(propName))
      {
        case "WERT":
          Ditem.Wert = reader.ReadStringValue(index);
          return true;
        case "TYP":
          Ditem.Typ = reader.ReadShortValue(index);
          return true;
        case "KENNUNG":
          Ditem.Kennung = reader.ReadStringValue(index);
          return true;
        default:
          return base.LoadProperty(reader, propName, index);
      }
    }
  }
}//namespace
