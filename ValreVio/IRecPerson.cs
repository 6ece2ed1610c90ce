/*
 * Declares two record interfaces and no behaviour. IRecPerson has nullable ids, text fields, flags
 * and CopyPerson, which takes values from another IRecPerson. IRecPersonHolder exposes EPerson,
 * EAdresse and EOrt objects and sets the id through SetPersonId.
 */
using LorleVel;
using MeldaVex.DBConnection;

namespace ValreVio
{
    public interface IRecPerson : IRecAnschrift, IRecBase, IRec
    {
        int? OrtId { get; set; }
        /// <summary>
        /// Suchname, StrAdresse, Mobile and Telefon have only getters, so implementations supply
        /// these values rather than callers assigning them.
        /// </summary>
        string Suchname { get; }
        string StrAdresse { get; }
        string Vorwahl { get; set; }
        string Mobile { get; }
        string Telefon { get; }
        int? Adresse { get; set; }
        string Tel1 { get; set; }
        string Tel2 { get; set; }
        string Fax { get; set; }
        string Www { get; set; }
        string Kennwort { get; set; }
        string Tel3 { get; set; }
        short? Smsindex { get; set; }
        string Email { get; set; }
        string Email2 { get; set; }
        short? Emailpermission { get; set; }
        /// <summary>
        /// Id is nullable, so an implementation can exist without an id.
        /// </summary>
        int? Id { get; set; }
        bool Sms1 { get; set; }
        bool Sms2 { get; set; }
        bool Sms3 { get; set; }
        bool SmsEmail { get; set; }
        void CopyPerson(IRecPerson record);
    }

    public interface IRecPersonHolder:IRecId,IRecBase,IRec
   {
       EPerson SPerson { get; set; }
       EAdresse SAdresse { get; set; }
       EOrt SOrt { get; set; }
       /// <summary>
       /// The id is set through a method rather than a property setter; what it updates is left to
       /// each implementation.
       /// </summary>
       void SetPersonId(int? id);
   }
}
