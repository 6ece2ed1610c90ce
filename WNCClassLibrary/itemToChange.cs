namespace WNCClassLibrary
{
    /// <summary>
    /// Änderungsmeldungen des Synchronisationsdienstes an den Controller
    /// </summary>
    public static class itemToChange
    {
        // Zustand des Dienstes ("Sync gestartet", "Sync ruhend"), wie die Fortschrittsmeldung 2001 "Sync ruhend"
        public const int serviceState = 2001;
    }
}
