/*
 * Builds the SMS announcement list for a work list and turns the selected entries into one
 * message. PrepareSmsListe must run first: it fills the records, preselects recipients and builds
 * datumAuswahl. The first three entries of datumAuswahl are fixed status filters, and the rest are
 * distinct appointment dates. SetDatumFilter picks a position in that list, GetDetailList returns
 * the records matching it, and CheckAllSms, GetSms and MakeCall act on those records and raise
 * DCID_SMSCHANGED.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AlvaDor.Engine.Tables;
using LorleVel;
using ValreVio;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using JALVORO.Engine;
using BraneRa;


namespace AlvaDor.Engine
{
    /// <summary>
    /// Result of GetSms: the semicolon-separated phone list and the message text.
    /// </summary>
    public class Sms
    {
        public Sms(string phone, string text)
        {
            Phone = phone;
            Text = text;
        }

        public string Phone { get; }

        public string Text { get; }
    }

    public class DataDetailSms : DataModulBase, IDetail<RecordSms>
    {
        /// <summary>
        /// Filter labels: positions 0 to 2 are Offen, Versendet and Kein Telefon, and later
        /// positions are date strings.
        /// </summary>
        private readonly List<string> datumAuswahl;
        private readonly RecordList<RecordSms> smsListe;
        private readonly TableCollection tableDefinition;

        /// <summary>
        /// Index into datumAuswahl; PrepareSmsListe does not reset it.
        /// </summary>
        private int filterPos;
        private int listenTyp;
        private short monat;

        public DataDetailSms(DbController cont)
            : base(cont)
        {
            tableDefinition = new TablesArbeitsliste(DevInfo.DbLoader.DbVersion);
            datumAuswahl = new List<string>();
            smsListe = new RecordList<RecordSms>();
            smsListe.GetExternalObject += SmsListeGetExternalObject;
        }

        public override string GetTableName()
        {
            return "SMS-Liste";
        }

        #region IDetail<RecordSms> Members

        public IList<RecordSms> GetDetailList()
        {
            var auswahl = filterPos < datumAuswahl.Count ? datumAuswahl[filterPos] : "";
            // Position 0 gives records not yet announced that have a phone. Position 1 gives
            // announced records, and position 2 gives records without a phone. Above 2, records
            // must be unannounced and have a phone, and either have no date or have a short date
            // string equal to the chosen label, so undated records show under every date. A
            // position past the end compares against an empty label, which leaves only the undated
            // records.
            var query = smsListe.Where(record => !record.Angekuendigt && filterPos == 0 && record.HasTelefon || record.Angekuendigt && filterPos == 1 || !record.HasTelefon && filterPos == 2 || !record.Angekuendigt && filterPos > 2 && !record.Datum.HasValue && record.HasTelefon || !record.Angekuendigt && filterPos > 2 && record.Datum.HasValue && record.HasTelefon && record.Datum.Value.ToShortDateString().Equals(auswahl));
            return query.ToList();
        }

        private void SmsListeGetExternalObject(object sender, GetObjectEventArgs e)
        {
            // Records ask for the month through this event; the value comes from the last
            // PrepareSmsListe call.
            if (e.Name.Equals("Monat"))
            {
                e.Value = monat;
            }
        }

        public void DoOnSaveChainedRecord(IRecBase foreignRec, IDataTransaction transaction)
        {
        }

        #endregion

        public IEnumerable<string> GetDatumAuswahl()
        {
            return datumAuswahl;
        }

        public void CheckAllSms(bool isChecked)
        {
            foreach (RecordSms record in GetDetailList())
            {
                // Acts only on the records visible under the current filter. Checking selects only
                // unannounced records that have a mobile number and whose template index for the
                // current list type is 1, 4 or 5. Unchecking clears every visible record.
                record.SendSms = isChecked && !record.Angekuendigt && !string.IsNullOrEmpty(record.Mobile) && (record.GetTemplateIndex(listenTyp) == 4 || record.GetTemplateIndex(listenTyp) == 1 || record.GetTemplateIndex(listenTyp) == 5);
            }
            InvokeDataChange(UnitTypeDefs.DCID_SMSCHANGED, null);
        }

        public Sms GetSms()
        {
            var sb = new StringBuilder();
            DateTime? pruefDat = null;

            // The first selected record that has a date supplies [datum]. Each mobile number is
            // followed by a semicolon, including the last, so two recipients give "a;b;".
            foreach (RecordSms record in GetDetailList().Where(p => p.SendSms))
            {
                if (!pruefDat.HasValue)
                {
                    pruefDat = record.Datum;
                }

                sb.Append(record.Mobile + ";");
                // Records count as announced as soon as they are added to the message.
                record.Angekuendigt = true;
            }
            InvokeDataChange(UnitTypeDefs.DCID_SMSCHANGED, null);

            // Only date positions give a value for [auswahl]; status positions and out-of-range
            // positions give an empty string.
            var smsDateString = filterPos <= 2 || filterPos >= datumAuswahl.Count ? "" : datumAuswahl[filterPos];

            var msg = Controller.DevInfo.Config.AndroidSettings.SmsText;
            if (!string.IsNullOrEmpty(msg))
            {
                // Dates use the weekday, day.month pattern in the current culture. [datum] stays
                // in the text when no selected record has a date, and an empty template is
                // returned unchanged.
                msg = msg.Replace("[heute]", DateTime.Today.ToString("dddd, dd.MM"));
                msg = msg.Replace("[morgen]", DateTime.Today.AddDays(1).ToString("dddd, dd.MM"));
                msg = msg.Replace("[übermorgen]", DateTime.Today.AddDays(2).ToString("dddd, dd.MM"));
                msg = msg.Replace("[auswahl]", smsDateString);
                if (pruefDat.HasValue)
                {
                    msg = msg.Replace("[datum]", pruefDat.Value.ToString("dddd, dd.MM"));
                }
            }
            return new Sms(sb.ToString(), msg);
        }

        public void SetDatumFilter(int position)
        {
            // There is no range check here; positions past the end are handled in GetDetailList.
            filterPos = position;
            InvokeDataChange(UnitTypeDefs.DCID_SMSCHANGED, null);
        }

        public void MakeCall(RecordSms item)
        {
            // A call counts as an announcement, so the record moves to the Versendet filter.
            item.Angekuendigt = true;
            Controller.HandleAction(UnitTypeDefs.AID_INVOKETELEFON, item.Telefon);
            InvokeDataChange(UnitTypeDefs.DCID_SMSCHANGED, null);
        }

        public void PrepareSmsListe(ListenParameter listParam, int listentyp)
        {
            try
            {
                // The three status labels are added again first, so they keep positions 0 to 2.
                datumAuswahl.Clear();
                datumAuswahl.Add("Offen");
                datumAuswahl.Add("Versendet");
                datumAuswahl.Add("Kein Telefon");
                monat = listParam.Monat;

                smsListe.Clear();
                listenTyp = listentyp;
                // The records are read inside a transaction on a connection opened just for this
                // fill.
                using (IDataConnection conn = DbConn.OpenDataConnection())
                {
                    using (IDataTransaction trans = conn.GetDataTransaction(false))
                    {
                        DataModulArbeitsliste.FillTerminList(DevInfo.Config.AndroidSettings, tableDefinition, trans, smsListe, listParam);
                    }
                }
                foreach (var record in smsListe)
                {
                    record.ListeAngekuendigt = listParam.Smsliste;
                    // Objects listed in Smsliste are treated as already announced.
                    if (listParam.Smsliste.Contains(record.Objekt))
                    {
                        record.Angekuendigt = true;
                    }
                    // Preselection is narrower than CheckAllSms: only template index 4 is checked
                    // here.
                    record.SendSms = !record.Angekuendigt && !string.IsNullOrEmpty(record.Mobile) && record.GetTemplateIndex(listentyp) == 4;
                    // Undated records add an empty label, so the date list can hold an empty
                    // entry.
                    string sval = record.Datum.HasValue ? record.Datum.Value.Date.ToShortDateString() : "";

                    if (!datumAuswahl.Contains(sval))
                    {
                        datumAuswahl.Add(sval);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the list may be left partly filled.
                ErrorCollector logger = SingletonProvider<ErrorCollector>.Instance;
                logger.Add(ex, DalnoNor.MessageStatus.Important);
            }
        }

        #region IDetail<RecordSms> Members


        event DataChangeEventHandler IDetail<RecordSms>.OnDataChange
        {
            add { OnDataChange += value; }
            remove { OnDataChange -= value; }
        }

        #endregion
    }
}
