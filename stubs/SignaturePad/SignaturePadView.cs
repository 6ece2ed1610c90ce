// Stand-in for Xamarin.Controls.SignaturePad's SignaturePadView (Android): a view with a caption below the signing line
// that collects the strokes drawn on it by touch and renders them, in the stroke colour and width on the background
// colour, into a bitmap (ImageSharp draws, the Android stand-in's BitmapFactory reads the PNG).
using System;
using System.Collections.Generic;
using System.IO;
using System.Numerics;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;

namespace SignaturePad
{
    public class SignaturePadView : RelativeLayout, View.IOnTouchListener
    {
        readonly List<List<Vector2>> strokes = new List<List<Vector2>>();

        public SignaturePadView(Context context) : base(context)
        {
            Caption = new TextView(context);
            AddView(Caption);
            SetOnTouchListener(this);
        }

        public TextView Caption { get; }

        public Android.Graphics.Color BackgroundColor { get; set; } = Android.Graphics.Color.White;

        public Android.Graphics.Color StrokeColor { get; set; } = Android.Graphics.Color.Black;

        public float StrokeWidth { get; set; } = 2f;

        // a stroke begins at Down and goes on with each Move until Up
        public bool OnTouch(View v, MotionEvent e)
        {
            if (e.Action == MotionEventActions.Down)
                strokes.Add(new List<Vector2>());
            if (strokes.Count > 0)
                strokes[^1].Add(new Vector2(e.GetX(), e.GetY()));
            return true;
        }

        // nothing drawn yet
        public bool IsBlank => !strokes.Exists(s => s.Count > 0);

        // takes away all strokes
        public void Clear() => strokes.Clear();

        // the size the pad is laid out with: a side that its layout parameters fix, else, as the library's signing canvas
        // fills the room its wrapping parents get, the screen's side (no layout pass runs here)
        int LaidOutWidth => Width > 0 ? Width : Context.Resources.DisplayMetrics.WidthPixels;

        int LaidOutHeight => Height > 0 ? Height : Context.Resources.DisplayMetrics.HeightPixels;

        // the strokes scaled by scale; cropped to their bounds when shouldCrop, else the view's laid-out size
        public Bitmap GetImage(float scale, bool shouldCrop)
        {
            float minX = 0, minY = 0, maxX = LaidOutWidth, maxY = LaidOutHeight;
            if (shouldCrop && strokes.Exists(s => s.Count > 0))
            {
                minX = minY = float.MaxValue;
                maxX = maxY = float.MinValue;
                foreach (var stroke in strokes)
                    foreach (var p in stroke)
                    {
                        minX = Math.Min(minX, p.X); minY = Math.Min(minY, p.Y);
                        maxX = Math.Max(maxX, p.X); maxY = Math.Max(maxY, p.Y);
                    }
            }
            float margin = shouldCrop ? StrokeWidth : 0;
            int w = Math.Max(1, (int)Math.Ceiling((maxX - minX + margin) * scale));
            int h = Math.Max(1, (int)Math.Ceiling((maxY - minY + margin) * scale));
            using var image = new Image<Rgba32>(w, h, ToRgba(BackgroundColor));
            var ink = ToRgba(StrokeColor);
            foreach (var stroke in strokes)
                for (int i = 0; i < stroke.Count; i++)
                {
                    var a = stroke[Math.Max(0, i - 1)];
                    var b = stroke[i];
                    DrawSegment(image, ink, (a.X - minX) * scale, (a.Y - minY) * scale, (b.X - minX) * scale,
                        (b.Y - minY) * scale, StrokeWidth * scale / 2);
                }
            using var png = new MemoryStream();
            image.SaveAsPng(png);
            png.Position = 0;
            return BitmapFactory.DecodeStream(png);
        }

        static Rgba32 ToRgba(Android.Graphics.Color c) => new Rgba32(c.R, c.G, c.B, c.A);

        // a line of round dots of the given radius
        static void DrawSegment(Image<Rgba32> image, Rgba32 ink, float x0, float y0, float x1, float y1, float radius)
        {
            int steps = Math.Max(1, (int)Math.Ceiling(Math.Max(Math.Abs(x1 - x0), Math.Abs(y1 - y0))));
            int r = Math.Max(0, (int)Math.Round(radius));
            for (int s = 0; s <= steps; s++)
            {
                float cx = x0 + (x1 - x0) * s / steps, cy = y0 + (y1 - y0) * s / steps;
                for (int dy = -r; dy <= r; dy++)
                    for (int dx = -r; dx <= r; dx++)
                    {
                        int px = (int)cx + dx, py = (int)cy + dy;
                        if (dx * dx + dy * dy <= r * r && px >= 0 && py >= 0 && px < image.Width && py < image.Height)
                            image[px, py] = ink;
                    }
            }
        }
    }
}
