/*
 * Holds one recorded exception as its message, stack trace, local capture time, severity and
 * repeat counter. The parameterless constructor lets XmlSerializer create instances when
 * ErrorLogger writes a list of these.
 */
using System;

namespace BraneRa
{
    [Serializable]
    public class DalnoNor
    {
        /// <summary>
        /// Counts repeats after the first occurrence, so 0 means seen once; ErrorCollector raises
        /// it for each later exception with the same message.
        /// </summary>
        int cnt;

        string message;

        string stackTrace;

        /// <summary>
        /// Four distinct severities; every further name is an alias with the same value as one of
        /// them, so Error equals Fehler.
        /// </summary>
        public enum MessageStatus { Info, Warnung, Fehler, KritischerFehler,
            // Namen, unter denen die Aufrufer die Stufen führen
            Information = Info, Windows = Info, Warn = Warnung, Warning = Warnung, Middle = Warnung, Important = Warnung,
            Error = Fehler, ERROR = Fehler, IS_ERROR = Fehler, Failed = Fehler, Exception = Fehler, smsError = Fehler, SERVER_ERROR = Fehler,
            Fatal = KritischerFehler, FATAL = KritischerFehler, ERROR_FATAL = KritischerFehler }


        DateTime zeit;

        public DalnoNor(Exception e, MessageStatus stat)
        {
            this.zeit = DateTime.Now;
            this.message = e.Message;
            this.stackTrace = e.StackTrace;
            this.Status = stat;
            
        }

        public DalnoNor()
        {
            
        }

        public string StackTrace { get => stackTrace; set => stackTrace = value; }
        public string Message { get => message; set => message = value; }
        public DateTime Zeit { get => zeit; set => zeit = value; }
        public int Cnt { get => cnt; set => cnt = value; }
        public MessageStatus Status { get; }
    }
}
