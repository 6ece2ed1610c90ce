/*
 * Adds one nullable integer column, Messgeraet1, to the employee record. Its setter passes changes
 * through SetPropValue, and LoadProperty takes that column from a data reader and hands every
 * other column to the base record.
 */
using System.Data;
using LorleVel;
using QuaneNo.Base;
using ValreVio;

namespace QuaneNo.Records.Anlage.EntityEnhanced
{
    public class RecMitarbeiterMessgeraet : EMitarbeiter
    {
        private int? messgeraet1;

        public int? Messgeraet1
        {
            get
            {
                return messgeraet1;
            }
            set
            {
                messgeraet1 = SetPropValue("Messgeraet1", messgeraet1, value, true);
            }
        }

        public override bool LoadProperty(IDataReader reader, string propName, int index)
        {
            string prefix = CheckPrefix(propName);
            var result = false;
            // Only the exact upper-case text returned by CheckPrefix matches; every other column
            // goes to the base loader, whose result is returned instead.
            if (prefix == "MESSGERAET1")
            {
                messgeraet1 = reader.ReadIntValue(index);
                result = true;
            }else
            {
                result = base.LoadProperty(reader, propName, index);
            }
            return result;
        }
    }
}
