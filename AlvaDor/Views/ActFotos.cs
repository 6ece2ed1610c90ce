/*
 * Adds photos to a finding record that is tied to a chimney, fireplace or defect item handed over
 * through the controller. A three-button dialog lets the user take a new photo or pick an image,
 * which is kept in the shared FotoData. A separate dialog activity then asks for a name and a
 * note. Its answer returns through OnActivityResult to OnOk or OnCancel. OnOk compresses the image
 * into the app's picture folder, copies it into the media gallery and saves the finding with its
 * reference and file name. Screen orientation stays locked while the choice dialog is open.
 */
#region

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using AlvaDor.Engine;
using BraneRa;
using System;
using System.IO;
using System.Threading.Tasks;
using LorleVel;
using ValreVio;
using QuaneNo.Records;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using MeldaVex.PlattformExtensions;
using Xamarin.Essentials;
using Path = System.IO.Path;
using String = System.String;

#endregion

namespace AlvaDor.Views;

[Activity(Label = "Fotos")]
public class ActFotos : ActivityDetailBase, IInputDialogListener
{
  /// <summary>
  /// Request code passed to StartActivityForResult in OpenTextDialog and checked again in
  /// OnActivityResult.
  /// </summary>
  private const int KO_DIALOG_OK = 2;

  #region IInputDialogListener

  /// <summary>
  /// Runs after the name dialog confirms: the photo is written first so that SaveChanges can store
  /// its path, and the activity closes only when an item to attach the photo to is set.
  /// </summary>
  public async void OnOk(String bezeichnung, String notiz)
  {
    var fileResult = await SavePhotoAsync(notiz);
    SaveChanges(bezeichnung, notiz, fileResult);

    if (Ctrl!.Dm.DmObjekt.DtBefund.FotoData.ReferenzItem != null!)
    {
      Finish();
    }
  }

  /// <summary>
  /// Nothing is saved; as in OnOk, the activity closes only when a reference item exists.
  /// </summary>
  public void OnCancel()
  {
    if (Ctrl!.Dm.DmObjekt.DtBefund.FotoData.ReferenzItem != null!)
    {
      Finish();
    }
  }

  /// <summary>
  /// Gives the dialog listener this activity as its context.
  /// </summary>
  public Context Context => this;

  #endregion

  #region Overrides

  public override int GetViewId()
  {
    return (int)UnitTypeDefs.Klassezeichnungen.KO_FENSTER_FOTOS;
  }

  #endregion

  #region Implementation of BaseViewActivity

  protected override void OnCreate(Bundle? bundle)
  {
    base.OnCreate(bundle);
    try
    {
      Platform.Init(this, bundle);
      // The item handed over by the previous screen becomes the photo's reference; an object that
      // doesn't implement IFotosAttachable leaves it null.
      Ctrl!.Dm.DmObjekt.DtBefund.FotoData.ReferenzItem = Ctrl.ExchangeObject as IFotosAttachable;
      if (1.Equals(Ctrl.ExchangeState))
      {
        // flag require to add photo
        Ctrl.ExchangeState = null;
        DoOnAdd();
      }

      Ctrl.Dm.DmObjekt.DtBefund.FotoPath = GetFotoPath();
    }
    catch (Exception ex)
    {
      SingletonProvider<ErrorCollector>.Instance.Add(ex);
    }
  }

  private string GetFotoPath()
  {
    var fileDest = new Java.IO.File(GetExternalFilesDir(Android.OS.Environment.DirectoryPictures), "Appchim");
    if (!fileDest.Exists())
    {
      fileDest.Mkdirs();
    }

    return fileDest.AbsolutePath;
  }


  protected override void LoadContentView()
  {
    SetContentView(Resource.Layout.ActFoto);
  }

  protected override void DoOnNext()
  {
    Finish();
  }

  /// <summary>
  /// After a delete in two-pane layout, the detail pane is replaced by an empty fragment so that it
  /// no longer shows the removed record.
  /// </summary>
  protected override void DeleteConfirmed(object? sender, DialogClickEventArgs dialogClickEventArgs)
  {
    base.DeleteConfirmed(sender, dialogClickEventArgs);
    if (IsDualPane)
    {
      var frDetails = FragmentEmpty.NewInstance();
      SwitchDetailsFragment(Resource.Id.details, frDetails);
    }
  }

