/*
 * Holds the ArbeitsStatus and TerminStatus text of a record, loaded from the ARBEITSSTATUS and
 * TERMINSTATUS columns. Other columns go to the base loader.
 */
using System.Data;
using BraneRa;
using LorleVel;
using MeldaVex.DBConnection;

namespace MeldaVex.DBLoader;

public class RecordObjektStatus : RecordId
{
    private string arbeitsStatus;

    private string terminStatus;

    public string ArbeitsStatus => arbeitsStatus;

    public string TerminStatus => terminStatus;

    public override bool LoadProperty(IDataReader reader, string propName, int index)
    {
        switch (propName)
        {
            case "ARBEITSSTATUS":
                // NULL loads as an empty string; both values stay null until their column is read.
                arbeitsStatus = reader.ReadStringValue(index, "");
                return true;
            case "TERMINSTATUS":
                terminStatus = reader.ReadStringValue(index, "");
                return true;
            default:
                return base.LoadProperty(reader, propName, index);
        }
    }
}
