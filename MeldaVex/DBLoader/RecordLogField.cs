/*
 * One logged field change: the field name, its new value and a state, loaded from a reader.
 */
using System.Data;
using BraneRa;
using LorleVel;
using MeldaVex.DBConnection;

namespace MeldaVex.DBLoader;

public class RecordLogField : RecordId
{
    private int state;

    public RecordLogField()
    {
        // Set through the property, so the initial 0 passes through Changed.
        State = 0;
    }

    public int State
    {
        get
        {
            return state;
        }
        set
        {
            if (Changed("State", value, DbType.Int32, true))
            {
                state = value;
            }
        }
    }

    public string? Fieldname { get; set; }

    public object? Fieldvalue { get; set; }

    public override bool LoadProperty(IDataReader reader, string propName, int index)
    {
        switch (propName)
        {
            case "STATE":
                // The column is read as a 16-bit integer into the int field, bypassing Changed.
                state = reader.GetInt16(index);
                return true;
            case "FIELDNAME":
                Fieldname = reader.GetString(index);
                return true;
            case "NEWVALUE":
                // Stored as the reader's raw value, which is DBNull for a NULL column.
                Fieldvalue = reader.GetValue(index);
                return true;
            default:
                return base.LoadProperty(reader, propName, index);
        }
    }
}
