// Stand-in for the Android platform (a drawable of the app's resources, as Resources.getDrawable gives it): no Android
// runs here and nothing is drawn: the drawable is known by its Resource.Drawable id.
namespace Android.Graphics.Drawables
{
    internal sealed class ResourceDrawable : Drawable
    {
        public ResourceDrawable(int resourceId)
        {
            ResourceId = resourceId;
        }

        public int ResourceId { get; }
    }
}