  /// <summary>
  /// Adding a photo always starts with the choice dialog; true reports the action as handled.
  /// </summary>
  protected override bool DoOnAdd()
  {
    DisplayPictureMessage();
    return true;
  }

  protected override void ShowDetails(bool isSelected, object? selectedItem)
  {
    try
    {
      // Only finding records become the edit record; other selections leave it unchanged.
      if (Ctrl?.SelectedDetailRecord is RecordBefund record)
      {
        Ctrl?.Dm?.DmObjekt?.DtBefund.SetEditRecord(record);
      }

      // In two-pane layout the detail fragment is shown only for a selection; in one-pane layout
      // the controller navigates onward from this window id.
      if (IsDualPane)
      {
        if (isSelected)
        {
          var frDetails = FragmentFotoDetail.NewInstance();
          SwitchDetailsFragment(Resource.Id.details, frDetails);
        }
      }
      else
      {
        Ctrl!.DoNext(GetViewId(), 0);
      }
    }
    catch (System.Exception e)
    {
      SingletonProvider<ErrorCollector>.Instance.Add(e);
    }
  }

  private void DisplayPictureMessage()
  {
    // Locked here and unlocked again by each of the three button handlers.
    this.LockScreenOrientation();

    var builder = new AlertDialog.Builder(this);
    builder.SetTitle("Foto speichern");
    builder.SetMessage("Neues Foto erstellen oder aus Gallerie laden?");
    builder.SetCancelable(true);
    builder.SetPositiveButton("Neues Foto", FotoErstellen);
    builder.SetNeutralButton("Foto laden", FotoLaden);
    builder.SetNegativeButton("Abbruch", FotoAbbruch);

    builder.Create();
    builder.Show();
  }

  private String PrepareDefaultText()
  {
    // Builds the proposed photo name from the reference type and today's date as yyyyMMdd. For
    // example, a chimney named F1 gives AGA_F1_ followed by the date. Defects use their number
    // instead of a name, and any other reference yields null.
    if (Ctrl!.Dm.DmObjekt.DtBefund.FotoData.ReferenzItem is ERauchfang rfang)
    {
      return "AGA_" + rfang.Bezeichnung + "_" + DateTime.Now.ToString("yyyyMMdd");
    }

    if (Ctrl!.Dm.DmObjekt.DtBefund.FotoData.ReferenzItem is EFeuerstaette fstte)
    {
      return "FST_" + fstte.Bezeichnung + "_" + DateTime.Now.ToString("yyyyMMdd");
    }

    if (Ctrl!.Dm.DmObjekt.DtBefund.FotoData.ReferenzItem is EMangel mangel)
    {
      return "MANGEL_" + mangel.Nummer + "_" + DateTime.Now.ToString("yyyyMMdd");
    }

    return null!;
  }

  private void OpenTextDialog(string vorgabe)
  {
    // The name dialog runs as its own activity; its answer arrives in OnActivityResult under
    // KO_DIALOG_OK.
    var intent = new Intent(this, typeof(DialogActivity));
    intent.PutExtra("title", "Bild speichern");
    intent.PutExtra("hint", "Name des Fotos");
    intent.PutExtra("defaultText", vorgabe);

    StartActivityForResult(intent, KO_DIALOG_OK);
  }


  protected override void OnActivityResult(int requestCode, Result resultCode, Intent? data)
  {
    base.OnActivityResult(requestCode, resultCode, data);
    // Other request codes and non-OK results are ignored; isOk defaults to false, which routes to
    // OnCancel.
    if (requestCode == KO_DIALOG_OK && resultCode == Result.Ok)
    {
      var isOk = data!.GetBooleanExtra("isOk", false);
      var bezeichnung = data.GetStringExtra("bezeichnung");
      var notiz = data.GetStringExtra("notiz");
      if (isOk)
      {
        OnOk(bezeichnung!, notiz!);
      }
      else
      {
        OnCancel();
      }
    }
  }


  private void FotoAbbruch(object? sender, DialogClickEventArgs e)
  {
    this.UnlockScreenOrientation();
  }

