// Stand-in for the Android platform (Android.OS.Bundle, the values the content service replies with): no Android runs
// here; see Bundle.cs.
namespace Android.OS
{
    public sealed partial class Bundle
    {
        public void PutStringArray(string key, string[] value) => values[key] = value;

        public string[] GetStringArray(string key) => Get<string[]>(key, null);

        public void PutParcelable(string key, IParcelable value) => values[key] = value;

        public IParcelable GetParcelable(string key) => Get<IParcelable>(key, null);
    }
}
