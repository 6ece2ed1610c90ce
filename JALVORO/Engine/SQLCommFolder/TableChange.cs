namespace JALVORO.Engine.SQLCommFolder
{
    /// <summary>
    /// Tabellen, deren empfangene Änderungen die Anwendung zusätzlich gemeldet bekommt: Systemtabellen, die die
    /// Datenmodule neu laden (Meldung 3002 mit der Tabellen-Id), Termine des heutigen Tages und neue Notizen des Büros.
    /// </summary>
    public static class TableChange
    {
        // Systemtabellen (DataModul lädt 12, 53, 69 neu, die Leistungen 16, 22, 71)
        public const short LOCATION_ID = 53;
        public const short CONT_DAYEVENT_ID = 12;
        public const short USER_CAPTION_ID = 69;
        public const short ROOM_ID = 16;
        public const short RECORD_ATTRIBUTE_ID = 22;
        public const short RECORD_CATEGORYDATA_ID = 71;
        /// <summary>
        /// The value follows eTables.TableOrt, so it moves whenever that enum changes, unlike the
        /// fixed numbers above.
        /// </summary>
        public const short LIST_POSITION_ID = (short)eTables.TableOrt;

        // Termine und erledigte Termine, gemeldet nur wenn sie den heutigen Tag betreffen
        public const short RECORD_DAYEVENT_ID = (short)eTables.TableTermine;
        /// <summary>
        /// Both this value and RECORD_DAYEVENT_ID come from eTables, so they must be kept in step
        /// with that enum.
        /// </summary>
        public const short RECORD_PRESENCE_ID = (short)eTables.TableTerlist;

        // neue Notiz aus dem Büro (Meldung 1054)
        public const short RECORD_BUERO_ID = (short)eTables.TableNotiz;
    }
}
