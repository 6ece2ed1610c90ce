/*
 * Adds change logging and option loading on top of the base database loader. After each post,
 * DoAfterPost inserts a CHANGES row that holds the record's table id, transaction id, key and an
 * XML copy of the record. If that insert collides on CHANGES.ID, ReloadNextId moves the id counter
 * past the highest ids in use and the insert is retried. LoadDbSettings turns OPTIONS rows into
 * user properties. Before each commit, StoreId refreshes the stored max id for the current
 * Idrange.
 */
using System;
using System.Collections.Generic;
using LorleVel;
using ValreVio;
using RalbeDor;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;

namespace JALVORO.Config.PC
{
    internal class DbLoaderAndroid : DbLoader, IDbLoaderAnwender
    {
        #region Felder

        private readonly TablesSettings tableSettings;

        #endregion Felder

        #region Konstruktoren und Initialisierung

        public DbLoaderAndroid()
        {
            tableSettings = new TablesSettings();
        }

        #endregion Konstruktoren und Initialisierung

        #region Methoden und Funktionen

        public override void LoadDbConfiguration(IDbConnectionModul dbConn, IDbConfiguration config)
        {
            // Base loading runs first, so ChangeVersion receives the DbVersion value as it stands
            // after that load.
            base.LoadDbConfiguration(dbConn, config);

            tableSettings.ChangeVersion(DbVersion);
        }

        /// <summary>
        /// Returns true both when logging is skipped and when the CHANGES row is stored. False
        /// means the row couldn't be written.
        /// </summary>
        public override bool DoAfterPost(TableDescription tableDescription, IRecBase record, IDataTransaction trans)
        {
            // Keine Tabellen-ID => Abbruch
            if (tableDescription.TableId == 0) return true;

            // Die Tabelle soll nicht aufgezeichnet werden => Abbruch
            if (tableDescription.SuppressChangeLog) return true;

            // Dieser Aufruf kommt aus GlobalDb=!2-Abfolge (GlobalDb Post und die DbLog Post wurden in einem Aufruf gepostet)
            if (trans.WriteCommandQueue) return true;

            // The log row is itself an insert. State keeps the posted record's own update state as
            // a short, and Referenzid links the row to the record's key.
            RecordChange dsChange = new RecordChange
            {
                Id = GetNextId(trans),
                Table = tableSettings.GetTableDescription("CHANGES"),
                UpdateState = RecordBase.UpdateStates.Insert,
                State = (short)record.UpdateState,
                Tabid = tableDescription.TableId,
                Transid = trans.TransId,
                Referenzid = record.GetKeyId(),
            };

            var imp = new XmlDataRecord((short?)(DateTime.Today.Year));
            dsChange.Data = imp.ToXmlFromRecord(record, tableDescription);

            try
            {
                // PostUpdates can fail by returning false, with the exception in
                // ErrorHandler.LastException, or by throwing. Both paths look for CHANGES.ID in
                // the message and retry with a freshly reloaded id.
                if (!trans.PostUpdates(dsChange.Table, dsChange))
                {
                    if (trans.ErrorHandler.LastException != null && trans.ErrorHandler.LastException.Message.Contains("CHANGES.ID"))
                    {
                        // Doppelte ID => Neue anfordern
                        ReloadNextId(trans);
                        dsChange.Id = GetNextId(trans);
                        // If this retry throws, the catch below sees the exception and may reload
                        // and retry once more, so at most two retries happen.
                        return trans.PostUpdates(dsChange.Table, dsChange);
                    }
                    else
                        return false;
                }
            }
            catch (Exception x)
            {
                if (x.Message.Contains("CHANGES.ID"))
                {
                    // Doppelte ID => Neue anfordern
                    ReloadNextId(trans);
                    dsChange.Id = GetNextId(trans);
                    // This retry sits outside any try, so an exception from it reaches the caller.
                    return trans.PostUpdates(dsChange.Table, dsChange);
                }
                return false;
            }
            return true;
        }

