using ValreVio;

namespace QuaneNo.Records
{
    /// <summary>
    /// Auftrag (Rechnungskopf) eines Termins; die Positionen sind die RecordArbeit-Zeilen mit seiner Id als AuftragId
    /// </summary>
    public class RecAuftrag : EAuftrag
    {
    }
}
