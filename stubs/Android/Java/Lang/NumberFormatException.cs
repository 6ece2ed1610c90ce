// Stand-in for the Android platform (Java.Lang.NumberFormatException): no Android runs here; thrown when a text is no
// number of the asked type.
namespace Java.Lang
{
    public class NumberFormatException : IllegalArgumentException
    {
        public NumberFormatException(string message) : base(message)
        {
        }
    }
}
