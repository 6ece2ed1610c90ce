/*
 * Decodes image files and streams into Android bitmaps, optionally downsampled, and re-encodes
 * them as in-memory PNG or JPEG streams. Every public method catches any exception, writes its
 * message to the Android log under one tag and returns null, so callers must check the result.
 * CompressImage passes small streams through untouched and otherwise scales by a percentage, using
 * CalculateDimensions to keep the aspect ratio inside the scaled box.
 */
using System;
using System.IO;
using MeldaVex.PlattformExtensions;
using Android.Graphics;

namespace MeldaVex.PlattformExtensions;

public static class BitmapHelpers
{
    /// <summary>
    /// Size threshold in bytes for CompressImage: 512 × 1024 = 524,288, so streams shorter than 512
    /// KiB are returned unchanged.
    /// </summary>
    private const double KO_MINSIZE = 512 * 1024;
    
    /// <summary>
    /// Decodes in one pass with the given sample size, so each side shrinks by about that factor: 4
    /// turns 4000×3000 into about 1000×750. Values of 1 or less decode at full size, and an
    /// undecodable file gives null.
    /// </summary>
    public static Bitmap? LoadAndResizeBitmap(this string fileName, int inSamleSize)
    {
        try
        {
            BitmapFactory.Options options = new BitmapFactory.Options
            {
                InJustDecodeBounds = false,
                InSampleSize = inSamleSize
            };
            Bitmap? bitmap = BitmapFactory.DecodeFile(fileName, options);
            return bitmap;      
        }
        catch (Exception e)
        {
            Android.Util.Log.Error("AppChim", e.Message);
            return null;
        }
    }
    
    /// <summary>
    /// Decodes in two passes. The first pass, with InJustDecodeBounds set, only fills OutWidth and
    /// OutHeight, and the second decodes pixels with a sample size derived from them. The options
    /// object is reused, so the flag must go back to false before the second call, or no bitmap
    /// comes back.
    /// </summary>
    public static Bitmap? LoadAndResizeBitmap(this string fileName, int width, int height)
    {
        try
        {
            BitmapFactory.Options options = new BitmapFactory.Options { InJustDecodeBounds = true };
            BitmapFactory.DecodeFile(fileName, options);

            int outHeight = options.OutHeight;
            int outWidth = options.OutWidth;
            int inSampleSize = 1;

            if (outHeight > height || outWidth > width) {
                // The shorter side is divided by its own target: 4000×3000 with 800×600 gives
                // 3000/600 = 5, and 3000×4000 gives 3000/800 = 3. Integer division can give 0, as
                // with 4000×500 against 800×600 (500/600), which the decoder treats like 1.
                inSampleSize = outWidth > outHeight ? outHeight / height : outWidth / width;
            }

            options.InSampleSize = inSampleSize;
            options.InJustDecodeBounds = false;

            Bitmap? bitmap = BitmapFactory.DecodeFile(fileName, options);
            return bitmap;
        }
        catch (Exception exc)
        {
            Android.Util.Log.Error("AppChim", exc.Message);
            return null;
        }
    }
    
    /// <summary>
    /// Decodes at full resolution and writes PNG into a new stream set back to position 0, which
    /// the caller owns. If decoding yields null, the dereference throws, and the catch turns that
    /// into a logged null result.
    /// </summary>
    public static MemoryStream? GetPngStream(FileInfo fileInfo)
    {
        try
        {
            GC.Collect();
            BitmapFactory.Options options = new BitmapFactory.Options
            {
                InJustDecodeBounds = false,
                InSampleSize = 1
            };
            Bitmap? bitmap = BitmapFactory.DecodeFile(fileInfo.FullName, options);
            MemoryStream memoryStream = new MemoryStream();
            bitmap!.Compress(Bitmap.CompressFormat.Png, 100, memoryStream);
            memoryStream.Position = 0;                                
            memoryStream.Flush();
            return memoryStream;      
        }
        catch (Exception exp)
        {
            Android.Util.Log.Error("AppChim", exp.Message);
            return null;
        }
    }
    
    /// <summary>
    /// Streams under KO_MINSIZE come back as the same instance, rewound to 0. Larger ones are
    /// decoded, scaled to sizeScale percent per side and written as JPEG at the given quality
    /// (0–100) into a new stream rewound to 0. The input stream is not disposed here, and it must
    /// be seekable or Seek throws and null is returned.
    /// </summary>
    public static Stream? CompressImage(this Stream originalStream, int sizeScale, int quality)
    {
        try
        {
            originalStream.Seek(0, SeekOrigin.Begin);
            if(originalStream.Length < KO_MINSIZE)
            {
                originalStream.Seek(0, SeekOrigin.Begin);
                return originalStream;
            }
                        
            var bitmap = BitmapFactory.DecodeStream(originalStream);
            // For example, 4000×3000 at sizeScale 50 gives a 2000×1500 box, which
            // CalculateDimensions returns as it is. A sizeScale of 100 or more keeps the original
            // size.
            var (width, height) = CalculateDimensions(bitmap.Width, bitmap.Height, bitmap.Width * sizeScale / 100, bitmap.Height * sizeScale / 100);
            var scaledBitmap = Bitmap.CreateScaledBitmap(bitmap, width, height, true);

            var compressedStream = new MemoryStream();
            scaledBitmap.Compress(Bitmap.CompressFormat.Jpeg, quality, compressedStream);
            
            compressedStream.Seek(0, SeekOrigin.Begin);
            
            bitmap.Recycle();
            scaledBitmap.Recycle();      
            return compressedStream;            
        }
        catch (Exception exp)
        {
            Android.Util.Log.Error("AppChim", exp.Message);
            return null;
        }
    }
    
    /// <summary>
    /// Fits the image inside maxWidth×maxHeight with its aspect ratio kept, using the smaller ratio
    /// and truncating: 1000×500 into 600×600 gives ratios 0.6 and 1.2, so the result is 600×300.
    /// Images already inside the box come back unchanged and are never enlarged.
    /// </summary>
    private static (int width, int height) CalculateDimensions(int originalWidth, int originalHeight, int maxWidth, int maxHeight)
    {
        var newWidth = originalWidth;
        var newHeight = originalHeight;

        if (originalWidth > maxWidth || originalHeight > maxHeight)
        {
            var widthRatio = (double)maxWidth / originalWidth;
            var heightRatio = (double)maxHeight / originalHeight;

            var scaleRatio = Math.Min(widthRatio, heightRatio);

            newWidth = (int)(originalWidth * scaleRatio);
            newHeight = (int)(originalHeight * scaleRatio);
        }

        return (newWidth, newHeight);
    }
}
