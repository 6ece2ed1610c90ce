// Stands in for the office program: its side of the exchange folder on the FTP server. It writes what the office program
// sends a device (0_<device>_*.xml change logs, a new database as 0_<device>_*_DB.zip, 0_<device>_*.acc acknowledgements)
// and reads what a device sent (1_<device>_*.xml, zipped as 1_<device>_*.zip), in the formats the sync engine uses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using Ionic.Zip;

namespace OfficeSync
{
    public class Office
    {
        // the key both ends zip the exchanged files with
        private static readonly string ZipKey = Convert.ToBase64String(SHA1.HashData(Encoding.Unicode.GetBytes("721548")));

        private readonly string logDir;
        private int fileNo;

        /// <param name="exchangeDir">the office's folder on the FTP server (the one with LOG)</param>
        public Office(string exchangeDir)
        {
            logDir = Directory.CreateDirectory(Path.Combine(exchangeDir, "LOG")).FullName;
        }

        /// <summary>A change log for the device, as the office writes it after a sync (state 1x: sent)</summary>
        public string SendChanges(string device, IEnumerable<OfficeChange> changes)
        {
            var name = NewName(device) + ".xml";
            var root = new XElement("ArrayOfRecordChange", changes.Select(c => new XElement("RecordChange",
                new XElement("Id", c.Id), new XElement("Tabid", c.TabId), new XElement("Transid", c.Id),
                new XElement("State", 10 + c.State), new XElement("Referenzid", c.Referenzid),
                new XElement("Data", new XElement("RECORD",
                    new XAttribute("TABLE", c.Table), new XAttribute("TABID", c.TabId), new XAttribute("STATE", c.State),
                    new XAttribute("JAHR", c.Jahr?.ToString() ?? ""),
                    c.Fields.Select(f => new XElement("FIELD", new XAttribute("NAME", f.Key), new XAttribute("TYPE", f.Value.Type), f.Value.Value ?? "[NULL]")))
                    .ToString(SaveOptions.DisableFormatting)))));
            root.Save(Path.Combine(logDir, name));
            return name;
        }

        /// <summary>A new database for the device: the database file, zipped with the exchange key</summary>
        public string SendDatabase(string device, string databaseFile)
        {
            var name = NewName(device);
            using (var zip = new ZipFile(Encoding.UTF8) { Encryption = EncryptionAlgorithm.WinZipAes256, Password = ZipKey })
            {
                zip.AddEntry(name + ".db", File.ReadAllBytes(databaseFile));
                zip.Save(Path.Combine(logDir, name + "_DB.zip"));
            }
            return name + "_DB.zip";
        }

        /// <summary>The acknowledgement of received changes: the device removes them from its change log</summary>
        public string Acknowledge(string device, short idRange, IEnumerable<OfficeChange> changes)
        {
            var name = NewName(device) + ".acc";
            File.WriteAllLines(Path.Combine(logDir, name), changes.Select(c => "Change:" + idRange + ";" + c.Id + ";7"));
            return name;
        }

        /// <summary>Id and status of each change of the office that the device acknowledged (.acc), from the last ReceiveChanges</summary>
        public Dictionary<int, int> Acknowledged { get; } = new Dictionary<int, int>();

        /// <summary>The changes the device uploaded (zipped or not) and its acknowledgements; the files are taken from the folder</summary>
        public List<OfficeChange> ReceiveChanges(string device)
        {
            var result = new List<OfficeChange>();
            Acknowledged.Clear();
            foreach (var file in Directory.GetFiles(logDir, "1_" + device + "_*.*").OrderBy(p => p))
            {
                if (file.EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
                {
                    using (var zip = ZipFile.Read(file))
                        foreach (var entry in zip.Entries)
                            using (var stream = new MemoryStream())
                            {
                                entry.ExtractWithPassword(stream, ZipKey);
                                stream.Position = 0;
                                Read(entry.FileName, stream, result);
                            }
                }
                else
                    using (var stream = File.OpenRead(file))
                        Read(file, stream, result);
                File.Delete(file);
            }
            return result;
        }

        private void Read(string name, Stream stream, List<OfficeChange> changes)
        {
            if (name.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                changes.AddRange(ReadLog(XDocument.Load(stream)));
            else if (name.EndsWith(".acc", StringComparison.OrdinalIgnoreCase))
                foreach (var line in new StreamReader(stream).ReadToEnd().Split('\n').Select(p => p.Trim()).Where(p => p.StartsWith("Change:")))
                {
                    var parts = line.Substring(7).Split(';');
                    Acknowledged[int.Parse(parts[1])] = int.Parse(parts[2]);
                }
        }

        private static IEnumerable<OfficeChange> ReadLog(XDocument log)
        {
            foreach (var rc in log.Root.Elements("RecordChange"))
            {
                var record = XElement.Parse((string)rc.Element("Data"));
                var change = new OfficeChange
                {
                    Id = (int)rc.Element("Id"),
                    TabId = (short)rc.Element("Tabid"),
                    State = (short)((short)rc.Element("State") % 10),
                    Referenzid = (int?)rc.Element("Referenzid") ?? 0,
                    Table = (string)record.Attribute("TABLE")
                };
                foreach (var field in record.Elements("FIELD"))
                    change.Field((string)field.Attribute("NAME"), (string)field.Attribute("TYPE"), field.Value == "[NULL]" ? null : field.Value);
                yield return change;
            }
        }

        private string NewName(string device)
        {
            return "0_" + device + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + (++fileNo).ToString("00");
        }
    }
}
