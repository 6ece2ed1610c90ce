/*
 * Adjusts the legacy Person table collection by database version. From version 20102 on, it
 * rewrites the PERSON select, condition, update and insert, and older versions keep the inherited
 * SQL. The new select joins Adresse and Ort to return street, postal code, place and dialing code
 * alongside the person columns.
 */
using System;
using MeldaVex.DBConnection;

namespace JALVORO.Engine
{
    public class TablesPerson : AlvaDor.Engine.Tables.TablesPersonLegacy
    {
        public TablesPerson(int dbVersion)
        {
            // For example, version 20101 keeps the legacy SQL, while 20102 and later switch to the
            // rewritten statements.
            if (dbVersion >= 20102)
            {
                ChangeTo20102();
            }
        }
        private void ChangeTo20102()
        {
            foreach (TableDescription item in Items)
            {
                if (item.Name.Equals("PERSON"))
                {
                    // Both joins are inner joins, so a person without a matching Adresse and Ort
                    // row is not returned. A.Ort is exposed as OrtId.
                    item.SqlSelect = @"SELECT P.ID, P.Name1, P.Name2, P.Name3, P.Adresse,
                             P.Tel1, P.Tel2, P.Tel3, P.Email, P.Email2, P.Emailpermission, P.Fax, 
                             P.Anrede, P.Titel, P.Vorname, P.Hnr, P.HnrTxt, P.Www, P.SmsIndex, 
                             A.Strasse, A.Ort OrtId, Ort.PLZ, Ort.Ort, Ort.Vorwahl
                             FROM Person P
                             JOIN Adresse A ON P.Adresse=A.ID
                             JOIN Ort ON A.Ort=Ort.ID";
                    // Uses the alias P from the select above.
                    item.SqlCondition = "WHERE P.ID=@Id";
                    // Only the Adresse id is written here. Street and place live in the joined
                    // tables and are not changed by this update.
                    item.SqlUpdate = @"UPDATE Person SET
                                    Anrede=@Anrede, Titel=@Titel, Vorname=@Vorname, 
                                    Name1=@Name1, Name2=@Name2, Name3=@Name3, 
                                    Hnr=@Hnr, Hnrtxt=@Hnrtxt, Adresse=@Adresse,
                                    Tel1=@Tel1, Tel2=@Tel2, Tel3=@Tel3, Fax=@Fax, EMail=@Email, EMail2=@Email2, EMailPermission=@Emailpermission, 
                                    Www=@Www, SmsIndex=@Smsindex
                             WHERE Id=@Id";
                    // No parameters are added in this method, so these placeholders depend on the
                    // parameters the item already carries.
                    item.SqlInsert = @"INSERT INTO Person (Id, Anrede, Titel, Vorname, 
                                    Name1, Name2, Name3, 
                                    Hnr, Hnrtxt, Adresse,
                                    Tel1, Tel2, Tel3, Fax, EMail, EMail2, EMailpermission, Www, Smsindex)
                               VALUES (@Id, @Anrede, @Titel, @Vorname, 
                                       @Name1, @Name2, @Name3, 
                                       @Hnr, @Hnrtxt, @Adresse,
                                       @Tel1, @Tel2, @Tel3, @Fax, @Email, @EMail2, @EMailpermission, @Www, @Smsindex)";
                }
            }
        }
    }
}
