using System;
using System.Xml;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using JALVORO.Engine.SyncWorker;

namespace JALVORO.Engine.SQLCommFolder
{
    /// <summary>
    /// Erzeugt zu einer empfangenen Änderung den Befehl, der sie einträgt, oder null, wenn die Änderung hier nicht
    /// anwendbar ist (unbekannte Tabelle, kein XmlDataRecord).
    /// </summary>
    internal static class FactorySqlCommander
    {
        /// <param name="mobileoptions">Arten der Änderungen, die das Gerät einträgt (Bits wie SqlState: 1 Insert, 2 Update, 4 Delete)</param>
        public static SQLCommanderBase CreateSqlCommander(RecordChange record, IDevInfo devInfo, short mobileoptions, DbSchema dbSchema)
        {
            XmlDataRecord data;
            try
            {
                // Data that is not valid XML yields null, the same as an unknown table.
                data = XmlDataRecord.FromXmlString(record.Data);
            }
            catch (XmlException)
            {
                return null;
            }

            var isMobile = !devInfo.Config.IsPc;
            // Only the ones digit of State is the operation. For example, 12 becomes 2 (Update).
            var state = record.State % 10;
            // On a device, an operation whose bit is missing from mobileoptions is passed over.
            // For example, options 5 (Insert and Delete) skip an Update.
            if (isMobile && (mobileoptions & state) != state)
                return new SQLCommanderBase(record, data, ApplyMode.NotNecessary);

            // Delete rules are checked before the table lookup, so a refused delete never reaches
            // the schema check.
            if (state == (int)SqlState.Delete && !SQLDeleteRules.DoDelete(devInfo.DbLoader, record))
                return new SQLCommanderBase(record, data, ApplyMode.NotNecessary);

            // On a device these changes go into OBJEKT instead of their own table.
            if (record.Tabid == (short)eTables.TableObjektJahr && isMobile)
                return new SQLCommanderObjektJahr(record, data);

            // Only configurations of type IBeldadexConfiguration are checked. Without the
            // PdfBefunde licence the change is held back as Licence.
            if (record.Tabid == (short)eTables.TableBefund && devInfo.Config is IBeldadexConfiguration config && !config.IsLicenced("PdfBefunde", true))
                return new SQLCommanderBase(record, data, ApplyMode.Licence);

            var tableInfo = dbSchema?.GetCurrentTable(record.Tabid);
            // The table must be known and flagged readable for this platform.
            if (tableInfo == null || (isMobile ? !tableInfo.ReadXmlMobile : !tableInfo.ReadXmlPc))
                return null;

            return new SQLCommanderBase(record, data, tableInfo, isMobile, dbSchema.InsertOrUpdate(record.Tabid));
        }
    }
}
