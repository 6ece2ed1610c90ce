/*
 * Holds one emission measurement record, with full-load fields (Em_) and Teillast fields (Tl_)
 * inherited from EEmission. The setters take a reading in a unit mode, either Einheit or a passed
 * code of 0, 1, 2 or -1, and store it in mode 0. Mode 2 divides by a factor built from the current
 * Em_o2, so O2 must be set before CO or NOx. The Messwerte objects and calculation handlers are
 * created on first access and then reused. RegisterSubRecord fills AdrPruefer, and the explicit
 * interface members expose the fields to IMessung and IHdb callers.
 */
using System;
using QuaneNo.Base;
using ValreVio;
using QuaneNo.Records.Anlage.CalcHandler;

namespace QuaneNo.Records.Anlage.EntityEnhanced
{
    public class RecordMessung : EEmission, IMessung, IHdb
    {
        public EVwAdrbuch AdrPruefer { get; set; }

        private Messwerte mwVoll;
        private Messwerte mwTeil;
        private EmissionCalcHandler calcValue;
        private EmissionCalcHandler teillast;

        /// <summary>
        /// The false/true flag is the only difference between the full-load and Teillast Messwerte,
        /// and both are built over this record.
        /// </summary>
        protected Messwerte MwVoll => mwVoll ?? (mwVoll = new Messwerte(this, false));

        protected Messwerte MwTeil => mwTeil ?? (mwTeil = new Messwerte(this, true));

        public EmissionCalcHandler CalcValue => calcValue ?? (calcValue = new EmissionCalcHandler(MwVoll));

        /// <summary>
        /// Returns the same cached handler instance as CalcValue, so both names see the same state.
        /// </summary>
        public EmissionCalcHandler Volllast => CalcValue; //Irreführender Name aber soll einen komfortablen Zugriff ermöglichen

        public EmissionCalcHandler Teillast => teillast ?? (teillast = new EmissionCalcHandler(MwTeil));

        /// <summary>
        /// Null when the owner does not implement IKessel, so Koeffizienten then throws a
        /// NullReferenceException.
        /// </summary>
        public IKessel Kessel => OwnerRecord as IKessel;

        public BrennstoffKoeffizienten Koeffizienten => Kessel.Koeffizienten; 

        /// <summary>
        /// Modes 0 to 2 convert into mode 0. Example for mode 2 with Em_o2 = 9 and value 100: fak =
        /// 21/12 = 1.75, so Em_co = 100/1.25/1.75 ≈ 45.71. When Em_o2 is 21, no branch runs and
        /// Em_co keeps its old value.
        /// </summary>
        public void SetCo(float? value, int givenEinheit)
        {
            if (givenEinheit == 0)
                Em_co = value;
            else if (givenEinheit == 1)
                Em_co = (float?) (value / 1.25);
            else if ((givenEinheit == 2) && (Em_o2 != 21)) {
                // Lifted arithmetic would also give null here, because fak becomes null when Em_o2
                // is null.
                if (Em_o2 == null) Em_co = null;
                double? fak = (21.0 / (21.0 - Em_o2));
                Em_co = (float?) (value / 1.25 / fak);
        
            }
            else if ((givenEinheit == -1) && (Em_co == null)) {
                SetCo(value, 0);
            }
        }

        /// <summary>
        /// Does the same conversion as SetCo but returns the result instead of storing it. It
        /// returns null for an unknown Einheit and when Em_o2 is 21.
        /// </summary>
        public float?  GetCo(float? value)
        {
            if (Einheit == 0)
                return value;
            if (Einheit == 1)
                return (float?)(value / 1.25);
            if (Einheit == 2 && (Em_o2 != 21)) {
                if (Em_o2 == null) return null;
                double? fak = (21.0 / (21.0 - Em_o2));
                return (float?)(value / 1.25 / fak);
            }
            return null;
        }

        /// <summary>
        /// Uses the record's own Einheit and has no -1 case. A value of 125 in mode 1 stores 100.
        /// </summary>
        public void SetCo(float? value)
        {
            if (Einheit == 0)
                Em_co = value;
            else if(Einheit==1)
                Em_co = (float?)(value / 1.25);
            else if(Einheit==2 && (Em_o2 != 21))
            {
                if (Em_o2 == null) Em_co = null;
                double? fak = (21.0 / (21.0 - Em_o2));
                Em_co = (float?)(value / 1.25 / fak);
            }
        }

        public void SetCoUnv(float? value, int givenEinheit)
        {
            if (givenEinheit == 0)
                Em_counverd = value;
            else if (givenEinheit == 1)
                Em_counverd = (float?)(value / 1.25);
            else if ((givenEinheit == 2) && (Em_o2 != 21)) {
                if (Em_o2 == null) Em_counverd = null;
                double? fak = (21.0 / (21.0 - Em_o2));
                Em_counverd = (float?)(value / 1.25 / fak);
        
            }
            else if ((givenEinheit == -1) && (Em_co == null)){
                SetCoUnv(value, 0);
            }
        }

    /// <summary>
    /// Does the reverse of SetCo. Continuing the example above, 45.71 × 1.25 × 1.75 ≈ 100. A null
    /// input returns null.
    /// </summary>
    public float? EinheitenUmrechner(float? value)
    {
            if (value != null) {
                if (Einheit == 0) return value;
                if (Einheit == 1) return value * 1.25f;
                if (Einheit == 2 && (Em_o2 != 21)) {
            if (Em_o2 == null) return null;
            float? fak = 21f / (21f - Em_o2);
            return value * 1.25f * fak;
                }
            }
            return null;
    }

