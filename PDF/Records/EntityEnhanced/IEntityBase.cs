using MeldaVex.DBConnection;

namespace PDF.Records.EntityEnhanced
{
    // erweiterte Entität für die Formulare: ein Datensatz mit Id
    public interface IEntityBase : IRecId, IRecBase
    {
    }
}
