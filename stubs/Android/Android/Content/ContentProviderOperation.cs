// Stand-in for the Android platform (Android.Content.ContentProviderOperation): no Android runs here; one insert, update
// or delete of a batch (ContentProvider.ApplyBatch).
namespace Android.Content
{
    public class ContentProviderOperation : Java.Lang.Object
    {
        internal enum OperationType
        {
            Insert,
            Update,
            Delete
        }

        readonly OperationType type;
        readonly Android.Net.Uri uri;
        readonly ContentValues values;
        readonly string selection;
        readonly string[] selectionArgs;

        internal ContentProviderOperation(OperationType type, Android.Net.Uri uri, ContentValues values, string selection, string[] selectionArgs)
        {
            this.type = type;
            this.uri = uri;
            this.values = values;
            this.selection = selection;
            this.selectionArgs = selectionArgs;
        }

        /// <summary>
        /// backRefs and numBackRefs are ignored in this stub, unlike Android, which fills values
        /// and selection arguments from earlier results by back reference.
        /// </summary>
        public ContentProviderResult Apply(ContentProvider provider, ContentProviderResult[] backRefs, int numBackRefs) => type switch
        {
            OperationType.Insert => new ContentProviderResult(provider.Insert(uri, values)),
            OperationType.Update => new ContentProviderResult(provider.Update(uri, values, selection, selectionArgs)),
            _ => new ContentProviderResult(provider.Delete(uri, selection, selectionArgs))
        };
    }
}
