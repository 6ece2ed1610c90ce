/*
 * Wraps a Dictionary behind a ReaderWriterLockSlim, so many threads may read at once while each
 * write holds the lock alone. It offers only index get and set, ContainsKey and TryGetValue, with
 * no removal.
 */
using System.Collections.Generic;
using System.Threading;

namespace MiraVex
{
	///<summary> Implements a synchronized dictionary. </summary>
	public class SynchronizedDictionary<TKey, TValue>
	{
		private readonly Dictionary<TKey, TValue> dictionary = new Dictionary<TKey, TValue>();
		private readonly ReaderWriterLockSlim readerWriterLock = new ReaderWriterLockSlim();

		///<summary>Implements the index element get and set methods. </summary>
		///<param name="key"></param>
		public TValue this[TKey key]
		{
			// A missing key throws KeyNotFoundException from the inner dictionary, and the finally
			// block still releases the read lock.
			get
			{
				readerWriterLock.EnterReadLock();
				try
				{
					return dictionary[key];
				}
				finally
				{
					readerWriterLock.ExitReadLock();
				}
			}
			// Adds the key, or overwrites its value if the key already exists.
			set
			{
				readerWriterLock.EnterWriteLock();
				try
				{
					dictionary[key] = value;
				}
				finally
				{
					readerWriterLock.ExitWriteLock();
				}
			}
		}

		public bool ContainsKey(TKey key)
		{
			readerWriterLock.EnterReadLock();
			try
			{
				return dictionary.ContainsKey(key);
			}
			finally
			{
				readerWriterLock.ExitReadLock();
			}
		}

		public bool TryGetValue(TKey key, out TValue value)
		{
			readerWriterLock.EnterReadLock();
			try
			{
				return dictionary.TryGetValue(key, out value);
			}
			finally
			{
				readerWriterLock.ExitReadLock();
			}
		}
	}
}
