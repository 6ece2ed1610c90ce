using System;

namespace AlvaDor.Views.Formular
{
    /// <summary>
    /// Activity, die die Antwort eines Messgeräts über HTTP abwartet (AsyncHttpMessungTask)
    /// </summary>
    public interface IOnHttpResultReceiver : IMessungActivity
    {
        /// <summary>
        /// Die Antwort des Messgeräts
        /// </summary>
        string HttpResult { get; set; }

        /// <summary>
        /// Die Abfrage ist beendet (auf dem UI-Thread)
        /// </summary>
        void OnReceivingHTTPResults();

        /// <summary>
        /// Lets the HTTP query pass its completion to the activity's UI thread through the
        /// interface alone.
        /// </summary>
        void RunOnUiThread(Action action);
    }
}
