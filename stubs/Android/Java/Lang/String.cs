// Stand-in for the Android platform (Java.Lang.String): no Android runs here; a .NET string as a Java char sequence.
namespace Java.Lang
{
    public sealed class String : Object, ICharSequence
    {
        readonly string text;

        public String(string text)
        {
            this.text = text ?? "";
        }

        public int Length() => text.Length;

        public override string ToString() => text;
    }
}
