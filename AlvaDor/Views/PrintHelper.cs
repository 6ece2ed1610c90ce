/*
 * Routes PDF printing through an IStarPrinter, which CreateStarPrinter always supplies as a
 * DummyPrinter, so printing only shows a notice. PrintAndDelFile asks for instant printing and
 * deletion afterwards, and PrintFile asks for neither. HasStarPrinter returns false.
 */
using Android.App;
using Android.Widget;
using System.Collections.Generic;

using System;
using System.IO;
using LorleVel;
using static LorleVel.UnitTypeDefs;
using MeldaVex.PlattformExtensions;

namespace AlvaDor.Views
{
	public static class PrintHelper
	{
		private static IStarPrinter CreateStarPrinter()
		{
			return new DummyPrinter();
		}

		public static void PrintAndDelFile(Activity activity, FileInfo fi, List<string> thermalprops, DocToBmpDelegate docToBmp)
		{
			IStarPrinter printer = CreateStarPrinter();
			if (printer != null)
				printer.ThermalPrintPdf(activity, fi, true, true, thermalprops, docToBmp);
		}

		public static void PrintFile(Activity activity, FileInfo fi, List<string> thermalprops, DocToBmpDelegate docToBmp, Action<object> after)
		{
			IStarPrinter printer = CreateStarPrinter();
			if (printer != null)
				printer.ThermalPrintPdf(activity, fi, false, false, thermalprops, docToBmp);
		}

		public static bool HasStarPrinter()
		{
			bool found = false;
			return found;
		}
	}

	class DummyPrinter : IStarPrinter
	{
		Activity act;

		public void ThermalPrintPdf(object activity, FileInfo fi, bool instantprint, bool deleteAfterPrint, List<string> thermalprops, DocToBmpDelegate docToBmp)
		{
			// A null activity skips the callback, so nothing is shown and the file is not deleted;
			// an object that is not an Activity makes the cast throw.
			act = (Activity)activity;
			act?.RunOnUiThread(() =>
			{
				Toast.MakeText(act, "Aktuell ist noch keine direkte Druckerschnittstelle verfügbar!", ToastLength.Short).Show();
				// The deletion runs inside the UI-thread callback, after the notice is shown.
				if (deleteAfterPrint)
					File.Delete(fi.FullName);
			});
		}
	}
}
