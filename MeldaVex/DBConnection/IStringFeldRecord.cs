/*
 * Adds a string field and its handler to a record.
 */
using LorleVel;

namespace MeldaVex.DBConnection
{
    public interface IStringFeldRecord : IRecBase
    {
        string Stringfeld { get; set; }
        StringFeldHandler FieldHandler { get; }
    }
}
