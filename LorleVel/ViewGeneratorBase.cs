using System.Collections.Generic;

namespace LorleVel
{
	// Erzeugt die Views der Plattform zu den View-Ids des Controllers
	public abstract class ViewGeneratorBase
	{
		// View zur View-Id, die der Controller anzeigt
		public abstract IViewBase CreateView(ControllerBase controller, int viewId);

		// Aufruf einer Activity oder App mit Parametern
		public abstract IViewBase CreateIntent(object context, int viewId, Dictionary<string, object> intentParams, object uri);

		// 1 = die aufgerufene App ist vorhanden
		public abstract int CheckIntent(object context, int viewId, object uri);

		/// <summary>
		/// Parameters are typed object, so each platform casts them to its own activity, result and
		/// data types.
		/// </summary>
		public abstract void OnResult(object activity, int requestCode, object resultCode, object data);

		public abstract void SendBroadcast(object context, IViewBase intent);

		public abstract void RunApplication(object runParam);

		public abstract void ShowMessage(string message, string caption, UnitTypeDefs.MessageTyp messageTyp);

		/// <summary>
		/// The three Start methods share the actionId/actionParam signature; what an id means is
		/// decided by each platform implementation.
		/// </summary>
		public abstract void StartAsyncTask(int actionId, object actionParam);

		public abstract void StartExternal(int actionId, object actionParam);

		public abstract void StartService(int actionId, object actionParam);
	}
}
