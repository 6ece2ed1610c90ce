/*
 * Shows a two-field text dialog from an inflated layout and reports the entered texts, or a
 * cancel, to a listener. The listener supplies the context, which must be an Activity for anything
 * to appear. Orientation is locked when the dialog opens and unlocked in both button handlers, so
 * it stays fixed while the dialog is up.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace MeldaVex.PlattformExtensions;

public class TextInputDialog
{
    private IInputDialogListener dialogListener;
    private EditText? edBezeichnung;
    private EditText? edNotiz;
    
    public TextInputDialog(IInputDialogListener context)
    {
        this.dialogListener = context;
    }

    /// <summary>
    /// Title and message come from the arguments; vorgabe is not used. If the context is not an
    /// Activity, the method returns before any view is built, and the orientation lock was skipped
    /// too because the helper ignores null.
    /// </summary>
    public void OpenTextDialog(string title, string message, string vorgabe)
    {
        MdAndroidHelper.LockScreenOrientation(dialogListener.Context as Activity);

        AlertDialog.Builder? alert = new AlertDialog.Builder(dialogListener.Context);
        alert.SetTitle(title);
        alert.SetMessage(message);

        var act = dialogListener.Context as Activity;
        if (act == null)
            return;
        
        View? viewInflated = LayoutInflater.From(dialogListener.Context)?.Inflate(Resource.Layout.FotoSaveAlertDialog, act?.FindViewById<ViewGroup>(Android.Resource.Id.Content), false);
        edBezeichnung = viewInflated!.FindViewById<EditText>(Resource.Id.edBezeichnung);
        edNotiz = viewInflated.FindViewById<EditText>(Resource.Id.edNotiz);            
        alert.SetView(viewInflated);
        alert.SetCancelable(false);
        
        alert.SetPositiveButton("Ok", OkClicked);
        alert.SetNegativeButton("Cancel", CancelClicked);
        
        // Stellt sicher, dass der Ausdruck im UI-Thread läuft.
        act.RunOnUiThread(() => { alert.Show();});
    }
    
    private void CancelClicked(object? sender, DialogClickEventArgs dialogClickEventArgs)
    {
        MdAndroidHelper.UnlockScreenOrientation(dialogListener.Context as Activity);
        
        dialogListener.OnCancel();
    }

    private void OkClicked(object? sender, DialogClickEventArgs dialogClickEventArgs)
    {
        MdAndroidHelper.UnlockScreenOrientation(dialogListener.Context as Activity);

        // Relies on OpenTextDialog having set both fields. The first field's text goes to the
        // bezeichnung parameter and the second to name.
        dialogListener.OnOk(edBezeichnung.Text, edNotiz.Text);
    }
}

public interface IInputDialogListener
{
    void OnOk(string bezeichnung, string name);
    void OnCancel();
    Context? Context { get; }
}