  private async void FotoLaden(object? sender, DialogClickEventArgs e)
  {
    this.UnlockScreenOrientation();

    // Null is passed to SetEditRecord and the edit record is read back; without one, the file
    // picker isn't opened.
    Ctrl!.Dm.DmObjekt.DtBefund.SetEditRecord(null!);
    if (Ctrl.Dm.DmObjekt.DtBefund.GetEditRecord() == null!)
    {
      return;
    }

    await SelectPhotoAsync();
  }

  private async void FotoErstellen(object? sender, DialogClickEventArgs e)
  {
    this.UnlockScreenOrientation();
    await TakePhotoAsync();
  }

  async Task TakePhotoAsync()
  {
    try
    {
      // A null result, when the camera is left without a photo, ends the flow quietly.
      var fotoFile = await MediaPicker.CapturePhotoAsync();
      if (fotoFile == null)
      {
        return;
      }

      _ = await fotoFile.OpenReadAsync();
      Ctrl!.Dm.DmObjekt.DtBefund.FotoData.FotoFile = fotoFile;
      OpenTextDialog(PrepareDefaultText());
    }
    catch (FeatureNotSupportedException)
    {
      // A missing camera, a missing permission and any other error each end in a long toast, and
      // nothing is stored.
      var toast = Android.Widget.Toast.MakeText(this, "Keine Kamera für dieses Gerät vorhanden",
                                                Android.Widget.ToastLength.Long);
      toast?.Show();
    }
    catch (PermissionException)
    {
      var toast = Android.Widget.Toast.MakeText(this, "Berechtigung für Kamera nicht gesetzt",
                                                Android.Widget.ToastLength.Long);
      toast?.Show();
    }
    catch (System.Exception ex)
    {
      var toast = Android.Widget.Toast.MakeText(this, $"Unbekannter Fehler: {ex.Message}",
                                                Android.Widget.ToastLength.Long);
      toast?.Show();
    }
  }


  private async Task SelectPhotoAsync()
  {
    try
    {
      // Limits the picker to image types; a cancelled pick returns null and ends the flow.
      var fotoFile = await FilePicker.PickAsync(new PickOptions
      {
        PickerTitle = "Please select a photo",
        FileTypes = FilePickerFileType.Images
      });
      if (fotoFile == null)
      {
        return;
      }

      _ = await fotoFile.OpenReadAsync();
      Ctrl!.Dm.DmObjekt.DtBefund.FotoData.FotoFile = fotoFile;
      OpenTextDialog(PrepareDefaultText());
    }
    catch (System.Exception ex)
    {
      var toast = Android.Widget.Toast.MakeText(this, $"Unbekannter Fehler: {ex.Message}",
                                                Android.Widget.ToastLength.Long);
      toast?.Show();
    }
  }


  async Task<FileResult> SavePhotoAsync(string notiz)
  {
    // The edit record is again obtained by passing null and reading it back. Its Id names the
    // file, so record 17 is written as 17.jpg in the Appchim folder.
    Ctrl!.Dm.DmObjekt.DtBefund.SetEditRecord(null!);
    var befund = Ctrl.Dm.DmObjekt.DtBefund.GetEditRecord();

    if (befund == null!)
    {
      return null!;
    }

    var fotoPath = GetFotoPath();
    var filePath = Path.Combine(fotoPath, $"{befund.Id}.jpg");
    // Without a captured or picked file there is nothing to save, and the caller gets null.
    if (Ctrl.Dm.DmObjekt.DtBefund.FotoData.FotoFile is not FileResult fileResult)
    {
      return null!;
    }

    using (var stream = await fileResult.OpenReadAsync())
    {
      using var newStream = File.OpenWrite(filePath);

      // The source image is compressed with the configured picture quality setting and written to
      // the target file; both streams are disposed when the block ends.
      await stream
            .CompressImage(Ctrl.DevInfo!.Config.AndroidSettings.BildQualitaet,
                           Ctrl!.DevInfo!.Config.AndroidSettings.BildQualitaet)
            .CopyToAsync(newStream);
    }

    // The gallery copy comes after the local file is complete, because it reads that file back.
    InsertImageIntoGallery(filePath, notiz);
    return new FileResult(filePath);
  }


