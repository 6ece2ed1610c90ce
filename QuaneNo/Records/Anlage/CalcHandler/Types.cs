/*
 * Declares the shared types of the limit calculation. IKessel carries the boiler attributes the
 * Land handlers branch on and exposes its own handler through GrenzValue. IMessung carries main
 * (Em_) and partial-load (Tl_) readings. IHdb and IHdbChanges add status fields.
 */
using System;
using QuaneNo.Records.Anlage.EntityEnhanced;

namespace QuaneNo.Records.Anlage.CalcHandler
{
    public enum Berechnungsformel
    {
        Siegert,
        M7510A,
        M7510B
    }

    public enum Brennstofftyp
    {
        Fest,
        Öl,
        Gas,
        Sonst
    }

    public interface IHdb
    {
        System.DateTime? Hdbdatum { get; }
        string Hdbstatus { get; }
        string Hdberrmess { get; }
    }

    public interface IHdbChanges : IHdb
    {
        System.DateTime? HdbLastChange { get; }
        bool Error { get; }
        bool AnlageGefunden { get; }
    }

    /// <summary>
    /// Brennstoffart, Beschickungsart, Warmwasser and Heizung are strings that the handlers compare
    /// with single-character codes or test with IsTrue. Nennleistung_max and W_baujahr are
    /// nullable, and null fails every comparison.
    /// </summary>
    public interface IKessel : MeldaVex.DBConnection.IRecBase, LorleVel.IRec, IHdb
    {
        BrennstoffKoeffizienten Koeffizienten { get; }
        EmissionGrenzHandler GrenzValue { get; }
        string Brennstoffart { get; }
        string Brennstofftyp { get; }
        string Fav { get; }
        float? Nennleistung_max { get; }
        string Warmwasser { get; }
        string Heizung { get; }
        string Beschickungsart { get; }
        string Hdbbetrieb { get; }
        bool AlleMessungenOk { get; }
        short? W_baujahr { get; }
        /// <summary>
        /// Only these three scheduling members are writable through this interface.
        /// </summary>
        DateTime? LetzteMessung { get; set; }
        DateTime? NaechsteMessung { get; set; }
        short? Intervall { get; set; }
        bool Fossil { get; }
    }

    public interface IMessung
    {
        IKessel Kessel { get; }
        BrennstoffKoeffizienten Koeffizienten { get; }

        float? Em_abgastemp { get; }
        float? Em_heizraumtemp { get; }
        float? Em_co2 { get; }
        float? Em_o2 { get; }
        /// <summary>
        /// Of all measured values, only the CO and NOx readings (Em_ and Tl_) have setters, which
        /// Messwerte routes by its teillast flag.
        /// </summary>
        float? Em_co { get; set; }
        float? Em_nox { get; set; }
        float? Tl_abgastemp { get; }
        float? Tl_heizraumtemp { get; }
        float? Tl_co2 { get; }
        float? Tl_o2 { get; }
        float? Tl_co { get; set; }
        float? Tl_nox { get; set; }

        float? O2_bezug { get; }
        string B05 { get; }
    }
}
