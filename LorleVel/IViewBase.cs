using System;

namespace LorleVel
{
	// Defininiert die Form einer View für die Server/Controller
    // ViewBase -> EngineeringView
    // ViewBase -> Android.Support.V4.App.DialogFragment
	public interface IViewBase : IDisposable
	{
        /// <summary>
        /// Views are IDisposable, so whoever creates one must dispose it.
        /// </summary>
        void Show();
		bool ShowDlg();
		void ShowForResult(object context,int request);
		void Close();
	}
}
