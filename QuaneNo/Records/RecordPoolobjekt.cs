/*
 * Adds no members of its own to ValreVio.EPoolobjekt.
 */
using LorleVel;


namespace QuaneNo.Records
{
    public class RecordPoolobjekt: ValreVio.EPoolobjekt
    {

    }
}
