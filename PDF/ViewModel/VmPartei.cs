using PDF.Records.EntityEnhanced;
using PDF.Records.TableEnhanced;
using ValreVio;
using MeldaVex.DBConnection;
using MeldaVex.DBLoader;
using TableFactory = QuaneNo.Base.TableFactory;

namespace PDF.ViewModel
{
    /// <summary>
    /// ViewModel zum Bearbeiten einer Partei des Objekts mit ihrer Person und Anschrift (die Partei aus dem
    /// ExchangeObject des Controllers, sonst eine neue des Objekts, das der Controller bearbeitet)
    /// </summary>
    public class VmPartei : VmPersonBase
    {
        public VmPartei(DbController ctrl) : base(ctrl)
        {
        }

        /// <summary>
        /// Only Eingabe rows of Typ 1 or 17, sorted by WERT.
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

        /// <summary>nach der Person die Partei selbst; eine neue bekommt ihre Id und ihre Person</summary>
        protected override bool InternalPostData(IDataTransaction trans)
        {
            // The base store runs first and Person.SPerson.Id is read after it. If the base fails,
            // nothing of the Partei is posted.
            if (!base.InternalPostData(trans))
                return false;

            if (Person is PPartei partei && partei.UpdateState == RecordBase.UpdateStates.Inserted)
            {
                // Only a new Partei gets an Id and its Person link; an existing one keeps both.
                partei.Id = Controller.DevInfo.DbLoader.GetNextId(trans);
                partei.Person = Person.SPerson.Id;
            }

            // Posts the Partei record itself, new or changed. The message may be null if the
            // transaction recorded no exception.
            bool result = trans.PostUpdates(Person);
            if (!result)
                SetErrorMessage(trans.LastException?.Message);

            return result;
        }

        /// <summary>
        /// A new Partei belongs to the Objekt the controller edits and starts as Inserted.
        /// </summary>
        protected override IRecPersonHolder CreateNewPerson()
        {
            return new PPartei
            {
                Table = TableFactoryPdf.GetTableObjPartei(Controller.DevInfo.DbLoader.DbVersion),
                Objekt = Controller.Objekt,
                UpdateState = RecordBase.UpdateStates.Inserted
            };
        }
    }
}
