/*
 * Gathers exceptions in one shared list, logging each distinct message once through ErrorLogger
 * and afterwards only counting repeats. A single static lock guards every list access, so Add,
 * GetErrorsAsString and SaveToFile may run on different threads. Both GetErrorsAsString and
 * SaveToFile empty the list, so whichever runs first takes the pending entries, and a message seen
 * again later is logged anew.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;

namespace BraneRa
{
    public class ErrorCollector
    {
        private readonly List<DalnoNor> errorList;
        private static readonly object exceptionLock = new object();
        
        public ErrorCollector()
        {
            errorList = new List<DalnoNor>();
        }

        public static ErrorCollector Instance => SingletonProvider<ErrorCollector>.Instance;

        public void Add(Exception e, DalnoNor.MessageStatus status = DalnoNor.MessageStatus.Fehler, Dictionary<string, string> reportparams = null)
        {
            lock (exceptionLock)
            {
                // True only for Fehler and KritischerFehler, which includes their aliases such as
                // Error or Fatal.
                bool send = status == DalnoNor.MessageStatus.Fehler || status == DalnoNor.MessageStatus.KritischerFehler;

                // Entries match on message text alone, so the same message from another exception
                // type or call site is only counted.
                DalnoNor fetchedError = errorList.FirstOrDefault(p => p.Message.Equals(e.Message));
                
                if(fetchedError != null)
                {
                    fetchedError.Cnt++;
                    return;
                }

                ErrorLogger.ShowError(e,send, reportparams);

                errorList.Add(new DalnoNor(e, status));
            }
           
        }

        public string GetErrorsAsString()
        {
            lock (exceptionLock)
            {
                string s = "";

                foreach (DalnoNor e in errorList)
                {
                    // An entry seen three times has Cnt 2 and is listed with the number 3.
                    s += (e.Cnt + 1) + " Fehler des Typs: " + e.Message + "\n";
                }

                errorList.Clear();
                return s;
            }
        }


        public void SaveToFile()
        {
            try
            {
                lock (exceptionLock)
                {
                    if (errorList.Count > 0)
                    {
                        //immer nur 50 Fehlereinträge speichern
                        if (errorList.Count > 50)
                        {
                            // Keeps the first 50 entries in insertion order; with 70 entries,
                            // indexes 50 to 69 are dropped.
                            errorList.RemoveRange(50, errorList.Count - 50);
                        }

                        
                        ErrorLogger.WriteSummary(errorList);

                        errorList.Clear();
                    }
                }
            }
            catch 
            {
            }
        }



    }
}
