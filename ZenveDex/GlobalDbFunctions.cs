using System;
using System.Linq;
using LorleVel;
using MeldaVex.DBConnection;

namespace ZenveDex
{
  /// <summary>
  /// Dient der Definition globaler Funktionen,
  /// die DB übergreifend für alle DB funktionieren
  /// </summary>
  public class GlobalDbFunctions
  {
    /// <summary>
    /// -1 means no value has been read from Anwender yet.
    /// </summary>
    private int nextId = -1;
    private int lastStoredId;
    public int NextId { get { return nextId; } }

    /// <summary>
    /// Get the next ID for this PDA from the database dependent on the 
    /// IDrange property
    /// </summary>
    /// <param name="idRange">Idenifies this PDA in a unique way</param>
    /// <returns>An unique value or -1 if no value was retrieved from DB</returns>
    public int GetNextId(IDataTransaction trans, short idRange)
    {
      if (NextId == -1)
      {
        InitializeNextId(trans, idRange);
      }

      // Still -1 when trans is null or AKT_G was missing or not positive.
      if(NextId == -1)
      {
        throw new MhException("NextID wurde nicht initialisiert");
      }

      // Next Id incrementieren
      return ++nextId;
    }


    public void SetNextId(int newId)
    {
      nextId = newId;
      // Only the first call sets the stored mark; later calls leave it.
      if (lastStoredId == 0)
      {
        lastStoredId = newId;
      }
    }
    /// <summary>
    /// Gets the number of IDs already used by this device from the DB
    /// </summary>
    /// <param name="idRange"></param>
    public void RefreshMaxId(IDataTransaction trans, short idRange)
    {
      // Writes only after IDs beyond the stored mark were handed out. E.g. NextId 41 stores
      // AKT_G=42, so the mark becomes 42.
      if (NextId > lastStoredId && trans.UpdatesPending)
      {
        // Queuing is switched off so the update runs at once, then restored.
        bool trace = trans.DisableQueuing();
        if (trans.ExecuteCommand(new SqlCommand("UPDATE ANWENDER SET AKT_G=" + (NextId + 1).ToString() + " WHERE IDRange=" + idRange.ToString()), false))
        {
          lastStoredId = NextId + 1;
        }
        trans.EnableQueuing(trace);
      }
    }

    /// <summary>
    /// Reads the next ID to be used for Node generation on the Database.
    /// </summary>
    /// <param name="idrange"></param>
    private void InitializeNextId(IDataTransaction trans, short idrange)
    {
      if (trans == null) return;
      
      // DB Schreiben erzwingen während der Verbindungsart ggf. geändert wird
      bool orgQueSetting = trans.DisableQueuing();
      // A scalar that is not a boxed int yields null here.
      var value = trans.ExecuteScalar("SELECT AKT_G FROM Anwender where IDRange = @Idrange".Replace("@Idrange", idrange.ToString())) as int?;

      trans.EnableQueuing(orgQueSetting);
      
      if (value > 0)
      {
        nextId = value.Value;
      }
    }

  }
}
