/*
 * A change-log row with table id, transaction id, state, referenced id and data text, loaded
 * column by column from a reader and serializable to XML. The State and ErrorMess setters go
 * through Changed and store the value only when it returns true. LoadProperty writes the backing
 * fields directly and skips that check. Cnt, ErrorMess and LogStatus are excluded from XML
 * serialization.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using MeldaVex.DBConnection;
using LorleVel;

namespace MeldaVex.DBLoader;

[Serializable]
public class RecordChange : RecordId
{
    // Bestätigung einer eingetragenen Änderung an den Absender (Zeile "Change:" der .acc-Datei)
    public static class LogStatusModes
    {
        public const short Processed = 7;
        public const short Not_Applicable = 8;
        public const short Changed = 9;
    }

    [NonSerialized]
    private string? errorMess;

    /// <summary>
    /// Kept outside change tracking: its setter stores any value without calling Changed, and this
    /// class's LoadProperty has no case for it.
    /// </summary>
    private short logStatus;

    private short state;

    public RecordChange()
    {
        // This goes through the State setter, so the initial 0 is subject to Changed like any
        // later assignment.
        State = 0;
        errorMess = null;
    }

    [XmlIgnore]
    public short? Cnt { get; set; }

    public short Tabid { get; set; }

    public int Transid { get; set; }

    public short State
    {
        get
        {
            return state;
        }
        set
        {
            if (Changed("State", value, DbType.Int16, true))
            {
                state = value;
            }
        }
    }

    public int? Referenzid { get; set; }

    public string? Data { get; set; }

    [XmlIgnore]
    public string? ErrorMess
    {
        get
        {
            return errorMess;
        }
        set
        {
            if (Changed("ErrorMess", value, DbType.String, true))
            {
                errorMess = value;
            }
        }
    }

    [XmlIgnore]
    public short LogStatus
    {
        get
        {
            return logStatus;
        }
        set
        {
            logStatus = value;
        }
    }

    /// <summary>
    /// No column of this record is treated as a blob.
    /// </summary>
    protected override bool IsBlob(string propName)
    {
        return false;
    }

    public override bool LoadProperty(IDataReader reader, string propName, int index)
    {
        switch (propName)
        {
            case "TABID":
                Tabid = reader.GetInt16(index);
                return true;
            case "TRANSID":
                Transid = reader.GetInt32(index);
                return true;
            case "STATE":
                state = reader.GetInt16(index);
                return true;
            case "ERRORMESS":
                errorMess = reader.ReadStringValue(index, null);
                return true;
            case "CNT":
                Cnt = reader.ReadShortValue(index);
                return true;
            case "REFERENZID":
                // A NULL REFERENZID stays null instead of becoming 0.
                Referenzid = reader.IsDBNull(index) ? null : reader.GetInt32(index);
                return true;
            case "DATA":
                Data = reader.ReadStringValue(index, null);
                return true;
            default:
                return base.LoadProperty(reader, propName, index);
        }
    }
}
