// Stand-in for the Android platform (Android.Provider.MediaStore): no Android runs here; the media store's URIs and
// column names, as on Android.
namespace Android.Provider
{
    public sealed class MediaStore
    {
        public const string Authority = "media";

        public sealed class Images
        {
            public sealed class Media
            {
                public static Android.Net.Uri ExternalContentUri { get; } = Android.Net.Uri.Parse("content://media/external/images/media");
            }

            public static class ImageColumns
            {
                public const string BucketDisplayName = "bucket_display_name";
                public const string Data = "_data";
                public const string DateTaken = "datetaken";
                public const string DisplayName = "_display_name";
                public const string Id = "_id";
                public const string Title = "title";
            }
        }

        public sealed class Video
        {
            public static class VideoColumns
            {
                public const string DateTaken = "datetaken";
            }
        }
    }
}
