/*
 * Wraps an IMessung so the Em_ properties can stand for either the main measurement or the
 * partial-load one. The teillast flag, fixed at construction, routes each Em_ read and write to
 * the Em_ or Tl_ member of the wrapped object. Everything else passes straight through, and all
 * writes land on the wrapped IMessung.
 */
namespace QuaneNo.Records.Anlage.CalcHandler
{
    public class Messwerte : IMessung
    {
        /// <summary>
        /// When true, the Em_ properties read and write the wrapped Tl_ values.
        /// </summary>
        private readonly bool teillast;
        private readonly IMessung messung;

        public Messwerte(IMessung messung, bool teillast = false)
        {
            this.messung = messung;
            this.teillast = teillast;
        }

        public IKessel Kessel => messung.Kessel;
        public BrennstoffKoeffizienten Koeffizienten => messung.Koeffizienten;
        public float? Em_abgastemp
        {
            // Example: with teillast true, Em_abgastemp returns messung.Tl_abgastemp, so the same
            // calculation code can serve both measurements.
            get => !teillast ? messung.Em_abgastemp : messung.Tl_abgastemp;
        }

        public float? Em_heizraumtemp
        {
            get => !teillast ? messung.Em_heizraumtemp : messung.Tl_heizraumtemp;
        }
        public float? Em_co2
        {
            get => !teillast ? messung.Em_co2 : messung.Tl_co2;
        }

        public float? Em_o2
        {
            get => !teillast ? messung.Em_o2 : messung.Tl_o2;
        }

        public float? Em_co
        {
            get => !teillast ? messung.Em_co : messung.Tl_co;
            set
            {
                // A write follows the same routing, so with teillast true, setting Em_co to 50
                // stores it in messung.Tl_co, and both Em_co and Tl_co then read 50.
                if(teillast)
                    messung.Tl_co = value;
                else
                    messung.Em_co = value;
            }
        }

        public float? Em_nox
        {
            get => !teillast ? messung.Em_nox : messung.Tl_nox;
            set
            {
                if(teillast)
                    messung.Tl_nox = value;
                else
                    messung.Em_nox = value;
            }
        }

        /// <summary>
        /// The Tl_ members ignore teillast and always expose the wrapped partial-load values.
        /// </summary>
        public float? Tl_abgastemp => messung.Tl_abgastemp;
        public float? Tl_heizraumtemp => messung.Tl_heizraumtemp;
        public float? Tl_co2 => messung.Tl_co2;
        public float? Tl_o2 => messung.Tl_o2;
        public float? Tl_co
        {
            get => messung.Tl_co;
            set => messung.Tl_co = value;
        }
        public float? Tl_nox
        {
            get => messung.Tl_nox;
            set => messung.Tl_nox = value;
        }

        public float? O2_bezug => messung.O2_bezug;
        public string B05 => messung.B05;
    }
}
