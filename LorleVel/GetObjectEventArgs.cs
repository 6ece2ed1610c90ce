using System;

namespace LorleVel
{
	// Anforderung eines externen Objekts über Name und Id, der Empfänger setzt Value
	public class GetObjectEventArgs : EventArgs
	{
		public GetObjectEventArgs(string name, int? id)
		{
			Name = name;
			Id = id;
		}

		public string Name { get; }

		public int? Id { get; }

		/// <summary>
		/// Stays null unless a handler sets it.
		/// </summary>
		public object Value { get; set; }
	}
}
