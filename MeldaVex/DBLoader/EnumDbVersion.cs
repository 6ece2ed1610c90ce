namespace MeldaVex.DBLoader
{
    // Datenbankversionen, ab denen es Felder gibt (DbInfo: Major * 10000 + Minor * 100 + Build)
    public static class EnumDbVersion
    {
        // drei Unterschriften
        public const int Version_2_01_02 = 20102;
    }
}
