/*
 * Extends EKunde with three sub-records, SPERSON, SADRESSE and SORT, which are created lazily and
 * registered with the base record under those fixed names. Each getter builds and registers its
 * record the first time it is read. The RegisterSubRecord override also caches records that other
 * code registers under the same names, so each field and the base registration refer to the same
 * instance. SetPersonId writes the id into Person.
 */
using System;
using LorleVel;
using ValreVio;
using MeldaVex.DBConnection;

namespace PDF.Records.EntityEnhanced
{
    public class PKunde : EKunde, IEntityBase, IRecPersonHolder
    {
        public string Anzeige { get; }
        public string Objekt { get; }

        private EAdresse sAdresse;

        private EOrt sOrt;

        private EPerson sPerson;

        public EPerson SPerson
        {
            get
            {
                // A cached record is returned whether it was created here or captured by
                // RegisterSubRecord.
                if (sPerson != null)
                    return sPerson;
                sPerson =  new EPerson();
                // This call goes through the override below, which assigns the same instance to
                // sPerson again.
                RegisterSubRecord( "SPERSON", sPerson);
                return sPerson;
            }
            // The setter only replaces the field and does not register the new value with the base
            // record.
            set => sPerson = value;
        }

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
            Person = id;
        }

        /// <summary>
        /// Base registration always runs first. A record is cached only when both its runtime type
        /// and its exact, case-sensitive name match; any other pair is registered but not cached.
        /// </summary>
        protected override void RegisterSubRecord(string name, IRecBase subRec)
        {
            base.RegisterSubRecord( name, subRec);
            if (subRec is EPerson && name.Equals( "SPERSON" ))
                sPerson = ( EPerson ) subRec;
            if (subRec is EAdresse && name.Equals( "SADRESSE" ))
                sAdresse = ( EAdresse ) subRec;
            if (subRec is EOrt && name.Equals( "SORT" ))
                sOrt = ( EOrt ) subRec;
        }
    }
}
