// Stand-in for the Android platform (Java.Lang.Integer): no Android runs here; an int as a Java object, as Xamarin.Android
// makes one where the app hands an int to the platform (a view's tag).
namespace Java.Lang
{
    public sealed partial class Integer : Object
    {
        readonly int value;

        public Integer(int value)
        {
            this.value = value;
        }

        public int IntValue() => value;

        public override bool Equals(object obj) => obj is Integer other && other.value == value;

        public override int GetHashCode() => value;

        public override string ToString() => value.ToString();
    }
}
