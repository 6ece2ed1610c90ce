/*
 * Manages address book entries on top of the person view model: it loads lookup rows of types 1,
 * 17 and 45, exposes type 45 as categories, and creates records for the current database version's
 * table. Saving runs the base post first, then links a newly inserted record to its person id and
 * posts it.
 */
using System.Collections.Generic;
using System.Linq;
using PDF.Records;
using PDF.Records.EntityEnhanced;
using ValreVio;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using TableFactory = QuaneNo.Base.TableFactory;

namespace PDF.ViewModel
{
    public class VmAdressbuch : VmPersonBase
    {
        public VmAdressbuch(DbController ctrl) : base(ctrl)
        {
        }

        /// <summary>
        /// Filters the loaded rows again on every access and returns a new list each time.
        /// </summary>
        public IList<EEingabe> Adressbuchkategorien => Eingabe.Where(p => p.Typ == 45).ToList();

        protected override RecordList<EEingabe> LoadEingabe()
        {
            RecordList<EEingabe> result = new RecordList<EEingabe>(DbConn, TableFactory.GetTableEingabe(Controller.DevInfo.DbLoader.DbVersion))
            {
                Table =
                {
                    SqlOrder = "ORDER BY WERT",
                    // ReSharper disable once StringLiteralTypo
                    SqlCondition = "WHERE Typ=1 OR Typ=17 OR Typ=45"
                }
            };

            result.Load();
            return result;
        }

        protected override bool InternalPostData(IDataTransaction trans)
        {
            if (!base.InternalPostData(trans))
                return false;

            // Only records being inserted get their ids set, and only after the base post has
            // succeeded.
            if (Person is PAdressbuch adressbuch && adressbuch.UpdateState == RecordBase.UpdateStates.Insert)
            {
                adressbuch.Id = Person.SPerson.Id;
                // Mobile database versions leave Personhistoryid unset.
                if (!Controller.DevInfo.DbLoader.DbVersion.Mobile)
                    adressbuch.Personhistoryid = Person.SPerson.Id;
                    
                adressbuch.Person = Person.SPerson.Id;
            }

            bool result = trans.PostUpdates(Person);
            // On failure, the transaction's last exception message is reported, or null if there
            // is none.
            if (!result)
                SetErrorMessage(trans.LastException?.Message);
                
            return result;
        }

        protected override IRecPersonHolder CreateNewPerson()
        {
            PAdressbuch result = new PAdressbuch { Table = TableFactory.GetTableAdressbuch(Controller.DevInfo.DbLoader.DbVersion) };
            return result;
        }
    }
}
