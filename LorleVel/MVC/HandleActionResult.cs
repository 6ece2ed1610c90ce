/*
 * Mutable outcome of one action. An unset MessageTyp is Error, the enum's zero value.
 */
namespace LorleVel.MVC
{
    public class HandleActionResult
    {
        public int Id { get; set; }

        public bool IsSuccess { get; set; }

        public string Message { get; set; }

        public UnitTypeDefs.MessageTyp MessageTyp { get; set; }

    }
}
