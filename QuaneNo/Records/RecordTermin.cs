/*
 * Adds no members of its own to RecTermin.
 */
using LorleVel;
using ValreVio;


namespace QuaneNo.Records
{
    public class RecordTermin : RecTermin
    {

    }
}
