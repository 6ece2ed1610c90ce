#region

using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;

#endregion

namespace AlvaDor.Views;

/// <summary>
/// Eingabe eines Namens (Vorgabe: Extra "defaultText", Hinweis: "hint") und einer Notiz; das Ergebnis gibt
/// "isOk", "bezeichnung" und "notiz" an die aufrufende Activity zurück
/// </summary>
[Activity(Label = "Eingabe")]
public class DialogActivity : Activity
{
  protected override void OnCreate(Bundle? bundle)
  {
    base.OnCreate(bundle);
    SetContentView(Resource.Layout.ActDialog);

    // Without a "title" extra, the label from the Activity attribute stays.
    Title = Intent?.GetStringExtra("title") ?? Title;
    FindViewById<TextView>(Resource.Id.tvTitel)!.Text = Intent?.GetStringExtra("hint");
    var edBezeichnung = FindViewById<EditText>(Resource.Id.edBezeichnung)!;
    edBezeichnung.Text = Intent?.GetStringExtra("defaultText");
    var edNotiz = FindViewById<EditText>(Resource.Id.edNotiz)!;

    FindViewById<Button>(Resource.Id.btnSave)!.Click += (sender, e) => Close(true, edBezeichnung.Text, edNotiz.Text);
    FindViewById<Button>(Resource.Id.btnCancel)!.Click += (sender, e) => Close(false, null, null);
  }

  /// <summary>
  /// Sends Result.Ok for both save and cancel, so the caller has to read "isOk" to tell them apart.
  /// On cancel, "bezeichnung" and "notiz" are null.
  /// </summary>
  private void Close(bool isOk, string? bezeichnung, string? notiz)
  {
    var data = new Intent();
    data.PutExtra("isOk", isOk);
    data.PutExtra("bezeichnung", bezeichnung);
    data.PutExtra("notiz", notiz);
    SetResult(Result.Ok, data);
    Finish();
  }
}
