/*
 * Declares record queries as Load methods that take string keys and return an IRecordList, where
 * the same data is loaded per object id or per party id, plus FilterTable, which takes an already
 * loaded record list.
 */
using System.Collections.Generic;
using LorleVel;
using MeldaVex.DBConnection;

namespace PDF.Parser.Interfaces
{
    public interface IPdfSelector : IDataModul
    {
        IRecordList LoadJahresobjekte(string nummer, string name, string strasse);
        IRecordList LoadFeuerstaettenFromPartei(string parteiid);
        IRecordList LoadFeuerstaettenFromAll(string objektId);
        IRecordList LoadFeuerstaettenFromObjekt(string objektId);
        IRecordList LoadTerminErledigtFromPartei(string parteiid);
        IRecordList LoadTerminErledigtFromAll(string objektId);
        IRecordList LoadTerminErledigtFromObjekt(string objektId);
        IRecordList LoadParteien(string objektId);
        IRecordList LoadRauchfaengeFromAll(string objektId);
        IRecordList LoadRauchfaengeFromObjekt(string objektId);
        IRecordList LoadRauchfaengeFromPartei(string parteiId);
        /// <summary>
        /// This is the only Load method that needs a second argument, the formular name, besides
        /// the object id.
        /// </summary>
        IRecordList LoadLeistungenFromAll(string objektId, string formular);
        IRecordList LoadObjekte(string nummer);

        List<IRecBase> FilterTable(List<IRecBase> beforeList, string tablename, object vorlage);
    }
}
