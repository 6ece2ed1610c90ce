/*
 * Groups an item-selection event: its arguments carry a selected flag and index, and a matching
 * handler delegate is declared.
 */
using System;

namespace AlvaDor.Engine
{
	public class UnitPublicClasses
	{
		public class ItemSelectedEventArgs : EventArgs
		{
			public ItemSelectedEventArgs(bool isSelected, int selectedIndex)
			{
				IsSelected = isSelected;
				SelectedIndex = selectedIndex;
			}
			public bool IsSelected { get; }
			public int SelectedIndex { get; }
		}

		public delegate void ItemSelectedEventHandler(object sender, ItemSelectedEventArgs e);
	}
}
