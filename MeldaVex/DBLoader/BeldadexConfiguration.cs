/*
 * Declares a configuration contract that combines two LorleVel interfaces and adds licence checks
 * and connection settings.
 */
namespace MeldaVex.DBLoader
{
    public interface IBeldadexConfiguration : LorleVel.IDbConfiguration,LorleVel.IConfiguration
    {
        string GetLicence(string moduleName);
        /// <summary>
        /// The count argument defaults to 1.
        /// </summary>
        bool IsLicenced(string moduleName, bool includedInAllIn, int cnt = 1);
        int JalvoroPort { get; }
        string ConfigurationName { get; }
        LorleVel.DbParams BlobParams { get; }
        bool UseRemoteLap { get; }
        bool IsPcClient { get; }
    }
}
