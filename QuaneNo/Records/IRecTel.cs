/*
 * Text getters, EnableChanging and DisableChanging switches, and a SetDatum setter.
 */
using System;
namespace QuaneNo.Records
{
    public interface IRecTel
    {
        string GetName();
        string GetObjekt();
        string GetAdresse();
        void EnableChanging();
        void DisableChanging();
        void SetDatum(DateTime datum);
    }
}
