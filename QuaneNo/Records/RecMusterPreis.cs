using System.Data;
using LorleVel;
using ValreVio;

namespace QuaneNo.Records
{
    /// <summary>
    /// Position einer Musterrechnung mit der Umsatzsteuer ihres Kontos (aus dem Join auf Kontoname)
    /// </summary>
    public class RecMusterPreis : EMuster_preis
    {
        /// <summary>
        /// Set only while loading; there is no setter.
        /// </summary>
        private float? ustproz;

        public float? Ustproz
        {
            get { return ustproz; }
        }

        /// <summary>
        /// UST_PROZ comes from the join on Kontoname. Every other column goes to the base loader.
        /// </summary>
        public override bool LoadProperty(IDataReader reader, string propName, int index)
        {
            if (propName == "UST_PROZ")
            {
                ustproz = reader.ReadFloatValue(index);
                return true;
            }
            return base.LoadProperty(reader, propName, index);
        }
    }
}
