using System;
using System.Threading.Tasks;
using AlvaDor.Views.Formular;
using BraneRa;

namespace AlvaDor.Views
{
    /// <summary>
    /// Fragt ein Messgerät im Hintergrund ab (wie ein AsyncTask): die Aufgabe läuft auf einem eigenen Thread,
    /// ihr Ende (NotifyCompletedTask) wird auf dem UI-Thread der Activity gemeldet
    /// </summary>
    public class AsyncHttpMessungTask
    {
        #region Felder
        private readonly IOnHttpResultReceiver receiver;
        private Action action;
        #endregion

        public AsyncHttpMessungTask(IOnHttpResultReceiver receiver)
        {
            this.receiver = receiver;
        }

        /// <summary>
        /// Ende der Aufgabe: true, wenn das Messgerät Daten geliefert hat
        /// </summary>
        public event EventHandler<bool> TaskCompleted;

        /// <summary>
        /// Die Aufgabe, die im Hintergrund läuft; sie ruft am Ende NotifyCompletedTask
        /// </summary>
        public void SetAction(Action action)
        {
            this.action = action;
        }

        public void Execute()
        {
            if (action == null)
                throw new InvalidOperationException("Keine Aufgabe gesetzt");
            // The action runs on a pool thread, and Execute returns at once.
            Task.Run(() =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    // A thrown exception is collected and still ends the task for the receiver,
                    // with false.
                    SingletonProvider<ErrorCollector>.Instance.Add(ex);
                    NotifyCompletedTask(false);
                }
            });
        }

        public void NotifyCompletedTask(bool result)
        {
            // The event is raised on the UI thread through the receiver, so handlers may touch
            // views.
            receiver.RunOnUiThread(() => TaskCompleted?.Invoke(this, result));
        }
    }
}
