/*
 * Passes sync status messages on to whoever subscribed to StatusChanged. Each Send method first
 * stamps a message type (progress, error, service or application info) onto the event args, then
 * raises the event.
 */
using LorleVel;
using MeldaVex.DBLoader;

namespace JALVORO.Engine
{
    /// <summary>
    /// Verteilt die Statusmeldungen der Synchronisation (Fortschritt, Fehler, Dienst- und Anwendungsinfos)
    /// an die angemeldeten Empfänger, z.B. die Statusanzeige des Dienstes.
    /// </summary>
    public class StatusEventHandler : CtrlBaseModul
    {
        public StatusEventHandler(DbController cont)
            : base(cont)
        {
        }

        public event StatusChangedEventHandler StatusChanged;

        public void InvokeStatusChanged(object sender, StatusChangedEventArgs e)
        {
            // The null-conditional call does nothing when no handler is registered.
            StatusChanged?.Invoke(sender, e);
        }

        public void SendProgressMsg(object sender, StatusChangedEventArgs e)
        {
            Send(sender, e, StatusMessageTyp.Progresss);
        }

        public void SendErrorMsg(object sender, StatusChangedEventArgs e)
        {
            Send(sender, e, StatusMessageTyp.Error);
        }

        public void SendServiceMsg(object sender, StatusChangedEventArgs e)
        {
            Send(sender, e, StatusMessageTyp.Service);
        }

        public void SendApplicationInfoMsg(object sender, StatusChangedEventArgs e)
        {
            Send(sender, e, StatusMessageTyp.ApplicationInfo);
        }

        private void Send(object sender, StatusChangedEventArgs e, StatusMessageTyp messageTyp)
        {
            // The type is written into the caller's args object itself. Reusing one args instance
            // for a later message overwrites the earlier type.
            e.MessageTyp = messageTyp;
            InvokeStatusChanged(sender, e);
        }
    }
}
