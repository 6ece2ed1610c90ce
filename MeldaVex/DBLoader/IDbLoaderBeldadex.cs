/*
 * Extends the user loader with archive login parameters looked up by archive id.
 */
using LorleVel;

namespace MeldaVex.DBLoader
{
    public interface IDbLoaderBeldadex : IDbLoaderAnwender
    {
        DbParams GetArchivLogin(int archivId);
    }
}
