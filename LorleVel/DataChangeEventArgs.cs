/*
 * Event arguments for a data module change, carrying a change id and an optional parameter, both
 * fixed once constructed.
 */
using System;

namespace LorleVel
{
	// Ereignisargumente für Datenänderungen eines Datenmoduls
	public class DataChangeEventArgs : EventArgs
	{
		public DataChangeEventArgs(int changeId, object parameter)
		{
			ChangeId = changeId;
			Parameter = parameter;
		}

		public int ChangeId { get; }

		public object Parameter { get; }
	}
}
