/*
 * Forms the base of all controllers. The constructor relays the platform adapter's change events
 * through its own OnNotifyChange. HandleAction runs the overridable InternalHandleAction against a
 * HandleActionResult, shows any message through the view generator, and turns exceptions into an
 * error message with a false result. The data provider and view models are built lazily by
 * overridable factory methods, and view models are cached by id. Views answer data requests by
 * clearing Ok on the shared event args.
 */
using System;
using System.Collections.Generic;
using LorleVel.MVC;

namespace LorleVel
{
	// Basis aller Controller: hält Plattformadapter, View-Generator, Datenmodule und ViewModels und verteilt Aktionen und Änderungsmeldungen
	public partial class ControllerBase
	{
		#region Ereignisse
		public delegate void NotifyChangeEventHandler(object sender, NotifyChangeEventArgs e);

		public delegate void DataRequestEventHandler(object sender, DataRequestEventArgs e);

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

		// Anfrage an die Views: eine View prüft ihre Daten und meldet Ok oder eine Meldung
		public class DataRequestEventArgs : EventArgs
		{
			public DataRequestEventArgs(int changeId)
			{
				ChangeId = changeId;
				// Starts as Ok so that a request with no subscriber passes. Handlers run in turn,
				// and the last value any of them writes wins.
				Ok = true;
			}

			public int ChangeId { get; }

			public bool Ok { get; set; }

			public string Message { get; set; }
		}

		public event NotifyChangeEventHandler OnNotifyChange;

		public event DataRequestEventHandler OnDataRequest;
		#endregion Ereignisse

		#region Felder
		private IDataModulProvider dataProvider;
		private readonly Dictionary<int, IViewModel> viewModels = new Dictionary<int, IViewModel>();
		#endregion Felder

		#region Konstruktoren
		public ControllerBase(IPlattformAdapter plattformAdapter, ViewGeneratorBase viewGenerator = null)
		{
			PlattformAdapter = plattformAdapter;
			ViewGenerator = viewGenerator;
			if (plattformAdapter != null)
				plattformAdapter.OnNotifyChange += (sender, e) => OnNotifyChange?.Invoke(sender, e);
		}
		#endregion Konstruktoren

		#region Eigenschaften
		public IPlattformAdapter PlattformAdapter { get; }

		public ViewGeneratorBase ViewGenerator { get; }

		/// <summary>
		/// Created lazily. The base CreateDataProvider returns null, which is not cached, so each
		/// access calls the factory again.
		/// </summary>
		public IDataModulProvider DataProvider => dataProvider ?? (dataProvider = CreateDataProvider(this));

		// Objekt, das zwischen zwei Views weitergegeben wird
		public object ExchangeObject { get; set; }

		public object ExchangeState { get; set; }
		#endregion Eigenschaften

		#region Aktionen
		public bool HandleAction(int actionId, object actionParam)
		{
			var result = new HandleActionResult { Id = actionId, IsSuccess = true };
			try
			{
				var handled = InternalHandleAction(actionId, actionParam, ref result);
				// The message is shown even when the action failed or was not handled. An
				// exception thrown while showing it goes to HandleException.
				if (!string.IsNullOrEmpty(result.Message))
					DisplayMessage(result.Message, "", result.MessageTyp);
				// True only when the override handled the action and left IsSuccess set. For
				// example, handled true with IsSuccess false gives false.
				return handled && result.IsSuccess;
			}
			catch (Exception exception)
			{
				return HandleException(exception);
			}
		}

		protected virtual bool InternalHandleAction(int actionId, object actionParam, ref HandleActionResult actionResult)
		{
			return false;
		}

		public bool HandleException(Exception exception)
		{
			return InternalHandleException(exception);
		}

		protected virtual bool InternalHandleException(Exception exception)
		{
			// Without a ViewGenerator the message is dropped, and false is still returned.
			DisplayMessage(exception.Message, "Fehler", UnitTypeDefs.MessageTyp.Error);
			return false;
		}

		public void DisplayMessage(string message, string caption = "", UnitTypeDefs.MessageTyp messageTyp = UnitTypeDefs.MessageTyp.Info)
		{
			ViewGenerator?.ShowMessage(message, caption, messageTyp);
		}
		#endregion Aktionen

		#region Datenmodule und ViewModels
		protected virtual IDataModulProvider CreateDataProvider(ControllerBase controllerBase)
		{
			return null;
		}

		public IViewModel GetViewModel(int modelId)
		{
			// A null from AddViewModel is not stored, so an unknown id calls the factory again on
			// each lookup.
			if (!viewModels.TryGetValue(modelId, out var model))
			{
				model = AddViewModel(modelId);
				if (model != null)
					viewModels[modelId] = model;
			}
			return model;
		}

		protected virtual IViewModel AddViewModel(int modelId)
		{
			return null;
		}
		#endregion Datenmodule und ViewModels

		#region Meldungen
		public void InvokeNotifyChange(int changeId, object parameter = null)
		{
			// The sender here is the controller, unlike relayed adapter events, which keep the
			// adapter's sender.
			OnNotifyChange?.Invoke(this, new NotifyChangeEventArgs(changeId, parameter));
		}

		// true, wenn keine View die Anfrage abgelehnt hat
		public bool InvokeDataRequest(DataRequestEventArgs e)
		{
			OnDataRequest?.Invoke(this, e);
			return e.Ok;
		}
		#endregion Meldungen
	}
}
