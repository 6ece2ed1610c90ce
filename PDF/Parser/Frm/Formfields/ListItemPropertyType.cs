using System.Dynamic;
using PDF.Parser.Interfaces;

namespace PDF.Parser.Frm.Formfields
{
  public enum ListItemPropertyType
  {
    Text1,
    Text2,
    CheckBox1,
    CheckBox2,
    // Namen, unter denen die Formularliste (FrmListView, AdpListView) die Spalten führt
    Left = Text1, Text = Text1, Right = Text2, CHBox1 = CheckBox1, CB1 = CheckBox1, CHBox2 = CheckBox2, CB2 = CheckBox2
  }



  public enum Orientation
  {
    Horizontal,
    Vertical
  }
}
