// Stand-in for the Android platform (Android.Views.MotionEvent): no Android runs here; a touch at a point of a view
// (X, Y) and of the screen (RawX, RawY).
namespace Android.Views
{
    public sealed class MotionEvent : Java.Lang.Object
    {
        readonly float x;
        readonly float y;

        internal MotionEvent(MotionEventActions action, float x, float y, float rawX, float rawY)
        {
            Action = action;
            this.x = x;
            this.y = y;
            RawX = rawX;
            RawY = rawY;
        }

        public MotionEventActions Action { get; }

        public float RawX { get; }

        public float RawY { get; }

        public float GetX() => x;

        public float GetY() => y;
    }
}
