namespace PDF.Parser.Frm
{
  public enum Validationtype
  {
    NONE,
    NUMBER,
    DATE,
    TIME,
    // Namen, unter denen das Eingabefeld (FrmEditText) die Prüfungen führt
    None = NONE, Number = NUMBER, Date = DATE, Time = TIME
  }
}
