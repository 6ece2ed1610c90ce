using System;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Util;
using AndroidX.Core.Content;
using ZenveDex;
using static AndroidX.Core.App.ActivityCompat;

namespace MiraVex
{
	public static class SharedContentServiceHelpers
	{
		public static bool HasPermissionToRunSharedContentService(this Context context)
		{
			// Same permission name that StartService checks and requests; keep the strings in
			// step.
			return ContextCompat.CheckSelfPermission(context, "beldadex.appchim.REQUEST_FILE") == Permission.Granted;
		}

		/// <summary>
		/// Creates an intent for the ContentProviderService.
		/// </summary>
		/// <returns>The intent to bind service.</returns>
		/// <param name="context">Context.</param>
		public static Intent CreateIntentToBindService(Context context)
		{
			// Returns null when the service package is not installed, so callers must check before
			// binding.
			if (FileSharingServiceInstalled(context))
				return CreateIntentForServiceInternal();
			else
				return null;
		}

		static Intent CreateIntentForServiceInternal()
		{
			var intent = new Intent();
			var serviceComponentName = new ComponentName("beldadex.appchim", "beldadex.appchim.ContentProviderService");
			intent.SetComponent(serviceComponentName);
			return intent;
		}

		public static bool FileSharingServiceInstalled(this Context context)
		{
			if (context == null)
				throw new NullReferenceException("Must provide a valid Android context.");

			var serviceIntent = CreateIntentForServiceInternal();
			// True when at least one service resolves for the explicit component of the intent.
			return context.PackageManager.QueryIntentServices(serviceIntent, PackageInfoFlags.MatchDefaultOnly).Count > 0;
		}

		/// <summary>
		/// A sharecontent activity can, but doesn't have to start this service.
		/// </summary>
		/// <returns><c>true</c>, if binding the  service was created, <c>false</c> otherwise.</returns>
		/// <param name="act">Activity.</param>
		public static bool StartService(this ISharedContentActivity act)
		{
			// Checked first, so no permission is requested for a service that is not installed.
			if (!FileSharingServiceInstalled(act.ApplicationContext))
			{
				return false;
			}
			// Without the permission nothing is bound. The request below is made only when act is
			// a real Activity, and its answer arrives with request code 8000.
			if (ContextCompat.CheckSelfPermission(act.ApplicationContext, "beldadex.appchim.REQUEST_FILE") == Permission.Granted)
			{
				// To send messages to a service we need a Messenger
				// set the message reciever which expects the message we retrieve the result in
				if (AndroidContentConnection.Instance.MessageReceiver == null)
					AndroidContentConnection.Instance.MessageReceiver = new Messenger(new MainActivityMessageHandler(act.ApplicationContext));

				// bind to the service
				if (act.intentToBindService == null)
					act.intentToBindService = CreateIntentToBindService(act.ApplicationContext);
				// This will start the file sharing service
				act.ApplicationContext.BindService(act.intentToBindService, AndroidContentConnection.Instance, Bind.AutoCreate);
				Log.Debug("SharedContentActivity", "BindService has been called.");
				// True only means BindService was called. Binding is asynchronous, so the
				// connection may not exist yet.
				return true;
			}
			else
			{
				// Permission to use the file sharing service has not been granted. Request it.
				if (act is Android.App.Activity activity)
					RequestPermissions(activity, new string[] { "beldadex.appchim.REQUEST_FILE" }, 8000);
				Log.Error("SharedContentActivity", "No permissions to use the service beldadex.appchim.");
				return false;
			}
		}
	}
}
