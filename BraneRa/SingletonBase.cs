using System;
using System.Reflection;

namespace BraneRa
{
	/// <summary>
	/// von http://csharpindepth.com/Articles/General/Singleton.aspx Version4, schöne lazy Implementation für Klassen ohne parameterlosen Konstruktor
	/// Die Klasse die den Singleton beinhaltet, kann selbst wie jede andere Klasse genutzt werden, es geht aber zusätzlich über Singleton<Klassenname>.Instance.
	/// die Methode CheckInitialization() muss explizit aufgerufen werden, wenn sich noch nicht referenziert ist. CheckInitialization wirft ein Fehler, wenn der Konstruktor einen Fehler schmeißt
	/// Falls ein Konverter zur Invarianten-Cultur notwendig ist, kann eine Invariantclass<Klassenname> angelegt werden, die eine Klasse überschreibt und von ihr erbt.
	/// Achtung: xml-serialisierung/deserialisierung kann nicht Vererbung, d.h. Invariantclass muss dann für xml-Serialisierung neu erstellt werden
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public class SingletonBase<T> where T : class
	{
		public static void CheckInitialization()
		{
			if (InitializationException != null)
				throw InitializationException;
		}

		public static Exception InitializationException
		{
			get { return SingletonCreator.s_InitializationException; }
		}

		public static T Instance
		{
			get { return SingletonCreator.s_Instance; }
		}

		private class SingletonCreator
		{
			internal static readonly Exception s_InitializationException;
			internal static readonly T s_Instance;

			/// <summary>
			/// Runs once, on first access to Instance or InitializationException. The nested class
			/// defers construction until then.
			/// </summary>
			static SingletonCreator()
			{
				try
				{

					Type type = typeof(T);
					ConstructorInfo cons = null;

					// A non-public parameterless constructor is tried first, then a public one.
					// DeclaredOnly limits the search to constructors declared on T itself.
					cons = type.GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);

					if (cons == null)
						cons = type.GetConstructor(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);

					
					// If no constructor was found, this throws, and the exception is stored below.
					object o = cons.Invoke(null);
					s_Instance = o as T;

				}
				catch (Exception e)
				{
					s_Instance = null;
					// Invoke wraps constructor failures in TargetInvocationException, so the inner
					// exception is stored when present.
					s_InitializationException = e.InnerException ?? e;
				}
			}
		}
	}
}
