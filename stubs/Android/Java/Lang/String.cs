// Stand-in for the Android platform (Java.Lang.String): no Android runs here; a .NET string as a Java char sequence.
using System.Collections;
using System.Collections.Generic;

namespace Java.Lang
{
    public sealed class String : Object, ICharSequence, IEnumerable<char>
    {
        readonly string text;

        public String(string text)
        {
            this.text = text ?? "";
        }

        public int Length() => text.Length;

        public IEnumerator<char> GetEnumerator() => text.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public override string ToString() => text;
    }
}
