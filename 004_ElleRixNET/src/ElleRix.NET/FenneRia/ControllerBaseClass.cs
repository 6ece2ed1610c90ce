using System;

namespace LorleVel
{
	// Basis aller Controller: hält den Plattformadapter und verteilt Änderungsmeldungen
	public class ControllerBase
	{
		public delegate void NotifyChangeEventHandler(object sender, NotifyChangeEventArgs e);

		public class NotifyChangeEventArgs : EventArgs
		{
			public NotifyChangeEventArgs(int changeId, object parameter)
			{
				ChangeId = changeId;
				Parameter = parameter;
			}

			public int ChangeId { get; }

			public object Parameter { get; }
		}

		public ControllerBase(IPlattformAdapter plattformAdapter)
		{
			PlattformAdapter = plattformAdapter;
		}

		public IPlattformAdapter PlattformAdapter { get; }

		public event NotifyChangeEventHandler OnNotifyChange;

		public void InvokeNotifyChange(int changeId, object parameter = null)
		{
			OnNotifyChange?.Invoke(this, new NotifyChangeEventArgs(changeId, parameter));
		}
	}
}