        protected override void LoadDbSettings(IDataTransaction dataTrans, IDbConfiguration configuration)
        {
            base.LoadDbSettings(dataTrans, configuration);

            // OPTIONS laden
            var list = new RecordList<RecordKennung>();
            TableDescription td = tableSettings.GetTableDescription("OPTIONS");
            dataTrans.Fill(td, list);
            // Each position starts with a default that a MOBILE_KKZ_* option (chKeys) or
            // MOBILE_USE_* option (chUser) can replace. Both arrays have 12 entries, so both
            // stored strings are 12 characters long.
            char[] chKeys = { '-', 'X', 'J', 'O', 'V', 'G', '2', 'H', 'A', 'B', 'C', '!' };
            char[] chUser = { 'N', 'J', 'N', 'N', 'N', 'N', 'N', 'N', 'N', 'N', 'N', 'N' };

            // Rows are applied in list order, so the later of two rows with the same key wins.
            // Rows with a null or empty Name are skipped entirely, unknown keys included.
            foreach (RecordKennung dsOpt in list)
            {
                if (!string.IsNullOrEmpty(dsOpt.Name))
                {
                    // Only the first character of Name counts: a MOBILE_KKZ_S row with Name "QZ"
                    // sets chKeys[2] to 'Q'. MOBILE_USE_* keys only reach chUser positions 3, 4,
                    // 5, 6, 8, 9 and 10. Keys not listed are stored as user properties with Name
                    // as their value.
                    if (dsOpt.Kennung.Equals("MOBILE_KKZ_F")) chKeys[0] = dsOpt.Name.ToCharArray()[0];
                    else if (dsOpt.Kennung.Equals("MOBILE_KKZ_T")) chKeys[1] = dsOpt.Name.ToCharArray()[0];
                    else if (dsOpt.Kennung.Equals("MOBILE_KKZ_S")) chKeys[2] = dsOpt.Name.ToCharArray()[0];
                    else if (dsOpt.Kennung.Equals("MOBILE_KKZ_O")) chKeys[3] = dsOpt.Name.ToCharArray()[0];
                    else if (dsOpt.Kennung.Equals("MOBILE_KKZ_V")) chKeys[4] = dsOpt.Name.ToCharArray()[0];
                    else if (dsOpt.Kennung.Equals("MOBILE_KKZ_G")) chKeys[5] = dsOpt.Name.ToCharArray()[0];
                    else if (dsOpt.Kennung.Equals("MOBILE_KKZ_2")) chKeys[6] = dsOpt.Name.ToCharArray()[0];
                    else if (dsOpt.Kennung.Equals("MOBILE_KKZ_H")) chKeys[7] = dsOpt.Name.ToCharArray()[0];
                    else if (dsOpt.Kennung.Equals("MOBILE_KKZ_A")) chKeys[8] = dsOpt.Name.ToCharArray()[0];
                    else if (dsOpt.Kennung.Equals("MOBILE_KKZ_B")) chKeys[9] = dsOpt.Name.ToCharArray()[0];
                    else if (dsOpt.Kennung.Equals("MOBILE_KKZ_C")) chKeys[10] = dsOpt.Name.ToCharArray()[0];
                    else if (dsOpt.Kennung.Equals("MOBILE_KKZ_X")) chKeys[11] = dsOpt.Name.ToCharArray()[0];
                    else if (dsOpt.Kennung.Equals("MOBILE_USE_O")) chUser[3] = dsOpt.Name.ToCharArray()[0];
                    else if (dsOpt.Kennung.Equals("MOBILE_USE_2")) chUser[6] = dsOpt.Name.ToCharArray()[0];
                    else if (dsOpt.Kennung.Equals("MOBILE_USE_V")) chUser[4] = dsOpt.Name.ToCharArray()[0];
                    else if (dsOpt.Kennung.Equals("MOBILE_USE_G")) chUser[5] = dsOpt.Name.ToCharArray()[0];
                    else if (dsOpt.Kennung.Equals("MOBILE_USE_A")) chUser[8] = dsOpt.Name.ToCharArray()[0];
                    else if (dsOpt.Kennung.Equals("MOBILE_USE_B")) chUser[9] = dsOpt.Name.ToCharArray()[0];
                    else if (dsOpt.Kennung.Equals("MOBILE_USE_C")) chUser[10] = dsOpt.Name.ToCharArray()[0];
                    else
                        configuration.SetUserProperty(dsOpt.Kennung, dsOpt.Name);
                }
            }

            // Kehrkennung Abdeckungen holen
            configuration.SetUserProperty("UserKehrstring", new string(chKeys));

            // Kehrkennung übergehen
            configuration.SetUserProperty("VerwendeKehrkennung", new string(chUser));

            // Mobile-Setting Ausfüherender
            configuration.SetUserProperty("Ausfuehrender", ((IAndroidConfiguration)configuration).AndroidSettings.Ausfuehrender);
        }