        /// <summary>
        /// Uses 2.054 in place of 1.25: a value of 205.4 in mode 1 stores 100.
        /// </summary>
        public void SetNoUnv(float? value, int givenEinheit)
        {
            if (givenEinheit == 0)
                Em_nounverd = value;
            else if (givenEinheit == 1)
                Em_nounverd = (float?)(value / 2.054);
            else if ((givenEinheit == 2) && (Em_o2 != 21))
            {
                // There is no explicit null check, but a null Em_o2 still makes fak null, so null
                // is stored.
                double? fak = (21.0 / (21.0 - Em_o2));
                Em_nounverd = (float?)(value / 2.054 / fak);
            }
            else if((givenEinheit == -1) && (Em_nounverd == null))
            {
                SetNoUnv(value, 0);
            }
        }

        /// <summary>
        /// Mirrors SetCo(value) for NOx: same modes, 2.054 divisor, no -1 case.
        /// </summary>
        public void SetNox(float? value)
        {

            if (Einheit == 0)
                Em_nox = value;
            else if (Einheit == 1)
                Em_nox = (float?)(value / 2.054);
            else if (Einheit == 2 && Em_o2 != 21)
            {
                if (Em_o2 == null) Em_nox = null;
                double? fak = (21.0 / (21.0 - Em_o2));
                Em_nox = (float?)(value / 2.054 / fak);
            }

        }
        public void SetNox(float? value, int givenEinheit)
        {
            if (givenEinheit == 0)
                Em_nox = value;
            else if (givenEinheit == 1)
                Em_nox = (float?)(value / 2.054);
            else if ((givenEinheit == 2) && (Em_o2 != 21)) {
                if (Em_o2 == null) Em_nox = null;
                double? fak = (21.0 / (21.0 - Em_o2));
                Em_nox = (float?)(value / 2.054 / fak);
        
            }
            else if ((givenEinheit == -1) && (Em_nox == null)) {
                SetNox(value, 0);
            }
        }


        /// <summary>
        /// Clears every measured value for both loads. AdrPruefer and the cached Messwerte and
        /// handler objects are left in place.
        /// </summary>
        public void ClearMesswerte()
        {
            Em_abgastemp = null;
            Em_heizraumtemp = null;
            Em_co2 = null;
            Em_russzahl = null;
            Em_staubgehalt = null;
            Em_o2 = null;
            Em_h2otemp = null;
            Em_druck = null;
            Em_co = null;
            Em_nox = null;
            Em_counverd = null;
            Em_nounverd = null;
            Verlust = null;
            O2_bezug = null;
            // The Russ readings exist only on the full-load side, so the Teillast block has no
            // counterpart.
            Russ1 = null;
            Russ2 = null;
            Russ3 = null;
            //Teillast
            Tl_abgastemp = null;
            Tl_heizraumtemp = null;
            Tl_co2 = null;
            Tl_o2 = null;
            Tl_druck = null;
            Tl_co = null;
            Tl_nox = null;
            Tl_counverd = null;
            Tl_nounverd = null;
            Tl_verlust = null;
            Tl_h2otemp = null;
        }

        #region IMessung
        float? IMessung.Em_abgastemp => Em_abgastemp;
        float? IMessung.Em_heizraumtemp => Em_heizraumtemp;
        float? IMessung.Em_co2 => Em_co2;
        float? IMessung.Em_o2 => Em_o2;

        /// <summary>
        /// Writing through IMessung stores the value as given, with no unit conversion.
        /// </summary>
        float? IMessung.Em_co
        {
            get => Em_co;
            set => Em_co = value;
        }

        float? IMessung.Em_nox
        {
            get => Em_nox;
            set => Em_nox = value;
        }
        
        float? IMessung.Tl_abgastemp => Tl_abgastemp;
        float? IMessung.Tl_heizraumtemp => Tl_heizraumtemp;
        float? IMessung.Tl_co2 => Tl_co2;
        float? IMessung.Tl_o2 => Tl_o2;

        float? IMessung.Tl_co
        {
            get => Tl_co;
            set => Tl_co = value;
        }

        float? IMessung.Tl_nox
        {
            get => Tl_nox;
            set => Tl_nox = value;
        }
        float? IMessung.O2_bezug => O2_bezug;

        string IMessung.B05 => B05;
        
        #endregion

        #region IHdb
        DateTime? IHdb.Hdbdatum => Hdbdatum;
        string IHdb.Hdbstatus => Hdbstatus;
        string IHdb.Hdberrmess => Hdberrmess;
        #endregion

        /// <summary>
        /// The base registration runs first. The name match is case-sensitive and is evaluated only
        /// for EVwAdrbuch sub-records.
        /// </summary>
        protected override void RegisterSubRecord(string name, MeldaVex.DBConnection.IRecBase subRec)
        {
            base.RegisterSubRecord(name, subRec);
            if (subRec is EVwAdrbuch && name.Equals("PRUEFER"))
                AdrPruefer = (EVwAdrbuch) subRec;
        }
    }
}
