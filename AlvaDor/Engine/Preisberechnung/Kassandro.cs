/*
 * Turns a list of work records into a JSON array of Artikel items and totals their gross amounts
 * as Barbetrag. All work happens in the constructor, so Status, Barbetrag and Json are fixed once
 * it returns, and Status is always OK.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using QuaneNo.Records;
using RalbeDor;

namespace AlvaDor.Engine.Preisberechnung
{
    public class Kassandro: IKassandro
    {
        public Kassandro(IList<RecordArbeit> arbeiten)
        {
            var artikeln = new List<Artikel>();
            Barbetrag = 0.0;
            foreach (var arbeit in arbeiten)
            {
                // Runs before any field of the record is read, so the gross values used below are
                // the ones after this conversion.
                arbeit.ConvertToBruttoPreis();
                // A null Stk makes the product null, so priceAll and amountDecimal become 0;
                // otherwise priceAll is the gross unit price times Stk, e.g. 12.50 × 2 = 25.00.
                // The surcharge goes out negated as a discount (Zuschlag 10 becomes -10), and the
                // VAT percent is truncated to an integer.
                var artikel = new Artikel
                {
                    groupId = 1,
                    itemId = arbeit.Tarifid,
                    nameLong = arbeit.Bezeichnung,
                    nameShort = arbeit.Bezeichnung,
                    amountDecimal = arbeit.Stk ?? 0.0f,
                    priceOne = arbeit.EinzelpreisOhneZuschlagBrutto,
                    priceAll = (arbeit.EinzelpreisOhneZuschlagBrutto * arbeit.Stk) ?? 0.0,
                    discountPercentage = -arbeit.Zuschlag ?? 0.0f,
                    discountAbsolute = 0.0,
                    vat = (int)(arbeit.Ustproz ?? 0)
                };
                artikeln.Add(artikel);

                // An empty list leaves Barbetrag at 0.0 and Json as an empty JSON array.
                Barbetrag = Barbetrag + arbeit.Brutto;
            }
            Status = KassandroStatus.OK;
            Json = JsonConvert.SerializeObject(artikeln);
        }

        public KassandroStatus Status { get; }
        public double? Barbetrag { get; }
        public string Json { get; }
    }
    /// <summary>
    /// The lower-case property names are written as JSON keys exactly as declared, so renaming one
    /// changes the output.
    /// </summary>
    public class Artikel
    {
        public int? itemId {get; set;}
        public int groupId {get; set;}
        public string nameShort {get; set;}
        public string nameLong {get; set;}
        public double amountDecimal {get; set;}
        public double priceOne {get; set;}
        public double priceAll {get; set;}
        public double discountAbsolute {get; set;}
        public double discountPercentage {get; set;}
        public double vat {get; set;}
    }
}
