/*
 * Extends the EAdressbuch record with three sub-records, for person, address and place, each
 * created on first access and registered with the base class under a fixed name. The
 * RegisterSubRecord override keeps the three fields in step with whatever is registered under
 * those names, so registered sub-records and lazily created ones end up in the same fields.
 * SetPersonId lets an IRecPersonHolder caller set the Person reference. ToString combines the
 * designation with the person's search name.
 */
using System;
using LorleVel;
using MeldaVex.DBConnection;
using ValreVio;

namespace PDF.Records.EntityEnhanced
{
    [RecordReference(DatabaseGuid = "00623D3C-B0DB-446E-86A2-4E81A644FD22")]
    public class PAdressbuch : EAdressbuch, IRecPersonHolder
    {
        #region internal members

        private EAdresse sAdresse;
        private EOrt sOrt;
        private EPerson sPerson;

        #endregion

        #region Properties

        /// <summary>
        /// The getter creates an empty person and registers it under "SPERSON" when the field is
        /// null; the setter only replaces the field and registers nothing.
        /// </summary>
        public EPerson SPerson
        {
            get
            {
                if (sPerson == null)
                {
                    sPerson = new EPerson();
                    RegisterSubRecord("SPERSON", sPerson);
                }
                return this.sPerson;
            }
            set
            {
                this.sPerson = value;
            }
        }
        #endregion


        #region Properties

        public EAdresse SAdresse
        {
            get
            {
                if (sAdresse == null)
                {
                    sAdresse = new EAdresse();
                    RegisterSubRecord("SADRESSE", sAdresse);
                }
                return this.sAdresse;
            }
            set
            {
                this.sAdresse = value;
            }
        }
        #endregion


        #region Properties

        public EOrt SOrt
        {
            get
            {
                if (sOrt == null)
                {
                    sOrt = new EOrt();
                    RegisterSubRecord("SORT", sOrt);
                }
                return this.sOrt;
            }
            set
            {
                this.sOrt = value;
            }
        }
        #endregion
        #region IRecPersonHolder Member

        public void SetPersonId(int? id)
        {
            this.Person = id;
        }

        #endregion

        #region implementation of RecordBase

        protected override void RegisterSubRecord(string name, IRecBase subRec)
        {
            base.RegisterSubRecord(name, subRec);

            // Both the runtime type and the exact, case-sensitive name must match. A sub-record of
            // another type or name is only handed to the base.
            if (subRec is EPerson && name.Equals("SPERSON"))
            {
                sPerson = (EPerson)subRec;
            }
        


            if (subRec is EAdresse && name.Equals("SADRESSE"))
            {
                sAdresse = (EAdresse)subRec;
            }
        


            if (subRec is EOrt && name.Equals("SORT"))
            {
                sOrt = (EOrt)subRec;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reading SPerson here creates and registers an empty person if none exists yet, so
        /// calling ToString can add a sub-record.
        /// </summary>
        public override string ToString()
        {
            return Bezeichnung + ": " + this.SPerson?.Suchname;
        }

        #endregion
    }
}
