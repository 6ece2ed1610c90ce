// Stand-in for the Android platform (Android.Graphics.Shader): no Android runs here; how a paint fills what it draws.
namespace Android.Graphics
{
    public class Shader : Java.Lang.Object
    {
        /// <summary>
        /// Android's Repeat, Mirror and Decal modes are missing here.
        /// </summary>
        public enum TileMode
        {
            Clamp
        }
    }
}
