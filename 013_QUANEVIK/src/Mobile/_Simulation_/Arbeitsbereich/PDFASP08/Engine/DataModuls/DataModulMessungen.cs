
namespace PDF.Engine.DataModuls
{
  using System.Collections.Generic;
  using System.Linq;
  using LorleVel;
  using MeldaVex.DBConnection;
  using MeldaVex.DBLoader;
  using QuaneNo.Records.Anlage.EntityEnhanced;
  using QuaneNo.Records.Anlage.MessungHandler;
  using QuaneNo.Records.Anlage.TableEnhanced;

  /// <summary>
  /// Datenmodul der Messung eines Formulars: die Messung, der Handler, der die Daten des Messgeräts einliest,
  /// und die Messgeräte des Geräts
  /// </summary>
  public class DataModulMessungen : DataModulBase, IDataModulMessungen
  {
    private RecordList<RecordMessgeraet> messgeraete;

    public DataModulMessungen(DbController cont)
      : base(cont)
    {
    }

    public RecordMessung Messung { get; set; }

    public DatenMessungen DatenMessungen { get; set; }

    private RecordList<RecordMessgeraet> Messgeraete
    {
      get
      {
        if (this.messgeraete == null)
        {
          this.messgeraete = new RecordList<RecordMessgeraet>(this.DbConn, TableFactoryAnlage.GetTableMessgeraete(((IDbLoader)this.DevInfo.DbLoader).DbVersion));
          this.messgeraete.Load();
        }

        return this.messgeraete;
      }
    }

    /// <summary>
    /// Liefert die Messgeräte mit der übergebenen Id
    /// </summary>
    public List<RecordMessgeraet> GetMessgeraetNachId(int id)
    {
      return this.Messgeraete.Where(p => p.Id == id).ToList();
    }

    /// <summary>
    /// Liefert die passenden Schnittstellen für das gewählte Messgerät; dieses Datenmodul wird das der Messung
    /// </summary>
    public List<int> GetMessgeraetSchnittstelle(int? chosen)
    {
      this.Controller.DataProvider.UsedDataModul = this;

      var messgeraet = this.Messgeraete.FirstOrDefault(p => p.Id == chosen && !string.IsNullOrEmpty(p.Name));
      return messgeraet == null ? null : DatenMessungen.GetSuitableMessDevice(messgeraet.FullName);
    }

    public string GetDeviceConstants(int? messgeraetId)
    {
      return this.Messgeraete.FirstOrDefault(p => p.Id == messgeraetId && !string.IsNullOrEmpty(p.Name))?.Konstanten;
    }
  }
}
