/*
 * Adjusts the legacy Objekt table collection after construction. For databases that are not
 * mobile, it replaces the OBJEKT select with a joined query filtered by object number and year. It
 * also adds @Objekt and @Jahr parameters to the items.
 */
using System;
using System.Data;
using MeldaVex.DBConnection;

namespace JALVORO.Engine
{
    public class TablesObjekt : AlvaDor.Engine.Tables.TablesObjektLegacy
    {
        public TablesObjekt(DbInfo dbVersion)
        {
            // Mobile databases keep the inherited definitions unchanged.
            if (!dbVersion.Mobile)
            {
                ChangeToBeldadex();
            }            
        }
        private void ChangeToBeldadex()
        {
            foreach (TableDescription item in Items)
            {
                if (item.Name.Equals("OBJEKT"))
                {
                    // All joins are inner joins, so an object without matching Kunde,
                    // Objekt_Jahr_Rech, Person, Adresse, Ort or Route rows returns nothing.
                    // O.Nummer is returned as Objekt and R.Kurzbezeichnung as Routekurz.
                    item.SqlSelect = @"SELECT 
                             O.Nummer Objekt, O.Kunde, O.Mitarbeiter, O.Suchcode, O.Firma, O.Preisklasse, O.Hk, 
                             O.Freitext, O.Text, O.Vereinbarung, O.Objekttyp, O.Kehrkarte, O.Vonzeit, O.Biszeit, 
                             O.Kehrbuch, O.ID, O.Bewohner, O.Letztekehrung, O.Statusid, O.Messung, 
                             P.Anrede, P.Titel, P.Vorname, P.Name1, P.Name2, P.Name3, 
                             A.Strasse, P.Hnr, P.Hnrtxt, Ort.PLZ, Ort.Ort, Ort.Vorwahl,
                             P.Tel1, P.Tel2, P.Tel3, P.Fax, P.EMail, P.Www, 
                             O.Route, R.Kurzbezeichnung Routekurz, R.RoutenName,
                             O.Arbeitsstatus, O.Terminstatus, O.Modus, O.Aufnahme, 
                             O.Letztertermin1, O.Letztertermin2, O.Letztertermin3, O.Letztertermin4, O.Letztertermin5, O.Letztertermin6, O.Letztertermin7,
                             OJR.AbrMonat, OJR.ObjGebMonat, O.ObjGeb, O.Pauschalbetrag, K.Rabatt
                             FROM VW_Objekt O
                             JOIN Kunde K ON O.Kunde=K.Nummer
                             JOIN Objekt_Jahr_Rech OJR ON O.OJ_ID=OJR.ID
                             JOIN Person P ON O.Bewohner=P.ID
                             JOIN Adresse A ON P.Adresse=A.ID
                             JOIN Ort ON A.Ort=Ort.ID
                             JOIN Route R ON O.Route=R.ID
                             WHERE O.Nummer=@Objekt AND O.Jahr=@Jahr";
                }
                // These adds sit outside the name check, so each item in Items receives both
                // parameters, not just OBJEKT.
                item.Parameters.Add(new SqlParameterData("@Objekt", DbType.String, 10));
                item.Parameters.Add(new SqlParameterData("@Jahr", DbType.Int16));
            }
        }
    }
}
