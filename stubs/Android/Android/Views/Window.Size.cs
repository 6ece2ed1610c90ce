// Stand-in for the Android platform (Android.Views.Window, size): no Android runs here; the window's width and height
// are its attributes'.
namespace Android.Views
{
    public partial class Window
    {
        public void SetLayout(int width, int height)
        {
            attributes.Width = width;
            attributes.Height = height;
        }
    }
}
