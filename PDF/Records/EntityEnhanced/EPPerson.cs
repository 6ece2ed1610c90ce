/*
 * Lets EPerson act as its own IRecPersonHolder. SPerson returns the record itself, and SetPersonId
 * writes its own Id. Address and place are lazily created sub-records, registered under SADRESSE
 * and SORT and cached by the RegisterSubRecord override.
 */
using LorleVel;
using ValreVio;
using MeldaVex.DBConnection;

namespace PDF.Records.EntityEnhanced
{
    public class PPerson : EPerson, IEntityBase, IRecPersonHolder
    {
        public EPerson SPerson
        {
            // The record serves as its own person. The setter ignores any value it is given.
            get => this;
            set {}
        }

        private EAdresse sAdresse;

        private EOrt sOrt;

        public EAdresse SAdresse
        {
            get
            {
                if (sAdresse != null)
                    return sAdresse;
                sAdresse = new EAdresse();
                RegisterSubRecord( "SADRESSE", sAdresse);
                return sAdresse;
            }
            set => sAdresse = value;
        }

        public EOrt SOrt
        {
            get
            {
                if (sOrt != null)
                    return sOrt;
                sOrt = new EOrt();
                RegisterSubRecord( "SORT", sOrt);
                return sOrt;
            }
            set => sOrt = value;
        }

        public void SetPersonId(int? id)
        {
            // The person id here is the record's own Id.
            Id = id;
        }

        protected override void RegisterSubRecord(string name, IRecBase subRec)
        {
            // SPERSON is not handled, since SPerson always returns this.
            base.RegisterSubRecord( name, subRec);
            if (subRec is EAdresse && name.Equals( "SADRESSE" ))
                sAdresse = ( EAdresse ) subRec;
            if (subRec is EOrt && name.Equals( "SORT" ))
                sOrt = ( EOrt ) subRec;
        }

        public override string ToString()
        {
            // Unlike PPartei, this reads Suchname directly and creates no sub-record.
            return Suchname;
        }
    }
}
