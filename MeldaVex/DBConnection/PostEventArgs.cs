using System;

namespace MeldaVex.DBConnection
{
	/// <summary>
	/// Computing arguments for the IWorkingDataTransaction.PostEvent
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public class PostEventArgs<T> : EventArgs
	{
		/// <summary>
		/// Both values are stored as given; neither property can change after construction.
		/// </summary>
		public PostEventArgs(IDataTransaction transaction, T record)
		{
			Transaction = transaction;
			Record = record;
		}

		public IDataTransaction Transaction { get; }
		public T Record { get; }
	}
}
