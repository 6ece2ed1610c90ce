/*
 * Declares a thermal-print contract for a PDF file, where the caller supplies a DocToBmpDelegate
 * that turns the file at a given dpi into a list of objects. It also declares a view-model
 * contract with asynchronous reconnect and disconnect hooks.
 */
using System;
using System.Collections.Generic;

namespace LorleVel
{
    public delegate List<object> DocToBmpDelegate(double dpi, System.IO.FileInfo fi);

    // Definiert das Verhalten für Stardruckaktionen
    public interface IStarPrinter
    {
        void ThermalPrintPdf(Object activity, System.IO.FileInfo fi, bool instantprint, bool deleteAfterPrint, List<string> thermalprops,
            DocToBmpDelegate docToBmp);
    }

	public interface ISCViewModel : IViewModel
	{
        System.Threading.Tasks.Task OnReconnect();

        System.Threading.Tasks.Task OnDisconnect();
    }

}
