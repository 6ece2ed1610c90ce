namespace LorleVel
{
	// Eintrag einer Auswahlliste: angezeigter Text, hinterlegter Wert und der Datensatz, aus dem er stammt
	public class DataItem : ISelectable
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

		// Schlüssel ist der hinterlegte Wert, Name der angezeigte Text
		public object GetKey()
		{
			// The key is Data, not Text, so two items with equal text stay distinct.
			return Data;
		}

		public object GetName()
		{
			return Text;
		}

		public override string ToString()
		{
			// Lists that show items through ToString display Text.
			return Text;
		}
	}
}
