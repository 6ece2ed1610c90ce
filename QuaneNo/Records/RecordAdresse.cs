/*
 * Address record that inherits everything from EAdresse without adding members.
 */
using LorleVel;
using ValreVio;

namespace QuaneNo.Records
{
    public class RecordAdresse : EAdresse
    {
    }
}
