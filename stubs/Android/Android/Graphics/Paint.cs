// Stand-in for the Android platform (Android.Graphics.Paint): no Android runs here; nothing is drawn, the paint keeps
// its shader.
namespace Android.Graphics
{
    public class Paint : Java.Lang.Object
    {
        public Shader Shader { get; private set; }

        public Shader SetShader(Shader shader) => Shader = shader;
    }
}
