// Stand-in for the Android platform (Android.Content.FileCreationMode): no Android runs here; a file private to the app.
namespace Android.Content
{
    public enum FileCreationMode
    {
        Private = 0
    }
}
