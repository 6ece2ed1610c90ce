/*
 * Wraps an Android Intent together with the Context it was built from, so that code holding only
 * the LorleVel.IViewBase view interface can launch it. Show and ShowDlg start it through that
 * stored context. ShowForResult starts it from an Activity or AndroidX Fragment passed in as an
 * object, so the result goes back to that caller.
 */
using Android.Content;
using AndroidX.Fragment.App;
using BraneRa;

namespace AlvaDor.Views
{
    /// <summary>
    /// This One not dependent from Base Class
    /// </summary>
    public sealed class AppChimIntent : Intent, LorleVel.IViewBase
    {
        /// <summary>
        /// Set by every constructor; Show and ShowDlg launch through this context, not through one
        /// supplied by the caller.
        /// </summary>
        private readonly Context appContext;

        /// <summary>
        /// Uses the Intent copy constructor, so action, data and extras come from the given intent.
        /// </summary>
        public AppChimIntent(Context context, Intent intent) : base(intent)
        {
            appContext = context;
        }

        public AppChimIntent(Context context, global::System.Type type) : base(context, type)
        {
            appContext = context;
        }

        public AppChimIntent(Context context, string action) : base(action)
        {
            appContext = context;
        }

        public AppChimIntent(Context context, string action, global::Android.Net.Uri uri) : base(action, uri)
        {
            appContext = context;
        }

        public AppChimIntent(Context context) : base()
        {
            appContext = context;
        }


        public void Show()
        {
            appContext.StartActivity(this);
        }

        /// <summary>
        /// Starts the activity exactly as Show does and returns false without waiting for any
        /// outcome.
        /// </summary>
        public bool ShowDlg()
        {
            appContext.StartActivity(this);
            return false;
        }

        public void ShowForResult(object currentActivity, int request)
        {
            // Any other object type, including null, matches neither check and nothing is started.
            if(currentActivity is Android.App.Activity)
            {
                ((Android.App.Activity)currentActivity).StartActivityForResult(this, request);
            }
            else if(currentActivity is AndroidX.Fragment.App.Fragment)
            {
                ((AndroidX.Fragment.App.Fragment)currentActivity).StartActivityForResult(this, request);
            }
        }
        public void Close()
        {
        }

    }
}
