// Stand-in for the Android platform (Java.Lang.StringBuilder): no Android runs here; text put together piece by piece.
namespace Java.Lang
{
    public sealed class StringBuilder : Object
    {
        readonly System.Text.StringBuilder text = new System.Text.StringBuilder();

        public StringBuilder Append(string s)
        {
            text.Append(s);
            return this;
        }

        public override string ToString() => text.ToString();
    }
}
