namespace MeldaVex.DBConnection
{
    /// <summary>
    /// Datensatzliste, deren Änderungen Ereignisse auslösen; so stehen die Änderungen in den Logdateien des Datenabgleichs
    /// (XML wie RecordList: ArrayOfRecordChange)
    /// </summary>
    public class EventList<T> : RecordList<T>
    {
    }
}
