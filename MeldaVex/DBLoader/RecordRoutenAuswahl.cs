/*
 * A RecordKennung with a Checked flag for marking it as selected.
 */
using LorleVel;
using MeldaVex.DBConnection;

namespace MeldaVex.DBLoader;

public class RecordRoutenAuswahl : RecordKennung
{
    public bool Checked { get; set; }
}
