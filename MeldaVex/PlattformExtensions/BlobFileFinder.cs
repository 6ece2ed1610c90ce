/*
 * Finds a file on disk for a stored name and optional id, trying broader searches in turn: the
 * direct path, a directory scan by name and then by id, and, for image files, a MediaStore query
 * on external storage. A single cursor reader turns MediaStore rows into ImageInfo records for
 * both the single-match lookup and the folder listing. Failures in the MediaStore lookup are
 * reported to the shared ErrorCollector instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Database;
using Android.Provider;
using BraneRa;

namespace MeldaVex.PlattformExtensions;

/// <summary>
/// Holds one MediaStore image row; any column missing from the cursor leaves its property null.
/// </summary>
public class ImageInfo
{
    public string? Id { get; set; }
    public string? Title { get; set; }
    public string? DisplayName { get; set; }
    public string? BucketName { get; set; }
    public string? FullFileName { get; set; }
    public DateTime? CreationTime { get; set; }
    
    /// <summary>
    /// Gives the title, the creation date as dd.MM.yyyy and the full path; null parts show as empty
    /// text.
    /// </summary>
    public override string ToString()
    {
        return this.Title + @": " + this.CreationTime?.ToString("dd.MM.yyyy") + @"  " + this.FullFileName;
    }

}

public static class BlobFileFinder
{
    /// <summary>
    /// Returns the first existing match, tried in this order: dataPath combined with fileName, that
    /// path again (or fileName alone when dataPath is empty), a directory scan, and then, for
    /// .jpg/.png/.bmp names, a MediaStore lookup. Returns null when nothing exists.
    /// </summary>
    public static FileInfo? GetBlobfile(string dataPath, string? id, string fileName, string? title)
    {
        if (!string.IsNullOrEmpty(dataPath))
        {
            string combinedPath = Path.Combine(dataPath, fileName);
            FileInfo combinedFileInfo = new FileInfo(combinedPath);
            if (combinedFileInfo.Exists)
            {
                return combinedFileInfo;
            }
        }
        
        // When dataPath is empty this checks fileName as given, so an absolute path or one
        // relative to the working directory can still match.
        FileInfo altFileInfo = new FileInfo(string.IsNullOrEmpty(dataPath) ? fileName : Path.Combine(dataPath, fileName));
        if (altFileInfo.Exists)
        {
            return altFileInfo;            
        }
        
        DirectoryInfo? fileDir = null;
        // A fileName containing a separator is searched in its own directory, and dataPath is
        // ignored. A bare name is searched in dataPath; with no dataPath, GetDirectoryName yields
        // an empty string, no directory is set and the method returns null.
        if (fileName.Contains("/") || fileName.Contains("\\"))
        {
            string? dateiOrdner = Path.GetDirectoryName(fileName);
            if (!string.IsNullOrEmpty(dateiOrdner))
                fileDir = new DirectoryInfo(dateiOrdner);
        }
        else
        {
            if (string.IsNullOrEmpty(dataPath))
                dataPath = Path.GetDirectoryName(fileName);
            
            if (!string.IsNullOrEmpty(dataPath))
                fileDir = new DirectoryInfo(dataPath);
        }

        if (fileDir == null)
            return null;
        
        string reducedFileName = Path.GetFileName(fileName);
        // The bare file name is used as a search pattern, so any * or ? in it act as wildcards.
        var fileArray = fileDir.GetFiles(reducedFileName);
        
        // Falls back to any file named after the id with any extension, so id 42 matches 42.jpg or
        // 42.png; the first entry GetFiles returns is used.
        if ((fileArray == null || fileArray.Length == 0) && id != null)
            fileArray = fileDir.GetFiles($"{id}.*");

        if ((fileArray?.Any() == true) && fileArray[0].Exists)
            return fileArray[0];

        
        if (IsImagefile(fileName))
        {
            string? imageName = id;
            if (string.IsNullOrEmpty(imageName))
                imageName = Path.GetFileNameWithoutExtension(fileName);

            // Searches the Appchim bucket first, and all buckets only if that finds nothing. The
            // id is the preferred key; without one, the file name minus its extension is used.
            var info = FindImageInfo("Appchim", imageName, title) ?? FindImageInfo(null, imageName, title);
            if (info != null)
            {
                FileInfo imgInfo = new FileInfo(info.FullFileName!);
                if (imgInfo.Exists)
                {
                    return imgInfo;
                }
            }                        
        }                   
        
        return null;
    }
    
    /// <summary>
    /// Case-insensitive test for .jpg, .png and .bmp only, so .jpeg and names without an extension
    /// return false.
    /// </summary>
    public static bool IsImagefile(string fName)
    {
        string ext = Path.GetExtension(fName);
        if (string.Equals(ext, ".jpg", StringComparison.OrdinalIgnoreCase))
            return true;
        if (string.Equals(ext, ".png", StringComparison.OrdinalIgnoreCase))
            return true;
        if (string.Equals(ext, ".bmp", StringComparison.OrdinalIgnoreCase))
            return true;
        return false;
    }
    
	
    /// <summary>
    /// Queries external image storage for rows whose title or _id equals id, optionally limited to
    /// one bucket by display name, newest DateTaken first, and returns the first row or null. The
    /// id is bound twice because the selection has one placeholder per column. Any exception is
    /// logged as FATAL and yields null.
    /// </summary>
    private static ImageInfo? FindImageInfo(string? bucketName, string id, string? title)
    {
        try
        {
	        Android.Net.Uri? uri = MediaStore.Images.Media.ExternalContentUri;
	        string[] projection =
			{
				MediaStore.Images.ImageColumns.Data, 
				MediaStore.Images.ImageColumns.Id, 
				MediaStore.Images.ImageColumns.Title, 
				MediaStore.Images.ImageColumns.DateTaken,
		        MediaStore.Images.ImageColumns.DisplayName,
		        MediaStore.Images.ImageColumns.BucketDisplayName
			};
	        string sort = MediaStore.Video.VideoColumns.DateTaken;
	        
	        var contentResolver = global::Android.App.Application.Context.ContentResolver;
			if (contentResolver == null || uri == null)
		        return null;
			
	        using ICursor? cur = string.IsNullOrEmpty(bucketName) ? 
							contentResolver.Query(uri, projection, "title =? OR _id =?", new string[] { id, id }, sort + " DESC") :
							contentResolver.Query(uri, projection, "bucket_display_name = ? AND (title =? OR _id =?)", new string[] { bucketName, id, id }, sort + " DESC");
            
	        if (cur == null)
		        return null;

	        ImageInfo? rt = null;
	        if (cur.MoveToFirst())
	        {
		        rt = InternalGetImageInfo(cur);
		        if (rt != null && rt.Title == rt.Id)
			        return rt;

		        if (rt != null)
		        {
			        return rt;
		        }
	        }
	        
	        return rt;
        }
        catch (Exception ex)
        {
	        var log = SingletonProvider<ErrorCollector>.Instance;
	        log.Add(ex, DalnoNor.MessageStatus.FATAL);
        }

        return null;
    }
    
    /// <summary>
    /// Copies the current cursor row into a new ImageInfo, looking each column up by name so
    /// missing columns are skipped; it never returns null.
    /// </summary>
    private static ImageInfo? InternalGetImageInfo(ICursor cur)
    {
        int idxDate = cur.GetColumnIndex(MediaStore.Images.ImageColumns.DateTaken);
        int idxTitle = cur.GetColumnIndex(MediaStore.Images.ImageColumns.Title);
        int idxData = cur.GetColumnIndex(MediaStore.Images.ImageColumns.Data);
        int idxId = cur.GetColumnIndex(MediaStore.Images.ImageColumns.Id);
        int idxDisplayName = cur.GetColumnIndex(MediaStore.Images.ImageColumns.DisplayName);
        int idxBucketDisplayName = cur.GetColumnIndex(MediaStore.Images.ImageColumns.BucketDisplayName);

        ImageInfo retVal = new ImageInfo();

        if (idxDate >= 0)
        {
	        try
	        {
		        string? dateTaken = cur.GetString(idxDate);
		        // DateTaken is parsed as milliseconds and added to the epoch start built here, so
		        // 86,400,000 lands exactly one day later. The result has DateTimeKind Unspecified,
		        // and a null or unparsable value leaves CreationTime null.
		        if (long.TryParse(dateTaken, out long msCreationTime))
		        {
			        DateTime dtCreationTime = new DateTime(1970,1,1) + TimeSpan.FromMilliseconds(msCreationTime); 
			        retVal.CreationTime = dtCreationTime;
		        }                    
	        }
	        catch
	        {
		        // ignored
	        }
        }

        if (idxTitle >= 0)
	        retVal.Title = cur.GetString(idxTitle);
        
        if (idxData >= 0)
	        retVal.FullFileName = cur.GetString(idxData);
        
        if (idxId >= 0)
	        retVal.Id = cur.GetString(idxId);            
        
        if (idxBucketDisplayName >= 0)
	        retVal.BucketName = cur.GetString(idxBucketDisplayName);

        if (idxDisplayName >= 0)
	        retVal.DisplayName = cur.GetString(idxDisplayName);

        return retVal;            
    }
    
    
    /// <summary>
    /// Lists every external image, or only those in the named bucket, newest first. Returns null
    /// when no resolver or URI is available, and an empty list when the query gives no cursor or no
    /// rows.
    /// </summary>
    private static List<ImageInfo>? GetImagesForFolder(string? folderName)
    {
        Android.Net.Uri? uri = MediaStore.Images.Media.ExternalContentUri;
        string[] projection =
        {
	        MediaStore.Images.ImageColumns.Data,
	        MediaStore.Images.ImageColumns.Id,
	        MediaStore.Images.ImageColumns.Title,
	        MediaStore.Images.ImageColumns.DateTaken,
	        MediaStore.Images.ImageColumns.DisplayName,
	        MediaStore.Images.ImageColumns.BucketDisplayName
        };
        string sort = MediaStore.Video.VideoColumns.DateTaken;

        var cntx = Application.Context;
        var contentResolver = cntx.ContentResolver;
        if (contentResolver == null || uri == null)
	        return null;

        using ICursor? cur = string.IsNullOrEmpty(folderName) ? 
			        contentResolver.Query(uri, projection, null, null, sort + " DESC") :
			        contentResolver.Query(uri, projection, "bucket_display_name = ?", new string[]{ folderName }, sort + " DESC");
        
        List<ImageInfo> liRetVal = new List<ImageInfo>();
        if (cur == null)
	        return liRetVal;
        
        // MoveToFirst is false on an empty result, so the do-while runs only when at least one row
        // exists.
        if (cur.MoveToFirst())
        {
	        do
	        {
		        ImageInfo? imageInfo = InternalGetImageInfo(cur);
		        liRetVal.Add(imageInfo!);
	        }
	        while (cur.MoveToNext());
        }

        return liRetVal;
    }    
}	
