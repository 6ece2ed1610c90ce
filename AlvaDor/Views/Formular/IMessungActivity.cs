using QuaneNo.Records.Anlage.MessungHandler;

namespace AlvaDor.Views.Formular
{
    /// <summary>
    /// Activity, die die Messdaten eines Messgeräts entgegennimmt: die Helfer der Messgeräte (MessgeraeteAppHelper)
    /// schreiben über sie in die Messung des Datenmoduls und melden, wann die Daten da sind
    /// </summary>
    public interface IMessungActivity
    {
        /// <summary>
        /// Datenmodul mit der Messung und den Messgeräten
        /// </summary>
        IDataModulMessungen Dmm { get; }

        /// <summary>
        /// Die Maske nimmt Eingaben an (false, solange auf das Messgerät gewartet wird)
        /// </summary>
        bool ViewReady { get; set; }

        /// <summary>
        /// Es wird auf die Daten eines Messgeräts gewartet
        /// </summary>
        bool AwaitsResult { get; set; }

        /// <summary>
        /// Holt die Daten des Messgeräts ab, auf die gewartet wird
        /// </summary>
        void ReceiveResult();

        /// <summary>
        /// Die Messung wurde vom Messgerät geändert: neu anzeigen
        /// </summary>
        void RefreshMessung();
    }
}
