namespace JALVORO.Engine
{
    /// <summary>
    /// Art der Änderung in der Einerstelle von CHANGES.State (wie RecordBase.UpdateStates)
    /// </summary>
    public enum SqlState
    {
        /// <summary>
        /// These values live only in the units digit. The tens of CHANGES.State carry the stage the
        /// sync queries select on, so 22 is an Update in the 20s range.
        /// </summary>
        Insert = 1,
        Update = 2,
        Delete = 4
    }
}
