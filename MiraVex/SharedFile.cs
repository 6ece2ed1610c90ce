namespace MiraVex
{
	using System.Threading;

	/// <summary>
	/// To define object structure for static use.
	/// </summary>
	public class SharedFile
	{
		/// <summary>
		/// Not created here. It stays null until assigned, so waiting or signalling before then
		/// throws.
		/// </summary>
		public AutoResetEvent UriAvailableEvent; // the uri availability. Used for synchronization with consumer / producer.

		public TransmissionData ReceivingData = new TransmissionData(); //data received

		public TransmissionData SendingData = new TransmissionData(); // data to be sent to consumer.
	}
}
