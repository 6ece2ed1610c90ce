using System;

namespace MeldaVex.DBConnection
{
	/// <summary>
	/// specialized object to handle an unknown data field
	/// </summary>
	[Serializable()]
	public class DataField
	{
		/// <summary>
		/// Name of the load field
		/// </summary>
		public String Name { get; set; }
		/// <summary>
		/// Value of the loaded field
		/// </summary>
		public Object Value { get; set; }
	}
}
