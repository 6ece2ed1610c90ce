// Stand-in for AndroidX (AndroidX.Fragment.App.DialogFragment): no Android runs here; a fragment shown as the dialog
// it makes (OnCreateDialog, before its view, which becomes the dialog's content); shown when the fragment starts.
// When the dialog is dismissed the fragment goes: its back stack entry is popped, or it is removed.
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;

namespace AndroidX.Fragment.App
{
    public class DialogFragment : Fragment
    {
        int backStackId = -1;
        bool dismissed;

        public Dialog Dialog { get; private set; }

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Context);

        public void Show(FragmentManager manager, string tag)
        {
            dismissed = false;
            manager.BeginTransaction().Add(this, tag).Commit();
        }

        public int Show(FragmentTransaction transaction, string tag)
        {
            dismissed = false;
            transaction.Add(this, tag);
            backStackId = transaction.Commit();
            return backStackId;
        }

        public void Dismiss()
        {
            if (dismissed) return;
            dismissed = true;
            Dialog?.Dismiss();
            if (backStackId >= 0) FragmentManager.PopBackStack(backStackId);
            else FragmentManager.BeginTransaction().Remove(this).CommitAllowingStateLoss();
        }

        // the dialog was dismissed (a button, the back key): the fragment goes with it
        public virtual void OnDismiss(IDialogInterface dialog) => Dismiss();

        internal override LayoutInflater GetLayoutInflater(Bundle savedInstanceState)
        {
            Dialog = OnCreateDialog(savedInstanceState);
            Dialog.Dismissed += DialogDismissed;
            return LayoutInflater.From(Dialog.Context);
        }

        void DialogDismissed() => OnDismiss(Dialog);

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
            if (View != null) Dialog.SetContentView(View);
        }

        public override void OnStart()
        {
            base.OnStart();
            Dialog.Show();
        }

        // the fragment's view is destroyed: its dialog goes, without the fragment hearing of it
        internal void DestroyDialog()
        {
            if (Dialog == null) return;
            Dialog.Dismissed -= DialogDismissed;
            Dialog.Dismiss();
            Dialog = null;
        }
    }
}
