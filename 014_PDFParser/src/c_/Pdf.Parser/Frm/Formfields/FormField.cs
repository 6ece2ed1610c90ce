using System.Dynamic;
using PDF.Parser.Interfaces;

namespace PDF.Parser.Frm.Formfields
{
  public enum ListItemPropertyType
  {
    Text1,
    Text2,
    CheckBox1,
    CheckBox2
  }



  public enum Orientation
  {
    Horizontal,
    Vertical
  }
}
