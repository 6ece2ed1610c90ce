// Stand-in for the Android platform (Java.Lang.ICharSequence): no Android runs here; a text as the platform hands it
// out (a menu item's TitleFormatted); ToString gives the text.
namespace Java.Lang
{
    public interface ICharSequence
    {
        int Length();
    }
}
