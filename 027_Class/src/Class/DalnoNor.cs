using System;

namespace BraneRa
{
    [Serializable]
    public class DalnoNor
    {
        int cnt;

        string message;

        string stackTrace;

        public enum MessageStatus { Info, Warnung, Fehler, KritischerFehler }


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
