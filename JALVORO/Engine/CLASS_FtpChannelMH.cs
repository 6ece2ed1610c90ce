/*
 * FTP channel for module transfers, whose service reads its settings from ftp.xml in the device's
 * ini path.
 */
using System.IO;
using LorleVel;
using MeldaVex.DBLoader;
using MeldaVex.FtpService;
using MeldaVex.GZip;

namespace JALVORO.Engine
{
    internal class ModuleFtpChannelMh : ModuleFtpChannel
    {
        private ModuleFtpChannelMh(DbController cont)
            : base(cont)
        {
        }

        /// <summary>
        /// Creation goes through NewInstance so that Initialize runs right after the base
        /// constructor, using the same controller.
        /// </summary>
        public static ModuleFtpChannelMh NewInstance(DbController cont)
        {
            var retVal = new ModuleFtpChannelMh(cont);
            retVal.Initialize(cont);
            return retVal;
        }

        protected override JalvoroFtpService CreateFtpService(IDevInfo deviceInfo)
        {
            return new JalvoroFtpService(Path.Combine(deviceInfo.Config.IniPath, "ftp.xml"), UnitLogin.GetPw(""), deviceInfo.IsServer);
        }
    }
}
