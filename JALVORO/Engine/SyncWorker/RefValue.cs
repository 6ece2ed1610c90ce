namespace JALVORO.Engine.SyncWorker
{
    /// <summary>
    /// Meldungsnummer mit Wert, die nach dem Eintragen der Änderungen an den Controller geht
    /// </summary>
    public class RefValue
    {
        public int Id { get; set; }

        /// <summary>
        /// Typed as object, so any kind of value can travel with the message number.
        /// </summary>
        public object Value { get; set; }
    }
}
