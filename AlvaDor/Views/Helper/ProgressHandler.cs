using System.Threading;
using Android.App;
using PDF.Parser.Interfaces;

namespace AlvaDor.Views.Helper
{
    /// <summary>
    /// Zeigt den Fortschritt einer Arbeit des FrmLauncher im Wartedialog an; nach dem Abbruch durch den Benutzer
    /// meldet CheckProgress -1.
    /// </summary>
    public class ProgressHandler : IProgressHandler
    {
        private readonly CancellationToken token;
        private readonly ProgressDialog dialog;
        private readonly Activity activity;
        private int schritt;

        public ProgressHandler(CancellationToken token, ProgressDialog dialog, Activity activity)
        {
            this.token = token;
            this.dialog = dialog;
            this.activity = activity;
        }

        /// <summary>
        /// zeigt die Meldung an und gibt die Zahl der bisherigen Schritte zurück, -1 nach einem Abbruch
        /// </summary>
        public int CheckProgress(string message)
        {
            // After a cancel, the message is not shown and the step count is not advanced.
            if (token.IsCancellationRequested)
                return -1;
            // Marshalled to the UI thread because callers may run off it.
            activity.RunOnUiThread(() => dialog.SetMessage(message));
            return ++schritt;
        }

        public void Finish()
        {
            activity.RunOnUiThread(() => dialog.Dismiss());
        }
    }
}
