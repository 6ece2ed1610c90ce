namespace AlvaDor.Views
{
    /// <summary>
    /// Helfer eines Wöhler-Messgeräts: die Messdaten kommen über die lokale HTTP-Schnittstelle der Wöhler-App
    /// </summary>
    public interface IWoehlerMessgeraeteHelper
    {
        /// <summary>
        /// Fragt die Messdaten im Hintergrund ab und meldet sie der Activity (IOnHttpResultReceiver)
        /// </summary>
        void GetWoehlerResult();
    }
}
