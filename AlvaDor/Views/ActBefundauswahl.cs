/*
 * Activity for choosing a findings form: it reports its window id, loads the ActBefundauswahl
 * layout and keeps the options menu empty.
 */
using Android.App;

namespace AlvaDor.Views;

#region

using Android.Views;
using LorleVel;

#endregion

[Activity(Label = "Befundformulare", Icon = "@drawable/icon")]
public class ActBefundauswahl : ActivityDetailBase
{
  #region Implementation of BaseViewActivity

  public override int GetViewId()
  {
    return (int)UnitTypeDefs.Klassezeichnungen.KO_FENSTER_BEFUND_AUSWAHL;
  }

  protected override void LoadContentView()
  {
    SetContentView(Resource.Layout.ActBefundauswahl);
  }

  #endregion

  #region Implementation of IOsharpContextMenu

  /// <summary>
  /// Returns true without inflating anything, so no menu items appear.
  /// </summary>
  public override bool OnCreateOptionsMenu(IMenu? menu)
  {
    return true;
  }

  #endregion
}
