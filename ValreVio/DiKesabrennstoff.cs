/*
 * Data item with one DbProperty string column beside the Id from DiId.
 */
using MeldaVex.DBConnection;

namespace ValreVio
{
    /// <summary>Enthaelt Brennstoffe für KESA-Anbindung</summary>
    public class DiKesabrennstoff : DiId
    {
        [DbProperty]
        public string Bezeichnung { get; set; }
    }
}
