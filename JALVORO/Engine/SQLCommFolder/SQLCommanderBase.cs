using System;
using System.Collections.Generic;
using System.Linq;
using LorleVel;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using JALVORO.Engine.SyncWorker;

namespace JALVORO.Engine.SQLCommFolder
{
    /// <summary>
    /// SQL-Befehl, der eine empfangene Änderung (CHANGES.DATA als XmlDataRecord) in die Tabelle des Geräts einträgt:
    /// Insert, Update oder Delete nach der Einerstelle des Status, nur mit den Feldern, die die Tabelle hier hat.
    /// Der Datensatz wird über sein Feld ID gefunden (sonst über die Referenz-Id der Änderung); Tabellen ohne ID
    /// bekommen Insert-or-Update und Delete über alle gesendeten Felder.
    /// </summary>
    public class SQLCommanderBase : SqlCommand
    {
        private const string KEYFIELD = "ID";

        /// <summary>
        /// A command without SQL that only carries the reason. SqlCommands always contains the
        /// object itself.
        /// </summary>
        public SQLCommanderBase(RecordChange record, XmlDataRecord data, ApplyMode applyState)
        {
            Record = record;
            Data = data;
            ApplyState = applyState;
            SqlCommands = new List<SqlCommand> { this };
        }

        public SQLCommanderBase(RecordChange record, XmlDataRecord data, DbTableInfo tableInfo, bool isMobile, bool insertOrUpdate)
            : this(record, data, ApplyMode.Successfull)
        {
            // Sent fields that the local table does not have are dropped.
            var fields = data.Valuelist.Where(p => tableInfo.Fields.GetItemByName(p.Name) != null).ToList();
            var hasKey = tableInfo.Fields.GetItemByName(KEYFIELD) != null;
            var state = (SqlState)(record.State % 10);
            string sql;

            // Without an ID column no row can be found by key, so Insert and Update both become
            // insert-or-update.
            if (!hasKey && state != SqlState.Delete)
                insertOrUpdate = true;

            if (state == SqlState.Delete)
            {
                // With an ID, only the key is matched. Without one, every sent field must match.
                sql = "DELETE FROM " + tableInfo.TableName + " WHERE " +
                      (hasKey ? KeyCondition(fields) : string.Join(" AND ", fields.Select(p => p.Name + "=@" + p.Name)));
            }
            else if (insertOrUpdate)
            {
                // Insert-or-update is reported as SuccessfullIncr instead of Successfull.
                ApplyState = ApplyMode.SuccessfullIncr;
                sql = (isMobile ? "INSERT OR REPLACE INTO " : "UPDATE OR INSERT INTO ") + tableInfo.TableName +
                      " (" + string.Join(", ", fields.Select(p => p.Name)) + ") VALUES (" + string.Join(", ", fields.Select(p => "@" + p.Name)) + ")";
                if (!isMobile)
                    sql += hasKey ? " MATCHING (" + KEYFIELD + ")" : "";
            }
            else if (state == SqlState.Insert)
            {
                sql = "INSERT INTO " + tableInfo.TableName +
                      " (" + string.Join(", ", fields.Select(p => p.Name)) + ") VALUES (" + string.Join(", ", fields.Select(p => "@" + p.Name)) + ")";
            }
            else
            {
                // ID is never written, only used in the WHERE clause.
                var values = fields.Where(p => !p.Name.Equals(KEYFIELD, StringComparison.OrdinalIgnoreCase)).ToList();
                // If only ID was sent there is nothing to set. The method returns before
                // ChangeSql, so no SQL and no parameters are added.
                if (values.Count == 0)
                {
                    ApplyState = ApplyMode.NotNecessary;
                    return;
                }
                sql = "UPDATE " + tableInfo.TableName + " SET " + string.Join(", ", values.Select(p => p.Name + "=@" + p.Name)) +
                      " WHERE " + KeyCondition(fields);
            }

            // Must run after KeyCondition. That method may append ID from Referenzid to fields,
            // and the loop below turns it into a parameter.
            ChangeSql(SqlSyntaxChanger.ChangeSyntax(sql, isMobile).Sql);
            foreach (var field in fields)
                Parameters.Add(new SqlParameterData("@" + field.Name, field.DataTyp, field.Value));
        }

        #region Eigenschaften

        public RecordChange Record { get; }

        public XmlDataRecord Data { get; }

        /// <summary>
        /// Ausführen (Successfull, SuccessfullIncr) oder warum nicht
        /// </summary>
        public ApplyMode ApplyState { get; protected set; }

        /// <summary>
        /// Die Befehle der Änderung, hier der Befehl selbst
        /// </summary>
        public IList<SqlCommand> SqlCommands { get; }

        /// <summary>
        /// Die Änderung betrifft den heutigen Tag (Feld DATUM)
        /// </summary>
        public bool ContainsCurrentDay => Data.GetValue("DATUM") is DateTime datum && datum.Date == DateTime.Today;

        #endregion

        // der Schlüssel kommt mit den Feldern, sonst ist es die Referenz-Id der Änderung
        private string KeyCondition(List<SqlParameterData> fields)
        {
            // Changes the passed list: if ID is missing, it is appended with the change's
            // Referenzid.
            if (!fields.Any(p => p.Name.Equals(KEYFIELD, StringComparison.OrdinalIgnoreCase)))
                fields.Add(new SqlParameterData(new SqlField(KEYFIELD, System.Data.DbType.Int32, 0), Record.Referenzid));
            return KEYFIELD + "=@" + KEYFIELD;
        }
    }
}
