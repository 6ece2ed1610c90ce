/*
 * Adds no members of its own to ValreVio.EOrt.
 */
using LorleVel;


namespace QuaneNo.Records
{
    public class RecordOrt: ValreVio.EOrt
    {

    }
}
