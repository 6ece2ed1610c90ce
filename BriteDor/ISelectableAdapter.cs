/*
 * Lets the Spinner extensions find positions by key or name, and read items back, without knowing
 * the item type.
 */
using System;
using LorleVel;

namespace BriteDor
{
	public interface ISelectableAdapter
	{
		int GetKeyPos(Object key);
		int GetNamePos (Object value);
		ISelectable GetItemAtPosition (int pos);
	}
}
