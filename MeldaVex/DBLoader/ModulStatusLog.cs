/*
 * Turns status messages into StatusEntry objects and keeps, per client, the last reported time of
 * each service. AddLogMessage parses a message and fills in defaults from the configuration read
 * in the constructor. It keeps the entry in Entries when its MessId is below 2000 and updates
 * Groups through CreateGroup; RefreshGroups replays Entries into Groups. Entries carry a
 * runtime-only Stored flag that GetUnstoredList reads and ConfirmStorage sets. CreateStatusFile
 * writes all entries and then empties the list, leaving Groups intact.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LorleVel;
using MeldaVex.DBConnection;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace MeldaVex.DBLoader
{
    public class ModulStatusLog : CtrlBaseModul
    {
        /// <summary>
        /// Fallback app and client names from the configuration; they are null when the controller
        /// has no adapter or configuration.
        /// </summary>
        private readonly string appName;
        private readonly string clientName;
        public ModulStatusLog(ControllerBase cont): base(cont)
        {
            Entries = new List<StatusEntry>();
            Groups = new List<StatusGroup>();
            appName = cont.PlattformAdapter?.Configuration?.ApplicationName;
            clientName = cont.PlattformAdapter?.Configuration?.DeviceName;
        }

        public List<StatusGroup> Groups { get; }
        public List<StatusEntry> Entries { get; }

        /// <summary>
        /// Returns null for service-start messages and otherwise the new entry, even when its
        /// MessId keeps it out of Entries.
        /// </summary>
        public StatusEntry AddLogMessage(StatusChangedEventArgs clientMess)
        {
            if (clientMess.MessageTyp == StatusMessageTyp.ServiceStart)
                return null;
            var entry = new StatusEntry();
            // A message containing '*' is split into Objekt, Name, Adresse and Bearbeitung in that
            // order: "X*Y" sets Objekt X and Name Y and leaves the rest null, and parts after the
            // fourth are dropped.
            if (!string.IsNullOrEmpty(clientMess.Message) && clientMess.Message.Contains("*"))
            {
                var parts = clientMess.Message.Split('*');
                if (parts.Length >= 1)
                    entry.Objekt = parts[0];
                if (parts.Length >= 2)
                    entry.Name = parts[1];
                if (parts.Length >= 3)
                    entry.Adresse = parts[2];
                if (parts.Length >= 4)
                    entry.Bearbeitung = parts[3];
            }
            else
                entry.Bearbeitung = clientMess.Message;

            entry.ClientName = clientMess.ClientName;
            if (string.IsNullOrEmpty(entry.ClientName))
                entry.ClientName = clientName;
            entry.AppName = clientMess.AppName;
            // ServiceName mirrors AppName and is empty exactly when AppName is null or empty, so
            // this falls back to the configured app name.
            if (string.IsNullOrEmpty(entry.ServiceName))
                entry.AppName = appName;
            entry.Uhrzeit = clientMess.Uhrzeit ?? DateTime.Now;
            entry.MessId = clientMess.MessId;

            // Only MessId values below 2000 are kept in Entries; higher ids still update the
            // client's group.
            if (entry.MessId < 2000)
                Entries.Add(entry);

            // Groups are keyed by client name, so an entry without any client name is not grouped.
            if (!string.IsNullOrEmpty(entry.ClientName))
                CreateGroup(entry);
            return entry;
        }

        /// <summary>
        /// Replays Entries in list order into the existing groups, so each LastSync ends as the
        /// time of the last matching entry in the list.
        /// </summary>
        public void RefreshGroups()
        {
            foreach (var entry in Entries)
                CreateGroup(entry);
        }

        /// <summary>
        /// Matches on ServiceName, so the remote-service app is found under "Service" rather than
        /// its app name.
        /// </summary>
        public IList GetClientList(string clientname, string applicationName)
        {
            var query = Entries.Where((record) => record.ClientName.Equals(clientname) && applicationName.Equals(record.ServiceName));
            return query.ToList();
        }

        /// <summary>
        /// Entries not yet marked by ConfirmStorage, excluding those whose ServiceName is
        /// "Service".
        /// </summary>
        public IList GetUnstoredList()
        {
            var query = Entries.Where((record) => !record.Stored && !record.ServiceName.Equals("Service"));
            return query.ToList();
        }

        /// <summary>
        /// Entries is cleared only after the write, so every entry reaches the file; Groups are
        /// kept.
        /// </summary>
        public void CreateStatusFile(IConfiguration config)
        {
            DataExchange.WriteStatusEntries(new StatusMessage { ApplicationName = config.ApplicationName, ClientName = config.DeviceName, DataPath = config.DataPath, Id = 0, IsServer = false, Message = "" }, Entries);
            Entries.Clear();
        }

        /// <summary>
        /// After this call, GetUnstoredList returns only entries added later.
        /// </summary>
        public void ConfirmStorage()
        {
            var query = Entries.Where((record) => !record.Stored);
            foreach (var entry in query)
                entry.Stored = true;
        }

        /// <summary>
        /// Finds or adds the client's group, then sets its service's LastSync to the entry's
        /// Uhrzeit; the value is overwritten rather than compared, so an older entry processed
        /// later moves LastSync back.
        /// </summary>
        private void CreateGroup(StatusEntry entry)
        {
            var group = Groups.FirstOrDefault((p) => entry.ClientName.Equals(p.ClientName));
            if (group == null)
            {
                group = new StatusGroup { ClientName = entry.ClientName };
                Groups.Add(group);
            }

            if (group.GroupEntries == null)
            {
                group.GroupEntries = new List<GroupEntry> { new GroupEntry { ServiceName = entry.ServiceName, LastSync = entry.Uhrzeit } };
                return;
            }

            var groupEntry = group.GroupEntries.FirstOrDefault((p) => p.ServiceName.Equals(entry.ServiceName));
            if (groupEntry == null)
                group.GroupEntries.Add(new GroupEntry { ServiceName = entry.ServiceName, LastSync = entry.Uhrzeit });
            else
                groupEntry.LastSync = entry.Uhrzeit;
        }
    }

    public class StatusEntryEventArgs : EventArgs
    {
        public StatusEntryEventArgs(string message, StatusEntry entry)
        {
            Message = message;
            Entry = entry;
        }

        public string Message { get; }

        public StatusEntry Entry { get; }
    }

    /// <summary>
    /// Stored is kept out of binary serialization (NonSerialized) and XML serialization
    /// (XmlIgnore), so it is false again after deserialization.
    /// </summary>
    [Serializable]
    public class StatusEntry
    {
        [NonSerialized] private bool stored;
        public string ClientName { get; set; }

        public string AppName { get; set; }

        /// <summary>
        /// Any other AppName, including null, passes through unchanged; only the remote-service
        /// name is reported as "Service".
        /// </summary>
        public string ServiceName => !"BeldadexRemoteService".Equals(AppName) ? AppName : "Service";

        public int MessId { get; set; }

        public string Objekt { get; set; }

        public string Name { get; set; }

        public string Adresse { get; set; }

        public string Bearbeitung { get; set; }

        public DateTime Uhrzeit { get; set; }

        [XmlIgnore]
        public bool Stored { get => stored; set => stored = value; }
        /// <summary>
        /// With an Objekt the text shows the time, Objekt in parentheses, then Name, Adresse and
        /// Bearbeitung; otherwise it shows only the time and Bearbeitung.
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(Objekt))
                return Uhrzeit.ToString("dd.MM HH:mm: (") + Objekt + ") " + Name + ", " + Adresse + ": " + Bearbeitung;


            return Uhrzeit.ToString("dd.MM HH:mm") + ": " + Bearbeitung;
        }
    }

    public class StatusMessage
    {
        public string DataPath { get; set; }

        public string ClientName { get; set; }

        public string ApplicationName { get; set; }

        public bool IsServer { get; set; }

        public string Message { get; set; }

        public int Id { get; set; }
    }

    /// <summary>
    /// GroupEntries stays null until CreateGroup first adds a service to the group.
    /// </summary>
    public class StatusGroup
    {
        public string ClientName { get; set; }
        public List<GroupEntry> GroupEntries { get; set; }
    }

    public class GroupEntry
    {
        public string ServiceName { get; set; }
        public DateTime LastSync { get; set; }
    }
}
