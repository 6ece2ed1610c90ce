/*
 * Adds no members of its own to ValreVio.ESepamandat.
 */
using LorleVel;


namespace QuaneNo.Records
{
    public class RecordSepa: ValreVio.ESepamandat
    {

    }
}
