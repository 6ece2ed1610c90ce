namespace MiraVex
{
	using System.Threading.Tasks;

	/// <summary>
	/// Transmission data structure
	/// </summary>
	public class TransmissionData
	{
		public object Data { get; set; } // the data to be transmitted

		/// <summary>
		/// Each instance starts with its own uncompleted source. Awaiting Successful.Task waits
		/// until a result is set.
		/// </summary>
		public TaskCompletionSource<bool> Successful { get; set; } = new TaskCompletionSource<bool>();
	}
}
