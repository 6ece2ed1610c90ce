/*
 * Distinct short codes from 0 to 7, one per stage of a defect, so a stored status can be compared
 * directly against these constants.
 */
namespace AlvaDor.Views
{
    /// <summary>
    /// Stufen eines Mangels (RecordMangel.Status, 0 bis 7, SwitchStatus schaltet weiter)
    /// </summary>
    public static class TMangelStatus
    {
        public const short Mangel = 0;
        public const short Erfuellt = 1;
        public const short AW_Erforderlich = 2;
        public const short AW_Beantragt = 3;
        public const short AW_Erledigt = 4;
        public const short LebensgefahrGT = 5;
        public const short LebensgefahrAW_Erledigt = 6;
        public const short Info = 7;
    }
}