        /// <summary>
        /// Takes the larger of the MAXID_CHANGES and MAXID_TERMINE results for this Idrange. The
        /// table variants are chosen by DbVersion.Mobile. Example: 620 and 700 give idMax 700.
        /// </summary>
        private void ReloadNextId(IDataTransaction trans)
        {
            // MAXID muss aktualisiert werden

            // Möglicherweise wurde in der Zwischenzeit eine weitere Mobile-Installation angelegt
            // ggf. gibt es doppelte IDs.
            // => MAXID_CHANGES neu abfragen und prüfen

            TableDescription td = tableSettings.GetTableDescription(DbVersion.Mobile ? "MAXID_CHANGES_MOBILE" : "MAXID_CHANGES");
            td.GetParameterByName("@Idrange").Value = DieserAnwender.Idrange;
            int idMax  = Convert.ToInt32(trans.ExecuteScalar(td));

            // MOBILE_TERMINE
            td = tableSettings.GetTableDescription(DbVersion.Mobile ? "MAXID_TERMINE_MOBILE" : "MAXID_TERMINE");
            td.GetParameterByName("@Idrange").Value = DieserAnwender.Idrange;
            int idMaxTerm = Convert.ToInt32(trans.ExecuteScalar(td));
            if (idMaxTerm > idMax)
            {
                idMax = idMaxTerm;
            }

            // The values are written into the SQL text, not bound as parameters. The
            // AKT_G<@Changeid condition lets the row only move forward.
            SqlCommand cmd = new SqlCommand("UPDATE Anwender SET AKT_CHANGE=@Changeid, AKT_G=@Changeid WHERE IDRANGE=@Idrange AND AKT_G<@Changeid".Replace("@Idrange", DieserAnwender.Idrange.ToString()).Replace("@Changeid", idMax.ToString()));

            trans.ExecuteCommand(cmd, false);

            // NextId only grows. With NextId 500 and idMax 700 it becomes 701, while with idMax
            // 300 it stays 500.
            SetNextId(Math.Max(NextId, idMax + 1));
        }

        private void StoreId(IDataTransaction trans)
        {
            var idrange = DieserAnwender.Idrange;
            // A null Idrange is passed to RefreshMaxId as -1.
            if (idrange == null)
                idrange = -1;

            GlobalDbFunctions.RefreshMaxId(trans, idrange.GetValueOrDefault());
        }

        #endregion Methoden und Funktionen

        #region Eigenschaften

        RecordAnwender IDbLoaderAnwender.DieserAnwender => DieserAnwender;

        RecordList<RecordAnwender> IDbLoaderAnwender.Anwender => Anwender;

        #endregion Eigenschaften

        public override bool DoBeforeCommit(IDataTransaction transaction)
        {
            // StoreId uses the same transaction object before the base handling, whose result is
            // returned unchanged.
            StoreId(transaction);
            return base.DoBeforeCommit(transaction);
        }
    }
}
