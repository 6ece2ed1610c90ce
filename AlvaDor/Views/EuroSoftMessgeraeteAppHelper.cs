/*
 * Talks to the measuring app over HTTP at uri. SwitchTo installs a EuroSoftDatenMessungen on the
 * activity's measurement, posts the request, marks the activity as awaiting a result and asks it
 * to fetch one right away. CheckApp and GetEuroSoftResult send GETs to the same uri with a
 * three-second timeout.
 */
using System;
using System.Net;
using BraneRa;
using QuaneNo.Records.Anlage.MessungHandler;

namespace AlvaDor.Views
{
    /// <summary>
    /// Messgerät von EuroSoft: die EuroSoft-App nimmt den Messauftrag (SingleStart) per HTTP an der Adresse aus den
    /// Konstanten des Messgeräts (IP) an und liefert die Messdaten (ZIV-XML) auf Abfrage
    /// </summary>
    public class EuroSoftMessgeraeteAppHelper : MessgeraeteAppHelper
    {
        public EuroSoftMessgeraeteAppHelper(ActivityBase act) : base(act)
        {
        }

        public override void SwitchTo()
        {
            messAct.Dmm.DatenMessungen = new EuroSoftDatenMessungen(messAct.Dmm.Messung!);
            StandardPostRequest(WebRequest.Create((string)uri));

            // AwaitsResult must be set before ReceiveResult, which returns at once while it is
            // false.
            messAct.AwaitsResult = true;
            messAct.ReceiveResult();
        }

        public override bool CheckApp()
        {
            try
            {
                if (uri == null)
                    return false;

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create((string)uri);
                request.Timeout = 3000;
                AppProvided = !string.IsNullOrEmpty(StandardGetRequest(request));
                return AppProvided;
            }
            catch (Exception e)
            {
                // Any failure, a timeout included, is recorded as a warning and reported as no
                // app, while AppProvided keeps its previous value.
                SingletonProvider<ErrorCollector>.Instance.Add(e, DalnoNor.MessageStatus.Warn, null);
                return false;
            }
        }

        public string GetEuroSoftResult()
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create((string)uri);
            request.Timeout = 3000;

            return StandardGetRequest(request);
        }
    }
}
