/*
 * Keeps an application context for a shared-content activity, and handles message 10100 by reading
 * an Intent from the message bundle and taking persistable read and write permission on its data
 * URI unless a grant with the same path already exists. Exceptions during handling are logged, not
 * rethrown.
 */
using System;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Util;
using AndroidX.Core.App;
using AndroidX.Core.Content;

namespace MiraVex
{
	public class PlaceHolderActivity : ISharedContentActivity
	{
		public PlaceHolderActivity(Context appcontext)
		{
			ApplicationContext = appcontext;
		}

		public Context ApplicationContext { get; }
		public Context thisContext { get; set; }
		public Intent intentToBindService { get; set; }
	}

	/// <summary>
	/// This and all subclasses won't be endlessly retained as per the Lint error Android-StaticFieldLeak.
	/// </summary>
	public class MainActivityMessageHandler : Handler
	{
		/// <summary>
		/// Holds the context weakly so the handler does not keep it alive; once collected, the
		/// property returns null and the resulting exception is caught and logged.
		/// </summary>
		readonly System.WeakReference<Android.Content.Context> contextRef;
		public MainActivityMessageHandler(Android.Content.Context ApplicationC)
		{
			contextRef = new System.WeakReference<Android.Content.Context>(ApplicationC);
		}

		Android.Content.Context context
		{
			get
			{
				if (contextRef.TryGetTarget(out var context))
				{
					return context;
				}
				return null;
			}
		}

		static readonly string TAG = typeof(MainActivityMessageHandler).FullName;

		public override void HandleMessage(Message msg)
		{
			try
			{
				switch (msg.What)
				{
					case 10100:
						var bundle = msg.Data;
						var messageText = bundle.GetString("filesend_message");
						var intent = (Intent)(bundle.GetParcelable("url"));

						// Grants are matched by URI path only, not by the whole URI.
						var grant = context.ContentResolver.PersistedUriPermissions.FirstOrDefault(x => x.Uri?.Path == intent.Data?.Path);
						// Persistable grants are taken only on KitKat or later; older versions
						// skip this.
						if (grant == null && Build.VERSION.SdkInt >= BuildVersionCodes.Kitkat)
						{
							context.ContentResolver.TakePersistableUriPermission(intent.Data, ActivityFlags.GrantReadUriPermission);
							context.ContentResolver.TakePersistableUriPermission(intent.Data, ActivityFlags.GrantWriteUriPermission);	// schreibberechtigung
						}

						break;
					default:
						Log.Warn(TAG, string.Format("Unknown msg.what value: {0} . Ignoring this message.", msg.What));
						break;
				}
			}
			catch (Exception e)
			{
				// don't allow any crash to propagate
				Log.Error(TAG + "0", e.Message);
			}
		}
	}
}
