// Stand-in for the Android platform (Android.App.Dialog): no Android runs here; a shown dialog is its window's decor
// view on the window manager; the back key cancels a cancelable dialog. A dialog fragment hears of its dismissal.
using Android.Content;
using Android.Views;

namespace Android.App
{
    public partial class Dialog : Java.Lang.Object, IDialogInterface
    {
        bool cancelable = true;

        public Dialog(Context context)
        {
            Context = context;
            Window = new Window(context) { Dialog = this };
        }

        public Context Context { get; }

        public Window Window { get; }

        public bool IsShowing { get; private set; }

        public void SetCancelable(bool flag) => cancelable = flag;

        public void SetContentView(View view) => Window.SetContentView(view);

        // for the dialog fragment that shows the dialog
        internal event System.Action Dismissed;

        // a tap outside is no input on this host; what is left is that a dialog canceled so is cancelable
        public void SetCanceledOnTouchOutside(bool cancel)
        {
            if (cancel) cancelable = true;
        }

        public virtual void Show()
        {
            if (IsShowing) return;
            WindowManager.AddView(Window.DecorView, Window.Attributes);
            IsShowing = true;
        }

        public void Dismiss()
        {
            if (!IsShowing) return;
            WindowManager.RemoveView(Window.DecorView);
            IsShowing = false;
            Dismissed?.Invoke();
        }

        public virtual void OnBackPressed()
        {
            if (cancelable) Dismiss();
        }

        IWindowManager WindowManager => (IWindowManager)Context.GetSystemService(Context.WindowService);
    }
}
