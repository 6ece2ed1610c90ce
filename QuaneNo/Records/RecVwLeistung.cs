/*
 * Leistung record that adds nothing to Base.EVwLeistung and inherits all of its members.
 */
namespace QuaneNo.Records
{
    public class RecVwLeistung:Base.EVwLeistung
    {
    }
}
