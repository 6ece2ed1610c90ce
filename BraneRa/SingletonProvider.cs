using System;

namespace BraneRa
{
	public sealed class SingletonProvider<T> where T : new()
	{
		private SingletonProvider()
		{
		}

		public static void CheckInitialization()
		{
			if (InitializationException != null)
				throw InitializationException;
		}

		/// <summary>
		/// InitializationException == null if everything is OK.
		/// Otherwise - contains a valid exception of singleton initialization.
		/// </summary>
		public static Exception InitializationException
		{
			get { return SingletonCreator.SInitializationException; }
		}

		//where T : new() constraint ensures default public { } constructor
		public static T Instance
		{
			get { return SingletonCreator.SInstance; }
		}

		private class SingletonCreator
		{
			internal static readonly Exception SInitializationException;
			internal static readonly T SInstance;

			/// <summary>
			/// Constructs T once, on first access to Instance or InitializationException.
			/// </summary>
			static SingletonCreator()
			{
				try
				{
					SInstance = new T();
				}
				catch (Exception e)
				{
					// After a failed construction, Instance stays default(T) for the rest of the
					// process.
					SInstance = default(T);
					SInitializationException = e.InnerException;
				}
			}
		}
	}
}
