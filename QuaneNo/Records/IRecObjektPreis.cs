/*
 * Read-only set of per-Objekt values: Jahr, Modus, two month fields, Kunde, Preisklasse, Firma,
 * ObjGeb, Rabatt, and nullable Pauschalbetrag and Saldo; no member here can be set.
 */
using LorleVel;
using MeldaVex.DBConnection;

namespace QuaneNo.Records
{
    public interface IRecObjektPreis
    {
        short? Jahr { get; }
        short Modus { get; }
        short AbrMonat { get; }
        short ObjGebMonat { get; }
        string Objekt { get; }
        string Kunde { get; }
        short Preisklasse { get; }
        short Firma { get;}
        float ObjGeb { get; }
        float? Pauschalbetrag { get; }
        float Rabatt { get; }
        float? Saldo { get; }

    }
}
