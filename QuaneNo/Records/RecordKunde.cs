/*
 * Extends RecPerson with customer, payment and discount data, and implements IRecChangeInfo. Most
 * setters store the result of SetPropValue, but Iban and Bic are plain auto-properties.
 * LoadProperty writes backing fields directly from reader columns and hands unknown columns to the
 * base class. GetChangeInfo chooses its message by whether MandatId is among ChangedRecords.
 */
using System.Data;
using LorleVel;
using MeldaVex.DBConnection;


namespace QuaneNo.Records
{ 

   public class RecordKunde : RecPerson, IRecChangeInfo
    {
      private string kunde;

      private int? mandatId;
      private float? rabatt;
      private float? saldo;
      private byte zahlungsart;
      private int? person;

      public string Kunde
        {
            get { return kunde; }
            set { kunde = SetPropValue("Kunde", kunde, value, true); }
        }
        /// <summary>
        /// Iban and Bic are auto-properties without SetPropValue, and they are loaded through their
        /// setters.
        /// </summary>
        public string Iban { get; set; }

        public string Bic { get; set; }

      public int? MandatId
        {
            get { return mandatId; }
            set { mandatId = SetPropValue("MandatId", mandatId, value, true); }
        }

        public float? Rabatt
        {
            get { return rabatt; }
            set { rabatt = SetPropValue("Rabatt", rabatt, value, true); }
        }

        public float? Saldo
        {
            get { return saldo; }
            set { saldo = SetPropValue("Saldo", saldo, value, true); }
        }

        public byte Zahlungsart
        {
            get { return zahlungsart; }
            set { zahlungsart = SetPropValue("Zahlungsart", zahlungsart, value, true); }
        }

        public int? Person
        {
            get { return person; }
            set { person = SetPropValue("Person", person, value, true); }
        }

        
      public override bool LoadProperty(IDataReader reader, string propName, int index)
        {
            switch(propName)
            {
               case "KUNDE":
                  // GetString here and GetByte below have no DBNull check, so KUNDE and
                  // ZAHLUNGSART must not be null.
                  kunde = reader.GetString(index);
                break;
                case "ZAHLUNGSART":
                    zahlungsart = reader.GetByte(index);
                    break;
                case "PERSON":
                    // The nullable columns are read through ReadIntValue or ReadFloatValue.
                    person = reader.ReadIntValue(index);
                    break;
                case "IBAN":
                    Iban = reader.ReadStringValue(index, "");
                    break;
                case "BIC":
                    Bic = reader.ReadStringValue(index, "");
                    break;
                case "RABATT":
                    rabatt = reader.ReadFloatValue(index);
                    break;
                case "SALDO":
                    saldo = reader.ReadFloatValue(index);
                    break;
                case "MANDATID":
                    mandatId = reader.ReadIntValue(index);
                    break;
                default:
                    return base.LoadProperty(reader, propName, index);
            }

            return true;
        }

      /// <summary>
      /// Always null for this record type.
      /// </summary>
      public string Objekt => null;

      public override string GetChangeInfo()
        {
            // With Kunde "K1", Titelname "T" and a changed MandatId this returns "K1 T
            // SEPA-Lastschrift erstellt/geändert: ", including the trailing space.
            return $"{Kunde} {Titelname} {(ChangedRecords.Contains("MandatId") ? "SEPA-Lastschrift erstellt/geändert: " : "Kundendaten geändert: ")}";
        }
    }
}
