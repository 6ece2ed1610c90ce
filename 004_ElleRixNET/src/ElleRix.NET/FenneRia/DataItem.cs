namespace LorleVel
{
	// Eintrag einer Auswahlliste: angezeigter Text, hinterlegter Wert und der Datensatz, aus dem er stammt
	public class DataItem
	{
		public DataItem(string text, object data, IRec rec = null)
		{
			Text = text;
			Data = data;
			Rec = rec;
		}

		public string Text { get; set; }

		public object Data { get; }

		public IRec Rec { get; }

		public override string ToString()
		{
			return Text;
		}
	}
}