  private void InsertImageIntoGallery(String filePath, string notiz)
  {
    try
    {
      // MediaStore columns: relative_path places the entry under Pictures/Appchim, and the note
      // becomes its description.
      var values = new ContentValues();
      values.Put("datetaken", Java.Lang.JavaSystem.CurrentTimeMillis());
      values.Put("mime_type", "image/jpeg");
      values.Put("_display_name", Path.GetFileName(filePath));
      values.Put("title", Path.GetFileName(filePath));
      values.Put("bucket_display_name", "Appchim");
      values.Put("description", notiz);
      values.Put("relative_path", "Pictures/Appchim");

      var resolver = ContentResolver;
      if (resolver != null)
      {
        // When the resolver or the insert yields null, no gallery copy is made and no error is
        // reported.
        var uri = resolver.Insert(MediaStore.Images.Media.ExternalContentUri, values);
        if (uri != null)
        {
          using var imageStream = resolver.OpenOutputStream(uri);
          using var fileStream = new FileStream(filePath, FileMode.Open);
          fileStream.CopyTo(imageStream!);
        }
      }
    }
    catch (System.Exception e)
    {
      // Gallery failures are logged only as warnings and shown as a toast; the local photo file
      // and the later record save go ahead.
      SingletonProvider<ErrorCollector>.Instance.Add(e, DalnoNor.MessageStatus.Warning);
      Android.Widget.Toast.MakeText(this, $"Fehler beim Schreiben in die Gallerie: {e.Message}",
                                    Android.Widget.ToastLength.Long)
           ?.Show();
    }
  }

  private void SaveChanges(string inputText, string notiz, FileResult file)
  {
    try
    {
      var befund = Ctrl!.Dm.DmObjekt.DtBefund.GetEditRecord();
      if (befund != null!)
      {
        befund.Art = "FOTO";
        befund.Jahr = (short)DateTime.Today.Year;
        // An empty name falls back to AppChim-Foto.
        befund.Name = String.IsNullOrEmpty(inputText) ? "AppChim-Foto" : inputText;
        befund.Notiz = notiz;
        // Names over 80 characters are cut to their first 80; PadRight has no effect here because
        // the length already exceeds 80, so a 95-character name becomes 80.
        if (befund.Name.Length > 80)
        {
          befund.Name = befund.Name.PadRight(80).Substring(0, 80);
        }

        var fotoAt = Ctrl!.Dm.DmObjekt.DtBefund.FotoData.ReferenzItem;
        if (fotoAt != null!)
        {
          // An item without an Id first receives the next database Id, so that the finding can
          // reference it.
          if (fotoAt.Id == null)
          {
            fotoAt.Id = Ctrl.DevInfo!.DbLoader.GetNextId();
          }

          befund.Referenzid = fotoAt.Id;
          // The photo name is also listed on the referenced item.
          fotoAt.AttachedFotos.Add(befund.Name);
          if (fotoAt.AuxilaryData != null!)
          {
            // A value such as "3" converts to 3; a value that doesn't convert to a short is
            // ignored, and Zuordnung stays unchanged.
            try
            {
              // jede referenz enthält einen zuordnung. ist in fotoAt.AuxilaryData abgelegt
              befund.Zuordnung = Convert.ToInt16(fotoAt.AuxilaryData);
            }
            catch
            {
              // ignore
            }
          }
          else if (fotoAt is ERauchfang)
          {
            // Without auxiliary data, the assignment follows the reference type: chimney,
            // fireplace or defect.
            befund.Zuordnung = (short)Fotozuordnung.FOTO_FANG;
          }
          else if (fotoAt is EFeuerstaette)
          {
            befund.Zuordnung = (short)Fotozuordnung.FOTO_FST;
          }
          else if (fotoAt is EMangel)
          {
            befund.Zuordnung = (short)Fotozuordnung.FOTO_MANGEL;
          }
        }

        // Stores the path returned by SavePhotoAsync, then saves the record.
        befund.SetDateiname(file.FullPath);
        Ctrl.Dm.DmObjekt.DtBefund.SaveRecord(befund);
      }
    }
    catch (System.Exception e)
    {
      SingletonProvider<ErrorCollector>.Instance.Add(e);
    }
  }

  #endregion
}
