/*
 * Data module returning an amount and a surcharge per Erschwernis key.
 */
using LorleVel;

namespace MeldaVex.DBLoader
{
    public interface IDataErschwernisse : IDataModul
    {
        double GetErschwernisBetrag(string erschwernis);
        float GetErschwernisZuschlag(string erschwernis);
    }
}
