// Stand-in for the Android platform (Android.App.Dialog, title): no Android runs here; the title the dialog's window
// shows above its content (the host prints it with the dialog).
namespace Android.App
{
    public partial class Dialog
    {
        internal string Title { get; private set; }

        /// <summary>
        /// Only stored; Android also sets the window's title.
        /// </summary>
        public void SetTitle(string title) => Title = title;
    }
}
