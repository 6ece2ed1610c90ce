using LorleVel;
using WNServices;
using ValreVio;
using WNEntity.BaseLeo;
using WNEntity.ModuleSteuerung;
using WNEntity.Enums;

namespace QuaneNo.Records
{
    public class RecordAdresse : Base.EAdresse
    {
    }
}
