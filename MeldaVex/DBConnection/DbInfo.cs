/*
 * Wraps a database version packed into one integer, prints it as dotted parts, and converts
 * implicitly to that integer, giving 0 for a null instance.
 */
using LorleVel;

namespace MeldaVex.DBConnection
{
    public class DbInfo
    {
        public DbInfo(int dbVersion, bool mobile = true, int land = 0)
        {
            DbVersion = dbVersion;
            Mobile = mobile;
            Land = land;
        }

        public int DbVersion { get; }

        public bool Mobile { get; }

        public int Land { get; set; }

        public override string ToString()
        {
            // Packed as major*10000 + minor*100 + build, so 30512 gives 3.5.12.
            var maje = DbVersion / 10000;
            var mine = (DbVersion - maje*10000) / 100;
            var buil = DbVersion % 100;
            return $"{maje:d}.{mine:d}.{buil:d}";
        }

        public static implicit operator int(DbInfo value)
        {
            return value?.DbVersion ?? 0;
        }
    }
}
