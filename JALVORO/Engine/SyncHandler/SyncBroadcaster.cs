/*
 * Handles several numbered sync tasks by writing command files below DataPath, or by writing and
 * reading DeviceInformation.xml. InternalExecute maps each known task id to one method, sets
 * WorkDone and returns true; unknown ids return false. Most commands are single text lines in .acc
 * files in the LOG folder, named with the prefix 0_ and the target device or Anwender name.
 */
namespace JALVORO.Engine.SyncHandler
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;

    using BraneRa;

    using LorleVel;

    using QuaneNo;
    using ValreVio;

    using RalbeDor;

    using MeldaVex.DBLoader;

    public class SyncBroadcaster : SyncBase
    {
        public SyncBroadcaster(ControllerBase cont)
            : base(cont)
        {
        }

        protected override bool InternalExecute(SyncTaskExecuter taskExecuter, SyncTask syncTask)
        {
            switch (syncTask.TaskId)
            {
                case 8:
                    // On a non-server the task counts as handled but WorkDone is left as it is.
                    if (!this.DevInfo.IsServer)
                        return true;
                    this.RequestSettings();
                    this.SyncState.WorkDone = true;
                    return true;
                case 52:
                    this.RequestPendingChanges();
                    this.SyncState.WorkDone = true;
                    return true;
                case 58:
                    this.SendDeviceCommand(syncTask.TaskParams as string[]);
                    this.SyncState.WorkDone = true;
                    return true;
                case 59:
                    this.ChangeDeviceName(syncTask.TaskParams as string[]);
                    this.SyncState.WorkDone = true;
                    return true;
                case 2:
                    this.WriteDeviceInfo();
                    this.SyncState.WorkDone = true;
                    return true;
                case 3:
                    this.CheckDeviceInformation();
                    this.SyncState.WorkDone = true;
                    return true;
                case 62:
                    this.RequestBefund(syncTask.TaskParams);
                    this.SyncState.WorkDone = true;
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The text is RequestBefund:, the device name, a semicolon and the id, which adds nothing
        /// when the id is null; the file name comes from DataExchange.CreateLogfileName.
        /// </summary>
        private void RequestBefund(object? befundId)
        {
            var cmd = "RequestBefund:" + this.DevInfo.Config.DeviceName + ";" +
                          (befundId != null ? befundId.ToString() : null);
            MhFunctions.SaveToFile(cmd, Path.Combine(Path.Combine(this.DevInfo.Config.DataPath, "LOG"), DataExchange.CreateLogfileName(this.DevInfo.IsServer, this.DevInfo.Config.DeviceName) + ".acc"));
        }

        /// <summary>
        /// Writes this device's information to DeviceInformation.xml directly under DataPath,
        /// deleting any old file first; errors go to ErrorCollector and the task still counts as
        /// done.
        /// </summary>
        private void WriteDeviceInfo()
        {
            try
            {
                var serializeInfo = new DeviceInformation(this.DevInfo);
                FileInfo fileInfo = new FileInfo(Path.Combine(this.DevInfo.Config.DataPath, "DeviceInformation.xml"));
                if (fileInfo.Exists)
                    fileInfo.Delete();
                XmlSerializer serializer = new XmlSerializer(serializeInfo.GetType());
                using (StreamWriter writer = new StreamWriter(fileInfo.FullName))
                {
                    serializer.Serialize(writer, serializeInfo);
                }
            }
            catch (Exception ex)
            {
                ErrorCollector.Instance.Add(ex, DalnoNor.MessageStatus.Error, null);
            }
        }

        /// <summary>
        /// Looks for CONF/&lt;name&gt;/DeviceInformation.xml for each Anwender and attaches the
        /// deserialized object; Anwender without that folder or file keep their current value. The
        /// catch lies outside the loop, so one failing file stops the remaining Anwender. DTDs are
        /// prohibited and no resolver is used.
        /// </summary>
        private void CheckDeviceInformation()
        {
            try
            {
                foreach (RecordAnwender anwender in this.DevInfo.DbLoader.Anwender)
                {
                    string path = Path.Combine(this.DevInfo.Config.DataPath, "CONF");
                    path = Path.Combine(path, anwender.Name);
                    if (!Directory.Exists(path))
                        continue;
                    var fileInfo = new FileInfo(Path.Combine(path, "DeviceInformation.xml"));
                    if (fileInfo.Exists)
                    {
                        using (var reader = new StreamReader(fileInfo.FullName))
                        using (var xmlReader = XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                        {
                            var serializer = new XmlSerializer(typeof(DeviceInformation));
                            var deviceInfo = (DeviceInformation)serializer.Deserialize(xmlReader);
                            anwender.DeviceInformation = deviceInfo;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorCollector.Instance.Add(ex, DalnoNor.MessageStatus.Error, null);
            }
        }

        /// <summary>
        /// Uses the first three parameters, the first also naming the file: the line
        /// ChangeDevicename:p0;p1;p2 goes to SDF/0_&lt;p0&gt;_&lt;yyyyMMdd&gt;.new, so calls for
        /// the same device on the same day share one path.
        /// </summary>
        private void ChangeDeviceName(string[] commandParams)
        {
            var cmd = "ChangeDevicename:" + commandParams[0] + ";" + commandParams[1] + ";" + commandParams[2];
            MhFunctions.SaveToFile(cmd, Path.Combine(Path.Combine(this.DevInfo.Config.DataPath, "SDF"), "0_" + commandParams[0] + "_" + DateTime.Today.ToString("yyyyMMdd") + ".new"));
        }

        /// <summary>
        /// Parameters are command, argument and target device; fewer than three means nothing is
        /// written. For example {X, Y, D} writes X:Y to LOG/0_D_&lt;yyyyMMdd&gt;.acc, and service
        /// message 1047 follows only when the status handler exists.
        /// </summary>
        private void SendDeviceCommand(string[] commandParams)
        {
            if (commandParams.Length < 3)
                return;
            var cmd = commandParams[0] + ":" + commandParams[1];

            MhFunctions.SaveToFile(cmd, Path.Combine(Path.Combine(this.DevInfo.Config.DataPath, "LOG"), "0_" + commandParams[2] + "_" + DateTime.Today.ToString("yyyyMMdd") + ".acc"));
            if (this.Sh == null)
                return;
            this.Sh.SendServiceMsg(
                this, new StatusChangedEventArgs
                          {
                              MessId = 1047,
                              Message = "Gerätekommando " + commandParams[0] + " an " + commandParams[2] + " gesendet"
                          });
        }

        /// <summary>
        /// Each mobile Anwender gets a fixed file 0_&lt;name&gt;_GetSettings.acc in ASCII, opened
        /// without append so any earlier request file is replaced.
        /// </summary>
        private void RequestSettings()
        {
            var mobileAnwender = this.DevInfo.DbLoader.Anwender.Where(p => p.IsMobile);

            foreach (RecordAnwender anwender in mobileAnwender)
            {
                var filename = "0_" + anwender.Name + "_GetSettings.acc";
                using (var sw = new StreamWriter(Path.Combine(Path.Combine(this.DevInfo.Config.DataPath, "LOG"), filename), false, Encoding.ASCII))
                    sw.WriteLine("RequestSettings:*.*");
            }
        }

        /// <summary>
        /// Each mobile Anwender gets a file named with a timestamp to the second containing
        /// Resend:0, followed by service message 1050 naming that Anwender.
        /// </summary>
        private void RequestPendingChanges()
        {
            IEnumerable<RecordAnwender> mobileAnwender = this.DevInfo.DbLoader.Anwender.Where(p => p.IsMobile);
            foreach (RecordAnwender anwender in mobileAnwender)
            {
                string filename = "0_" + anwender.Name + "_" + DateTime.Now.ToString("yyyyMMddHHmmss");

                using (StreamWriter sw = new StreamWriter(Path.Combine(Path.Combine(this.DevInfo.Config.DataPath, "LOG"), filename + ".acc")))
                {
                    sw.WriteLine("Resend:0");
                }
                this.Sh.SendServiceMsg(this, new StatusChangedEventArgs(1050, "Noch nicht übertragene Daten angefordert für " + anwender.Name, null));
            }
        }
    }
}
