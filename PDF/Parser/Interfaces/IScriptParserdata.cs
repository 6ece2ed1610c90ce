/*
 * Joins the parser, data-module and script-data contracts and adds a lookup of one record by table
 * name and nullable id.
 */
using ScriptEngine;
using LorleVel;
using MeldaVex.DBConnection;

namespace PDF.Parser.Interfaces
{
    public interface ISCParserData : IParserData, IDataModul, IScriptData
    {
        IRecBase GetRecordWithID(string tablename, int? id);
    }
}
