/*
 * Signature of the handlers that receive BeforeLoadEventArgs before a list loads.
 */
namespace MeldaVex.DBConnection
{
    public delegate void BeforeLoadEventHandler(object sender, BeforeLoadEventArgs e);
}
