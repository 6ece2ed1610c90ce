namespace LorleVel
{
	// Zwei Objekte, die zusammen an eine View übergeben werden
	public class TwoObjects
	{
		/// <summary>
		/// No type is fixed; receivers cast both values themselves.
		/// </summary>
		public object First { get; set; }

		public object Second { get; set; }
	}
}
