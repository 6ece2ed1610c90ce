using System.Collections.Generic;
using System.Linq;
using PDF.Records.EntityEnhanced;
using ValreVio;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using TableFactory = QuaneNo.Base.TableFactory;

namespace PDF.ViewModel
{
    /// <summary>
    /// ViewModel zum Bearbeiten einer Person mit Anschrift (die Person aus dem ExchangeObject des Controllers, sonst eine
    /// neue); Auswahllisten aus den Eingaben (Typ 1 und 17)
    /// </summary>
    public class VmPerson : VmPersonBase
    {
        public VmPerson(DbController ctrl) : base(ctrl)
        {
        }

        /// <summary>
        /// Same selection as VmPartei: Eingabe rows of Typ 1 or 17, ordered by WERT.
        /// </summary>
        protected override RecordList<EEingabe> LoadEingabe()
        {
            RecordList<EEingabe> result = new RecordList<EEingabe>(DbConn, TableFactory.GetTableEingabe(Controller.DevInfo.DbLoader.DbVersion))
            {
                Table =
                {
                    SqlOrder = "ORDER BY WERT",
                    SqlCondition = "WHERE Typ=1 OR Typ=17"
                }
            };

            result.Load();
            return result;
        }

        protected override IRecPersonHolder CreateNewPerson()
        {
            // Unlike a new Partei, a new PPerson gets only its table; no UpdateState or Objekt is
            // set here.
            return new PPerson { Table = TableFactory.GetTablePerson(Controller.DevInfo.DbLoader.DbVersion) };
        }
    }
}
