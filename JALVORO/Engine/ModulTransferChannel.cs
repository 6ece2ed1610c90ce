/*
 * Shared base for the transfer channels, holding the enabled flag, a ChannelStatus, the list of
 * observers and the transfer events. Configuration and Cancel change the state and then notify
 * every registered observer with the channel itself. Derived channels supply the size limit and
 * the blocked extensions that IsBlocked checks before sending. They report a finished transfer
 * through InvokeTransferCompleted, which raises the events and then notifies the observers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LorleVel;

namespace JALVORO.Engine
{
    /// <summary>
    /// Basis der Übertragungskanäle des Datenabgleichs: Freigabe, Zustand, Beobachter, Ereignisse der Übertragung
    /// und die Dateien, die der Kanal nicht senden darf (zu groß oder gesperrte Endung).
    /// </summary>
    public abstract class ModulTransferChannel : CtrlBaseModul, IPublisher
    {
        /// <summary>
        /// RegisterObserver keeps this list free of duplicates.
        /// </summary>
        private readonly List<IObserver> observers = new List<IObserver>();
        private StatusEventHandler sh;

        protected ModulTransferChannel(ControllerBase cont, string applicationName, string deviceName)
            : base(cont)
        {
            ApplicationName = applicationName;
            DeviceName = deviceName;
            ChannelStatus = new ChannelStatus();
        }

        public event TransferCompletedEventHandler TransferCompleted;

        public event FileTransferCompletedEventHandler FileTransferCompleted;

        #region Eigenschaften

        public string ApplicationName { get; }

        public string DeviceName { get; }

        protected bool Enabled { get; private set; }

        protected ChannelStatus ChannelStatus { get; }

        /// <summary>
        /// Looked up lazily and cached once it is found; a null result is looked up again on the
        /// next access.
        /// </summary>
        protected StatusEventHandler Sh => sh ??= Ctrl.DataProvider?.GetDataModul("StatusEventHandler") as StatusEventHandler;

        #endregion

        #region Konfiguration und Zustand

        /// <summary>
        /// Stores the flag, notifies observers and returns the new state.
        /// </summary>
        public bool Configuration(bool enabled)
        {
            Enabled = enabled;
            NotifyObservers();
            return Enabled;
        }

        public bool IsEnabled()
        {
            return Enabled;
        }

        public ChannelStatus GetChannelStatus()
        {
            return ChannelStatus;
        }

        /// <summary>
        /// Marks the connection as lost and notifies observers; derived channels can extend this.
        /// </summary>
        public virtual void Cancel()
        {
            ChannelStatus.ConnectionOk = false;
            NotifyObservers();
        }

        public abstract string Name();

        #endregion

        #region Beobachter

        public void RegisterObserver(IObserver observer)
        {
            if (!observers.Contains(observer))
                observers.Add(observer);
        }

        public void RemoveObserver(IObserver observer)
        {
            observers.Remove(observer);
        }

        public object GetState()
        {
            return ChannelStatus;
        }

        protected void NotifyObservers()
        {
            // Iterates over a copy so that observers can register or remove themselves during
            // notification.
            foreach (var observer in observers.ToArray())
                observer.NotifyStateChange(this);
        }

        #endregion

        #region Übertragung

        protected abstract long GetFileSizeLimit();

        // gesperrte Endungen hintereinander, z.B. ".cab.sdf"
        protected abstract string GetBlockedExtensions();

        protected bool IsBlocked(FileInfo fileInfo)
        {
            // The size limit is checked first, so an oversized file is blocked whatever its
            // extension.
            if (fileInfo.Length > GetFileSizeLimit())
                return true;
            var extension = fileInfo.Extension.ToLowerInvariant();
            // Both sides are lowercased, so ".SDF" matches a list of ".cab.sdf". A file without an
            // extension is never blocked by this check.
            return extension.Length > 0 && GetBlockedExtensions().ToLowerInvariant().Contains(extension);
        }

        /// <summary>
        /// Meldet das Ende einer Übertragung und jede übertragene Datei
        /// </summary>
        protected void InvokeTransferCompleted(TransferCompletedEventArgs e)
        {
            // Raises the overall event first, then one event per file with status Okay and its
            // size as text (2048 becomes "2048 Bytes"), and notifies observers last.
            TransferCompleted?.Invoke(this, e);
            foreach (var file in e.Files)
                FileTransferCompleted?.Invoke(this, new FileTransferCompletedEventArgs(e.TransferMode, SucessModes.Okay, file.Filename, file.Size + " Bytes"));
            NotifyObservers();
        }

        #endregion
    }
}
