/*
 * Note list screen: selecting a note makes it the edit record, edit and add go through the
 * controller, and Next posts the notes and closes the screen.
 */
#region

using Android.App;
using AlvaDor.Engine;
using LorleVel;
using ValreVio;
using QuaneNo.Records;

#endregion

namespace AlvaDor.Views;

[Activity(Label = "Notizen", Icon = "@drawable/icon")]
public class ActNotiz : ActivityDetailBase
{
  #region Implementation of BaseViewActivity

  public override int GetViewId()
  {
    return (int)UnitTypeDefs.Klassezeichnungen.KO_FENSTER_NOTIZ;
  }

  protected override void LoadContentView()
  {
    SetContentView(Resource.Layout.ActNotiz);
  }

  protected override void ShowDetails(bool isSelected, object? selectedItem)
  {
    if (Ctrl?.SelectedDetailRecord is RecordNotiz record)
    {
      Ctrl.Dm?.DmObjekt?.DtNotiz.SetEditRecord(record);
      // In two-pane layout the detail pane is cleared with an empty fragment.
      if (IsDualPane)
      {
        var frDetails = FragmentEmpty.NewInstance();
        SwitchDetailsFragment(Resource.Id.details, frDetails);
      }
    }
  }

  protected override bool DoOnEdit()
  {
    return Ctrl!.DoEdit(GetViewId());
  }

  protected override bool DoOnAdd()
  {
    return Ctrl!.DoAdd(GetViewId(), 0);
  }

  protected override void DoOnNext()
  {
    Ctrl?.Dm?.DmObjekt?.DtNotiz.Post();
    Finish();
    // Only in order processing mode does the base class's next step run as well, after this screen
    // has been closed.
    if (Ctrl?.Bearbeitungsart == UnitTypeDefs.Bearbeitungsart.DBART_AUFTRAG)
    {
      base.DoOnNext();
    }
  }

  #endregion
}
