/*
 * Exception type that carries only a message and hands it to Exception unchanged.
 */
using System;

namespace LorleVel
{
	// Fehler der Programmlogik
	public class MhException : Exception
	{
		public MhException(string message) : base(message)
		{
		}
	}
}
