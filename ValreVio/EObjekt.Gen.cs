/*
 * Exposes the fields of a database record as typed properties, whose getters read and whose
 * setters write the data item Ditem; that item is created on first access. Every setter passes the
 * property name, the stored value, the new value and true to SetPropValue, and stores whatever it
 * returns. LoadProperty fills the same data item from an IDataReader one column at a time. It
 * matches the result of CheckPrefix against upper-case column names and hands unknown names to the
 * base class. InternalCheckValue adds range checks for some parameter names. SetValue and
 * InternalGetValue send names that start with "#" to a StringFeldHandler that is shared and built
 * on first use. Nummer serves as the record's text form, change info and Objekt value, and appears
 * in the messages HandleEntityError builds for two constraint codes.
 */
using System;
using System.Data;
using System.Reflection;

using MeldaVex.DBConnection;
using LorleVel;


namespace ValreVio
{
  public partial class EObjekt : RecordId, IStringFeldRecord
  {

    #region Properties
    /// <summary>
    /// Nummer identifies the record in text: Objekt, GetChangeInfo and ToString all return it, and
    /// both constraint messages in HandleEntityError append it. The constructor sets it to null, so
    /// a new record yields null from all three until Nummer is assigned.
    /// </summary>
    public string Nummer 
    {
      get {return Ditem.Nummer;}   
      // Every setter in this region follows this shape. The old value is read from Ditem before
      // the call, so SetPropValue sees both sides of the change, and the property only changes to
      // what SetPropValue returns. A new column therefore needs a matching field on DiObjekt, a
      // property here, and a case in LoadProperty.
      set { Ditem.Nummer = SetPropValue("Nummer", Ditem.Nummer, value, true); } 
    }
    
    /// <summary>
    /// The constructor sets this to 0 rather than null, so a new record reads 0 until it is loaded
    /// or assigned.
    /// </summary>
    public int? Bewohner 
    {
      get {return Ditem.Bewohner;}    
      set { Ditem.Bewohner = SetPropValue("Bewohner", Ditem.Bewohner, value, true); }  
    }
    
    /// <summary>
    /// HandleEntityError reads Kunde for constraint "149" and picks the message by whether it is
    /// null. The constructor starts it at null.
    /// </summary>
    public string Kunde 
    {
      get {return Ditem.Kunde;}    
      set { Ditem.Kunde = SetPropValue("Kunde", Ditem.Kunde, value, true); }    
    }
    
    /// <summary>
    /// This is stored as short? and loaded with ReadShortValue. The constructor gives it 0.
    /// </summary>
    public short? Preisklasse 
    {
      get {return Ditem.Preisklasse;}    
      set { Ditem.Preisklasse = SetPropValue("Preisklasse", Ditem.Preisklasse, value, true); }    
    }
    
    /// <summary>
    /// As a parameter name, BEARBEITUNG only passes InternalCheckValue for a date in year 1940 or
    /// later. A value dated 1939-12-31 returns false.
    /// </summary>
    public DateTime? Bearbeitung 
    {
      get {return Ditem.Bearbeitung;}    
      set { Ditem.Bearbeitung = SetPropValue("Bearbeitung", Ditem.Bearbeitung, value, true); }   
    }
    
    /// <summary>
    /// This is a non-nullable bool, loaded with ReadBoolValue. The constructor sets it to false, as
    /// it does for most of the bool properties below.
    /// </summary>
    public bool Aliquot 
    {
      get {return Ditem.Aliquot;}    
      set { Ditem.Aliquot = SetPropValue("Aliquot", Ditem.Aliquot, value, true); }   
    }
    
    /// <summary>
    /// The constructor initialises this short? to 0.
    /// </summary>
    public short? Firma 
    {
      get {return Ditem.Firma;}    
      set { Ditem.Firma = SetPropValue("Firma", Ditem.Firma, value, true); }   
    }
    
    /// <summary>
    /// As a parameter, MODUS must convert to a short between 0 and 12 inclusive to pass
    /// InternalCheckValue. The constructor's default of 0 lies inside that range.
    /// </summary>
    public short? Modus 
    {
      get {return Ditem.Modus;}    
      set { Ditem.Modus = SetPropValue("Modus", Ditem.Modus, value, true); }   
    }
    
    public string Kehrbuch 
    {
      get {return Ditem.Kehrbuch;}    
      set { Ditem.Kehrbuch = SetPropValue("Kehrbuch", Ditem.Kehrbuch, value, true); }    
    }
    
    public string Mitarbeiter 
    {
      get {return Ditem.Mitarbeiter;}    
      set { Ditem.Mitarbeiter = SetPropValue("Mitarbeiter", Ditem.Mitarbeiter, value, true); }    
    }
    
    /// <summary>
    /// This is a float?, not a double?, so LoadProperty reads it with ReadFloatValue; Objgeb and
    /// Z01 to Z15 do the same.
    /// </summary>
    public float? Wegzeit 
    {
      get {return Ditem.Wegzeit;}    
      set { Ditem.Wegzeit = SetPropValue("Wegzeit", Ditem.Wegzeit, value, true); }  
    }
    
    /// <summary>
    /// This is a double?, read with ReadDoubleValue, like Latitude and Longitude.
    /// </summary>
    public double? Pauschalbetrag 
    {
      get {return Ditem.Pauschalbetrag;}    
      set { Ditem.Pauschalbetrag = SetPropValue("Pauschalbetrag", Ditem.Pauschalbetrag, value, true); }  
    }
    
    public bool Abrechnen 
    {
      get {return Ditem.Abrechnen;}    
      set { Ditem.Abrechnen = SetPropValue("Abrechnen", Ditem.Abrechnen, value, true); }   
    }
    
    public string Suchcode 
    {
      get {return Ditem.Suchcode;}    
      set { Ditem.Suchcode = SetPropValue("Suchcode", Ditem.Suchcode, value, true); }    
    }
    
    public string Freitext 
    {
      get {return Ditem.Freitext;}    
      set { Ditem.Freitext = SetPropValue("Freitext", Ditem.Freitext, value, true); }   
    }
    
    public int? Baujahr 
    {
      get {return Ditem.Baujahr;}    
      set { Ditem.Baujahr = SetPropValue("Baujahr", Ditem.Baujahr, value, true); }  
    }
    
    public short? Geohoehe 
    {
      get {return Ditem.Geohoehe;}    
      set { Ditem.Geohoehe = SetPropValue("Geohoehe", Ditem.Geohoehe, value, true); }    
    }
    
    public string Objekttyp 
    {
      get {return Ditem.Objekttyp;}    
      set { Ditem.Objekttyp = SetPropValue("Objekttyp", Ditem.Objekttyp, value, true); }    
    }
    
    public int? Besitzer 
    {
      get {return Ditem.Besitzer;}    
      set { Ditem.Besitzer = SetPropValue("Besitzer", Ditem.Besitzer, value, true); }   
    }
    
    public float? Objgeb 
    {
      get {return Ditem.Objgeb;}    
      set { Ditem.Objgeb = SetPropValue("Objgeb", Ditem.Objgeb, value, true); }   
    }
    
    public bool Kehrkarte 
    {
      get {return Ditem.Kehrkarte;}    
      set { Ditem.Kehrkarte = SetPropValue("Kehrkarte", Ditem.Kehrkarte, value, true); }   
    }
    
    public string Text 
    {
      get {return Ditem.Text;}    
      set { Ditem.Text = SetPropValue("Text", Ditem.Text, value, true); }   
    }
    
    /// <summary>
    /// As a parameter, AUFNAHME is held to the same rule as BEARBEITUNG: a date in year 1940 or
    /// later, otherwise false.
    /// </summary>
    public DateTime? Aufnahme 
    {
      get {return Ditem.Aufnahme;}    
      set { Ditem.Aufnahme = SetPropValue("Aufnahme", Ditem.Aufnahme, value, true); }  
    }
    
    public bool Jahresabschluss 
    {
      get {return Ditem.Jahresabschluss;}    
      set { Ditem.Jahresabschluss = SetPropValue("Jahresabschluss", Ditem.Jahresabschluss, value, true); }   
    }
    
    public int? Route 
    {
      get {return Ditem.Route;}    
      set { Ditem.Route = SetPropValue("Route", Ditem.Route, value, true); }   
    }
    
    public bool Quittierung 
    {
      get {return Ditem.Quittierung;}    
      set { Ditem.Quittierung = SetPropValue("Quittierung", Ditem.Quittierung, value, true); }   
    }
    
    public int? Gemeindenr 
    {
      get {return Ditem.Gemeindenr;}    
      set { Ditem.Gemeindenr = SetPropValue("Gemeindenr", Ditem.Gemeindenr, value, true); }   
    }
    
    public bool Drucktermine 
    {
      get {return Ditem.Drucktermine;}    
      set { Ditem.Drucktermine = SetPropValue("Drucktermine", Ditem.Drucktermine, value, true); }   
    }
    
    /// <summary>
    /// As a parameter, FEUERBESCHAU is one of the date names that InternalCheckValue limits to year
    /// 1940 or later.
    /// </summary>
    public DateTime? Feuerbeschau 
    {
      get {return Ditem.Feuerbeschau;}    
      set { Ditem.Feuerbeschau = SetPropValue("Feuerbeschau", Ditem.Feuerbeschau, value, true); }  
    }
    
    /// <summary>
    /// As a parameter, MESSUNG must be a date in 1940 or later. Because InternalCheckValue only
    /// upper-cases the name, "messung" and "Messung" reach the same case.
    /// </summary>
    public DateTime? Messung 
    {
      get {return Ditem.Messung;}    
      set { Ditem.Messung = SetPropValue("Messung", Ditem.Messung, value, true); }  
    }
    
    public string Vereinbarung 
    {
      get {return Ditem.Vereinbarung;}    
      set { Ditem.Vereinbarung = SetPropValue("Vereinbarung", Ditem.Vereinbarung, value, true); } 
    }
    
    public bool Druckkehrtermine 
    {
      get {return Ditem.Druckkehrtermine;}    
      set { Ditem.Druckkehrtermine = SetPropValue("Druckkehrtermine", Ditem.Druckkehrtermine, value, true); }   
    }
    
    public short? Hk 
    {
      get {return Ditem.Hk;}    
      set { Ditem.Hk = SetPropValue("Hk", Ditem.Hk, value, true); }   
    }
    
    public bool Aktiviert 
    {
      get {return Ditem.Aktiviert;}    
      set { Ditem.Aktiviert = SetPropValue("Aktiviert", Ditem.Aktiviert, value, true); }   
    }
    
    /// <summary>
    /// As a parameter, JAHR must convert to a short between 1800 and 2200 inclusive. A value of 0,
    /// which the constructor sets here, would return false from that check.
    /// </summary>
    public short? Jahr 
    {
      get {return Ditem.Jahr;}    
      set { Ditem.Jahr = SetPropValue("Jahr", Ditem.Jahr, value, true); }   
    }
    
    /// <summary>
    /// The constructor sets this string to null explicitly.
    /// </summary>
    public string Sammelnr 
    {
      get {return Ditem.Sammelnr;}    
      set { Ditem.Sammelnr = SetPropValue("Sammelnr", Ditem.Sammelnr, value, true); }    
    }
    
    public bool Kehrkunde 
    {
      get {return Ditem.Kehrkunde;}    
      set { Ditem.Kehrkunde = SetPropValue("Kehrkunde", Ditem.Kehrkunde, value, true); }   
    }
    
    public short? Vonzeit 
    {
      get {return Ditem.Vonzeit;}    
      set { Ditem.Vonzeit = SetPropValue("Vonzeit", Ditem.Vonzeit, value, true); }   
    }
    
    public short? Biszeit 
    {
      get {return Ditem.Biszeit;}    
      set { Ditem.Biszeit = SetPropValue("Biszeit", Ditem.Biszeit, value, true); }   
    }
    
    public string Outlookid 
    {
      get {return Ditem.Outlookid;}    
      set { Ditem.Outlookid = SetPropValue("Outlookid", Ditem.Outlookid, value, true); } 
    }
    
    public string Objektart 
    {
      get {return Ditem.Objektart;}    
      set { Ditem.Objektart = SetPropValue("Objektart", Ditem.Objektart, value, true); } 
    }
    
    public bool Peradresse 
    {
      get {return Ditem.Peradresse;}    
      set { Ditem.Peradresse = SetPropValue("Peradresse", Ditem.Peradresse, value, true); }   
    }
    
    public string Internebezeichnung 
    {
      get {return Ditem.Internebezeichnung;}    
      set { Ditem.Internebezeichnung = SetPropValue("Internebezeichnung", Ditem.Internebezeichnung, value, true); } 
    }
    
    public bool Ktmail 
    {
      get {return Ditem.Ktmail;}    
      set { Ditem.Ktmail = SetPropValue("Ktmail", Ditem.Ktmail, value, true); }   
    }
    
    public int? Lastchangeid 
    {
      get {return Ditem.Lastchangeid;}    
      set { Ditem.Lastchangeid = SetPropValue("Lastchangeid", Ditem.Lastchangeid, value, true); }   
    }
    
    public string Stringfeld 
    {
      get {return Ditem.Stringfeld;}    
      set { Ditem.Stringfeld = SetPropValue("Stringfeld", Ditem.Stringfeld, value, true); } 
    }
    
    /// <summary>
    /// As a parameter, LETZTEKEHRUNG is checked by InternalCheckValue to be a date in 1940 or
    /// later.
    /// </summary>
    public DateTime? Letztekehrung 
    {
      get {return Ditem.Letztekehrung;}    
      set { Ditem.Letztekehrung = SetPropValue("Letztekehrung", Ditem.Letztekehrung, value, true); }  
    }
    
    public int? Statusid 
    {
      get {return Ditem.Statusid;}    
      set { Ditem.Statusid = SetPropValue("Statusid", Ditem.Statusid, value, true); }   
    }
    
    /// <summary>
    /// Route, Route2 and Route3 are separate columns. The switch in LoadProperty matches whole
    /// names, so "ROUTE" never catches "ROUTE2".
    /// </summary>
    public int? Route2 
    {
      get {return Ditem.Route2;}    
      set { Ditem.Route2 = SetPropValue("Route2", Ditem.Route2, value, true); }   
    }
    
    public int? Route3 
    {
      get {return Ditem.Route3;}    
      set { Ditem.Route3 = SetPropValue("Route3", Ditem.Route3, value, true); }   
    }
    
    public string Mitarbeiter2 
    {
      get {return Ditem.Mitarbeiter2;}    
      set { Ditem.Mitarbeiter2 = SetPropValue("Mitarbeiter2", Ditem.Mitarbeiter2, value, true); }    
    }
    
    public string Mitarbeiter3 
    {
      get {return Ditem.Mitarbeiter3;}    
      set { Ditem.Mitarbeiter3 = SetPropValue("Mitarbeiter3", Ditem.Mitarbeiter3, value, true); }    
    }
    
    public int? Kennfarbe 
    {
      get {return Ditem.Kennfarbe;}    
      set { Ditem.Kennfarbe = SetPropValue("Kennfarbe", Ditem.Kennfarbe, value, true); }  
    }
    
    public short? Fbjahr 
    {
      get {return Ditem.Fbjahr;}    
      set { Ditem.Fbjahr = SetPropValue("Fbjahr", Ditem.Fbjahr, value, true); }   
    }
    
    public string Fbart 
    {
      get {return Ditem.Fbart;}    
      set { Ditem.Fbart = SetPropValue("Fbart", Ditem.Fbart, value, true); }  
    }
    
    /// <summary>
    /// The constructor initialises this short? to 0, while Fbjahr and Fbart get no initial value
    /// there.
    /// </summary>
    public short? Fbintervall 
    {
      get {return Ditem.Fbintervall;}    
      set { Ditem.Fbintervall = SetPropValue("Fbintervall", Ditem.Fbintervall, value, true); }   
    }
    
    public int? Gwz1 
    {
      get {return Ditem.Gwz1;}    
      set { Ditem.Gwz1 = SetPropValue("Gwz1", Ditem.Gwz1, value, true); }  
    }
    
    public int? Gwz2 
    {
      get {return Ditem.Gwz2;}    
      set { Ditem.Gwz2 = SetPropValue("Gwz2", Ditem.Gwz2, value, true); }  
    }
    
    public int? Gwz3 
    {
      get {return Ditem.Gwz3;}    
      set { Ditem.Gwz3 = SetPropValue("Gwz3", Ditem.Gwz3, value, true); }  
    }
    
    /// <summary>
    /// Each of the seven Letztertermin properties has its own LETZTERTERMINn case in
    /// InternalCheckValue, each requiring year 1940 or later.
    /// </summary>
    public DateTime? Letztertermin1 
    {
      get {return Ditem.Letztertermin1;}    
      set { Ditem.Letztertermin1 = SetPropValue("Letztertermin1", Ditem.Letztertermin1, value, true); } 
    }
    
    public DateTime? Letztertermin2 
    {
      get {return Ditem.Letztertermin2;}    
      set { Ditem.Letztertermin2 = SetPropValue("Letztertermin2", Ditem.Letztertermin2, value, true); } 
    }
    
    public DateTime? Letztertermin3 
    {
      get {return Ditem.Letztertermin3;}    
      set { Ditem.Letztertermin3 = SetPropValue("Letztertermin3", Ditem.Letztertermin3, value, true); } 
    }
    
    public DateTime? Letztertermin4 
    {
      get {return Ditem.Letztertermin4;}    
      set { Ditem.Letztertermin4 = SetPropValue("Letztertermin4", Ditem.Letztertermin4, value, true); } 
    }
    
    public DateTime? Letztertermin5 
    {
      get {return Ditem.Letztertermin5;}    
      set { Ditem.Letztertermin5 = SetPropValue("Letztertermin5", Ditem.Letztertermin5, value, true); } 
    }
    
    public DateTime? Letztertermin6 
    {
      get {return Ditem.Letztertermin6;}    
      set { Ditem.Letztertermin6 = SetPropValue("Letztertermin6", Ditem.Letztertermin6, value, true); } 
    }
    
    public DateTime? Letztertermin7 
    {
      get {return Ditem.Letztertermin7;}    
      set { Ditem.Letztertermin7 = SetPropValue("Letztertermin7", Ditem.Letztertermin7, value, true); } 
    }
    
    public string Selektion 
    {
      get {return Ditem.Selektion;}    
      set { Ditem.Selektion = SetPropValue("Selektion", Ditem.Selektion, value, true); }    
    }
    
    /// <summary>
    /// B01 to B15 are plain strings with zero-padded names. Only the exact "B01" form matches in
    /// LoadProperty; a column named "B1" would fall through to the base class.
    /// </summary>
    public string B01 
    {
      get {return Ditem.B01;}    
      set { Ditem.B01 = SetPropValue("B01", Ditem.B01, value, true); }   
    }
    
    public string B02 
    {
      get {return Ditem.B02;}    
      set { Ditem.B02 = SetPropValue("B02", Ditem.B02, value, true); }   
    }
    
    public string B03 
    {
      get {return Ditem.B03;}    
      set { Ditem.B03 = SetPropValue("B03", Ditem.B03, value, true); }   
    }
    
    public string B04 
    {
      get {return Ditem.B04;}    
      set { Ditem.B04 = SetPropValue("B04", Ditem.B04, value, true); }   
    }
    
    public string B05 
    {
      get {return Ditem.B05;}    
      set { Ditem.B05 = SetPropValue("B05", Ditem.B05, value, true); }   
    }
    
    public string B06 
    {
      get {return Ditem.B06;}    
      set { Ditem.B06 = SetPropValue("B06", Ditem.B06, value, true); }   
    }
    
    public string B07 
    {
      get {return Ditem.B07;}    
      set { Ditem.B07 = SetPropValue("B07", Ditem.B07, value, true); }   
    }
    
    public string B08 
    {
      get {return Ditem.B08;}    
      set { Ditem.B08 = SetPropValue("B08", Ditem.B08, value, true); }   
    }
    
    public string B09 
    {
      get {return Ditem.B09;}    
      set { Ditem.B09 = SetPropValue("B09", Ditem.B09, value, true); }   
    }
    
    public string B10 
    {
      get {return Ditem.B10;}    
      set { Ditem.B10 = SetPropValue("B10", Ditem.B10, value, true); }   
    }
    
    public string B11 
    {
      get {return Ditem.B11;}    
      set { Ditem.B11 = SetPropValue("B11", Ditem.B11, value, true); }   
    }
    
    public string B12 
    {
      get {return Ditem.B12;}    
      set { Ditem.B12 = SetPropValue("B12", Ditem.B12, value, true); }   
    }
    
    public string B13 
    {
      get {return Ditem.B13;}    
      set { Ditem.B13 = SetPropValue("B13", Ditem.B13, value, true); }   
    }
    
    public string B14 
    {
      get {return Ditem.B14;}    
      set { Ditem.B14 = SetPropValue("B14", Ditem.B14, value, true); }   
    }
    
    public string B15 
    {
      get {return Ditem.B15;}    
      set { Ditem.B15 = SetPropValue("B15", Ditem.B15, value, true); }   
    }
    
    /// <summary>
    /// Z01 to Z15 are float? values, each read with ReadFloatValue from the column of the same
    /// zero-padded name.
    /// </summary>
    public float? Z01 
    {
      get {return Ditem.Z01;}    
      set { Ditem.Z01 = SetPropValue("Z01", Ditem.Z01, value, true); }   
    }
    
    public float? Z02 
    {
      get {return Ditem.Z02;}    
      set { Ditem.Z02 = SetPropValue("Z02", Ditem.Z02, value, true); }   
    }
    
    public float? Z03 
    {
      get {return Ditem.Z03;}    
      set { Ditem.Z03 = SetPropValue("Z03", Ditem.Z03, value, true); }   
    }
    
    public float? Z04 
    {
      get {return Ditem.Z04;}    
      set { Ditem.Z04 = SetPropValue("Z04", Ditem.Z04, value, true); }   
    }
    
    public float? Z05 
    {
      get {return Ditem.Z05;}    
      set { Ditem.Z05 = SetPropValue("Z05", Ditem.Z05, value, true); }   
    }
    
    public float? Z06 
    {
      get {return Ditem.Z06;}    
      set { Ditem.Z06 = SetPropValue("Z06", Ditem.Z06, value, true); }   
    }
    
    public float? Z07 
    {
      get {return Ditem.Z07;}    
      set { Ditem.Z07 = SetPropValue("Z07", Ditem.Z07, value, true); }   
    }
    
    public float? Z08 
    {
      get {return Ditem.Z08;}    
      set { Ditem.Z08 = SetPropValue("Z08", Ditem.Z08, value, true); }   
    }
    
    public float? Z09 
    {
      get {return Ditem.Z09;}    
      set { Ditem.Z09 = SetPropValue("Z09", Ditem.Z09, value, true); }   
    }
    
    public float? Z10 
    {
      get {return Ditem.Z10;}    
      set { Ditem.Z10 = SetPropValue("Z10", Ditem.Z10, value, true); }   
    }
    
    public float? Z11 
    {
      get {return Ditem.Z11;}    
      set { Ditem.Z11 = SetPropValue("Z11", Ditem.Z11, value, true); }   
    }
    
    public float? Z12 
    {
      get {return Ditem.Z12;}    
      set { Ditem.Z12 = SetPropValue("Z12", Ditem.Z12, value, true); }   
    }
    
    public float? Z13 
    {
      get {return Ditem.Z13;}    
      set { Ditem.Z13 = SetPropValue("Z13", Ditem.Z13, value, true); }   
    }
    
    public float? Z14 
    {
      get {return Ditem.Z14;}    
      set { Ditem.Z14 = SetPropValue("Z14", Ditem.Z14, value, true); }   
    }
    
    public float? Z15 
    {
      get {return Ditem.Z15;}    
      set { Ditem.Z15 = SetPropValue("Z15", Ditem.Z15, value, true); }   
    }
    
    /// <summary>
    /// Frei1 to Frei15 carry no zero padding. Because the switch compares whole names, "FREI10"
    /// reaches its own case and never the FREI1 case.
    /// </summary>
    public string Frei1 
    {
      get {return Ditem.Frei1;}    
      set { Ditem.Frei1 = SetPropValue("Frei1", Ditem.Frei1, value, true); }   
    }
    
    public string Frei2 
    {
      get {return Ditem.Frei2;}    
      set { Ditem.Frei2 = SetPropValue("Frei2", Ditem.Frei2, value, true); }   
    }
    
    public string Frei3 
    {
      get {return Ditem.Frei3;}    
      set { Ditem.Frei3 = SetPropValue("Frei3", Ditem.Frei3, value, true); }   
    }
    
    public string Frei4 
    {
      get {return Ditem.Frei4;}    
      set { Ditem.Frei4 = SetPropValue("Frei4", Ditem.Frei4, value, true); }   
    }
    
    public string Frei5 
    {
      get {return Ditem.Frei5;}    
      set { Ditem.Frei5 = SetPropValue("Frei5", Ditem.Frei5, value, true); }   
    }
    
    public string Frei6 
    {
      get {return Ditem.Frei6;}    
      set { Ditem.Frei6 = SetPropValue("Frei6", Ditem.Frei6, value, true); }   
    }
    
    public string Frei7 
    {
      get {return Ditem.Frei7;}    
      set { Ditem.Frei7 = SetPropValue("Frei7", Ditem.Frei7, value, true); }   
    }
    
    public string Frei8 
    {
      get {return Ditem.Frei8;}    
      set { Ditem.Frei8 = SetPropValue("Frei8", Ditem.Frei8, value, true); }   
    }
    
    public string Frei9 
    {
      get {return Ditem.Frei9;}    
      set { Ditem.Frei9 = SetPropValue("Frei9", Ditem.Frei9, value, true); }   
    }
    
    public string Frei10 
    {
      get {return Ditem.Frei10;}    
      set { Ditem.Frei10 = SetPropValue("Frei10", Ditem.Frei10, value, true); }    
    }
    
    public string Frei11 
    {
      get {return Ditem.Frei11;}    
      set { Ditem.Frei11 = SetPropValue("Frei11", Ditem.Frei11, value, true); }    
    }
    
    public string Frei12 
    {
      get {return Ditem.Frei12;}    
      set { Ditem.Frei12 = SetPropValue("Frei12", Ditem.Frei12, value, true); }    
    }
    
    public string Frei13 
    {
      get {return Ditem.Frei13;}    
      set { Ditem.Frei13 = SetPropValue("Frei13", Ditem.Frei13, value, true); }    
    }
    
    public string Frei14 
    {
      get {return Ditem.Frei14;}    
      set { Ditem.Frei14 = SetPropValue("Frei14", Ditem.Frei14, value, true); }    
    }
    
    public string Frei15 
    {
      get {return Ditem.Frei15;}    
      set { Ditem.Frei15 = SetPropValue("Frei15", Ditem.Frei15, value, true); }    
    }
    
    public string Subdir 
    {
      get {return Ditem.Subdir;}    
      set { Ditem.Subdir = SetPropValue("Subdir", Ditem.Subdir, value, true); }   
    }
    
    public string Subdircreated 
    {
      get {return Ditem.Subdircreated;}    
      set { Ditem.Subdircreated = SetPropValue("Subdircreated", Ditem.Subdircreated, value, true); }   
    }
    
    /// <summary>
    /// The constructor sets this to false, along with the other bool flags it lists.
    /// </summary>
    public bool Kehrplanankunde 
    {
      get {return Ditem.Kehrplanankunde;}    
      set { Ditem.Kehrplanankunde = SetPropValue("Kehrplanankunde", Ditem.Kehrplanankunde, value, true); }    
    }
    
    public string Terminanmerkung 
    {
      get {return Ditem.Terminanmerkung;}    
      set { Ditem.Terminanmerkung = SetPropValue("Terminanmerkung", Ditem.Terminanmerkung, value, true); }  
    }
    
    public string Kehrplantext 
    {
      get {return Ditem.Kehrplantext;}    
      set { Ditem.Kehrplantext = SetPropValue("Kehrplantext", Ditem.Kehrplantext, value, true); }    
    }
    
    public short? Wunschtag 
    {
      get {return Ditem.Wunschtag;}    
      set { Ditem.Wunschtag = SetPropValue("Wunschtag", Ditem.Wunschtag, value, true); }   
    }
    
    public int? Bezirkskennziffer 
    {
      get {return Ditem.Bezirkskennziffer;}    
      set { Ditem.Bezirkskennziffer = SetPropValue("Bezirkskennziffer", Ditem.Bezirkskennziffer, value, true); }    
    }
    
    public string Gwrcode 
    {
      get {return Ditem.Gwrcode;}    
      set { Ditem.Gwrcode = SetPropValue("Gwrcode", Ditem.Gwrcode, value, true); }   
    }
    
    public string Mitarbeiternotiz 
    {
      get {return Ditem.Mitarbeiternotiz;}    
      set { Ditem.Mitarbeiternotiz = SetPropValue("Mitarbeiternotiz", Ditem.Mitarbeiternotiz, value, true); }  
    }
    
    /// <summary>
    /// As a parameter, BESTELLDATUM is the last of the date names that InternalCheckValue limits to
    /// year 1940 or later.
    /// </summary>
    public DateTime? Bestelldatum 
    {
      get {return Ditem.Bestelldatum;}    
      set { Ditem.Bestelldatum = SetPropValue("Bestelldatum", Ditem.Bestelldatum, value, true); }   
    }
    
    public string Bestellung1 
    {
      get {return Ditem.Bestellung1;}    
      set { Ditem.Bestellung1 = SetPropValue("Bestellung1", Ditem.Bestellung1, value, true); }   
    }
    
    public string Bestellung2 
    {
      get {return Ditem.Bestellung2;}    
      set { Ditem.Bestellung2 = SetPropValue("Bestellung2", Ditem.Bestellung2, value, true); }   
    }
    
    public string Bestellung3 
    {
      get {return Ditem.Bestellung3;}    
      set { Ditem.Bestellung3 = SetPropValue("Bestellung3", Ditem.Bestellung3, value, true); }   
    }
    
    public string Bestellung4 
    {
      get {return Ditem.Bestellung4;}    
      set { Ditem.Bestellung4 = SetPropValue("Bestellung4", Ditem.Bestellung4, value, true); }   
    }
    
    public string Agwrobjnr 
    {
      get {return Ditem.Agwrobjnr;}    
      set { Ditem.Agwrobjnr = SetPropValue("Agwrobjnr", Ditem.Agwrobjnr, value, true); }  
    }
    
    public string Agwrsubcode 
    {
      get {return Ditem.Agwrsubcode;}    
      set { Ditem.Agwrsubcode = SetPropValue("Agwrsubcode", Ditem.Agwrsubcode, value, true); } 
    }
    
    /// <summary>
    /// The constructor sets this bool to false explicitly, as the last field it initialises.
    /// </summary>
    public bool Insketchchim 
    {
      get {return Ditem.Insketchchim;}    
      set { Ditem.Insketchchim = SetPropValue("Insketchchim", Ditem.Insketchchim, value, true); } 
    }
    
    /// <summary>
    /// Latitude and Longitude are double? values, read with ReadDoubleValue; no range check for
    /// them appears in InternalCheckValue.
    /// </summary>
    public double? Latitude 
    {
      get {return Ditem.Latitude;}    
      set { Ditem.Latitude = SetPropValue("Latitude", Ditem.Latitude, value, true); } 
    }
    
    public double? Longitude 
    {
      get {return Ditem.Longitude;}    
      set { Ditem.Longitude = SetPropValue("Longitude", Ditem.Longitude, value, true); }   
    }    
    #endregion    

    #region Loaders, Update, Checker
    /// <summary>
    /// Load the dataitem properties from IDataReader
    /// </summary>
    /// <param name="reader">the IDataReader</param>
    /// <param name="propName">the property name for data reading</param>
    /// <param name="index">the index of data column</param>
    /// <returns>success</returns>
    public override bool LoadProperty(IDataReader reader, string propName, int index)
    {
      // The case labels are upper-case column names and must equal the result of CheckPrefix
      // exactly, or the column goes to the base class. Each case writes straight into Ditem, not
      // through the properties, so SetPropValue is not called while loading.
      switch (CheckPrefix(propName))
      {
        // The reader helper is chosen to fit the field's type: ReadStringValue for strings,
        // ReadIntValue for int?, ReadShortValue for short?, ReadFloatValue and ReadDoubleValue for
        // the floating types, ReadBoolValue for bools and TryGetDateTime for dates.
        case "NUMMER": Ditem.Nummer = reader.ReadStringValue(index); break;
        case "BEWOHNER": Ditem.Bewohner = reader.ReadIntValue(index); break;
        case "KUNDE": Ditem.Kunde = reader.ReadStringValue(index); break;
        case "PREISKLASSE": Ditem.Preisklasse = reader.ReadShortValue(index); break;
        case "BEARBEITUNG": Ditem.Bearbeitung = reader.TryGetDateTime(index); break;
        case "ALIQUOT": Ditem.Aliquot = reader.ReadBoolValue(index); break;
        case "FIRMA": Ditem.Firma = reader.ReadShortValue(index); break;
        case "MODUS": Ditem.Modus = reader.ReadShortValue(index); break;
        case "KEHRBUCH": Ditem.Kehrbuch = reader.ReadStringValue(index); break;
        case "MITARBEITER": Ditem.Mitarbeiter = reader.ReadStringValue(index); break;
        case "WEGZEIT": Ditem.Wegzeit = reader.ReadFloatValue(index); break;
        case "PAUSCHALBETRAG": Ditem.Pauschalbetrag = reader.ReadDoubleValue(index); break;
        case "ABRECHNEN": Ditem.Abrechnen = reader.ReadBoolValue(index); break;
        case "SUCHCODE": Ditem.Suchcode = reader.ReadStringValue(index); break;
        case "FREITEXT": Ditem.Freitext = reader.ReadStringValue(index); break;
        case "BAUJAHR": Ditem.Baujahr = reader.ReadIntValue(index); break;
        case "GEOHOEHE": Ditem.Geohoehe = reader.ReadShortValue(index); break;
        case "OBJEKTTYP": Ditem.Objekttyp = reader.ReadStringValue(index); break;
        case "BESITZER": Ditem.Besitzer = reader.ReadIntValue(index); break;
        case "OBJGEB": Ditem.Objgeb = reader.ReadFloatValue(index); break;
        case "KEHRKARTE": Ditem.Kehrkarte = reader.ReadBoolValue(index); break;
        case "TEXT": Ditem.Text = reader.ReadStringValue(index); break;
        case "AUFNAHME": Ditem.Aufnahme = reader.TryGetDateTime(index); break;
        case "JAHRESABSCHLUSS": Ditem.Jahresabschluss = reader.ReadBoolValue(index); break;
        case "ROUTE": Ditem.Route = reader.ReadIntValue(index); break;
        case "QUITTIERUNG": Ditem.Quittierung = reader.ReadBoolValue(index); break;
        case "GEMEINDENR": Ditem.Gemeindenr = reader.ReadIntValue(index); break;
        case "DRUCKTERMINE": Ditem.Drucktermine = reader.ReadBoolValue(index); break;
        case "FEUERBESCHAU": Ditem.Feuerbeschau = reader.TryGetDateTime(index); break;
        case "MESSUNG": Ditem.Messung = reader.TryGetDateTime(index); break;
        case "VEREINBARUNG": Ditem.Vereinbarung = reader.ReadStringValue(index); break;
        case "DRUCKKEHRTERMINE": Ditem.Druckkehrtermine = reader.ReadBoolValue(index); break;
        case "HK": Ditem.Hk = reader.ReadShortValue(index); break;
        case "AKTIVIERT": Ditem.Aktiviert = reader.ReadBoolValue(index); break;
        case "JAHR": Ditem.Jahr = reader.ReadShortValue(index); break;
        case "SAMMELNR": Ditem.Sammelnr = reader.ReadStringValue(index); break;
        case "KEHRKUNDE": Ditem.Kehrkunde = reader.ReadBoolValue(index); break;
        case "VONZEIT": Ditem.Vonzeit = reader.ReadShortValue(index); break;
        case "BISZEIT": Ditem.Biszeit = reader.ReadShortValue(index); break;
        case "OUTLOOKID": Ditem.Outlookid = reader.ReadStringValue(index); break;
        case "OBJEKTART": Ditem.Objektart = reader.ReadStringValue(index); break;
        case "PERADRESSE": Ditem.Peradresse = reader.ReadBoolValue(index); break;
        case "INTERNEBEZEICHNUNG": Ditem.Internebezeichnung = reader.ReadStringValue(index); break;
        case "KTMAIL": Ditem.Ktmail = reader.ReadBoolValue(index); break;
        case "LASTCHANGEID": Ditem.Lastchangeid = reader.ReadIntValue(index); break;
        case "STRINGFELD": Ditem.Stringfeld = reader.ReadStringValue(index); break;
        case "LETZTEKEHRUNG": Ditem.Letztekehrung = reader.TryGetDateTime(index); break;
        case "STATUSID": Ditem.Statusid = reader.ReadIntValue(index); break;
        case "ROUTE2": Ditem.Route2 = reader.ReadIntValue(index); break;
        case "ROUTE3": Ditem.Route3 = reader.ReadIntValue(index); break;
        case "MITARBEITER2": Ditem.Mitarbeiter2 = reader.ReadStringValue(index); break;
        case "MITARBEITER3": Ditem.Mitarbeiter3 = reader.ReadStringValue(index); break;
        case "KENNFARBE": Ditem.Kennfarbe = reader.ReadIntValue(index); break;
        case "FBJAHR": Ditem.Fbjahr = reader.ReadShortValue(index); break;
        case "FBART": Ditem.Fbart = reader.ReadStringValue(index); break;
        case "FBINTERVALL": Ditem.Fbintervall = reader.ReadShortValue(index); break;
        case "GWZ1": Ditem.Gwz1 = reader.ReadIntValue(index); break;
        case "GWZ2": Ditem.Gwz2 = reader.ReadIntValue(index); break;
        case "GWZ3": Ditem.Gwz3 = reader.ReadIntValue(index); break;
        case "LETZTERTERMIN1": Ditem.Letztertermin1 = reader.TryGetDateTime(index); break;
        case "LETZTERTERMIN2": Ditem.Letztertermin2 = reader.TryGetDateTime(index); break;
        case "LETZTERTERMIN3": Ditem.Letztertermin3 = reader.TryGetDateTime(index); break;
        case "LETZTERTERMIN4": Ditem.Letztertermin4 = reader.TryGetDateTime(index); break;
        case "LETZTERTERMIN5": Ditem.Letztertermin5 = reader.TryGetDateTime(index); break;
        case "LETZTERTERMIN6": Ditem.Letztertermin6 = reader.TryGetDateTime(index); break;
        case "LETZTERTERMIN7": Ditem.Letztertermin7 = reader.TryGetDateTime(index); break;
        case "SELEKTION": Ditem.Selektion = reader.ReadStringValue(index); break;
        case "B01": Ditem.B01 = reader.ReadStringValue(index); break;
        case "B02": Ditem.B02 = reader.ReadStringValue(index); break;
        case "B03": Ditem.B03 = reader.ReadStringValue(index); break;
        case "B04": Ditem.B04 = reader.ReadStringValue(index); break;
        case "B05": Ditem.B05 = reader.ReadStringValue(index); break;
        case "B06": Ditem.B06 = reader.ReadStringValue(index); break;
        case "B07": Ditem.B07 = reader.ReadStringValue(index); break;
        case "B08": Ditem.B08 = reader.ReadStringValue(index); break;
        case "B09": Ditem.B09 = reader.ReadStringValue(index); break;
        case "B10": Ditem.B10 = reader.ReadStringValue(index); break;
        case "B11": Ditem.B11 = reader.ReadStringValue(index); break;
        case "B12": Ditem.B12 = reader.ReadStringValue(index); break;
        case "B13": Ditem.B13 = reader.ReadStringValue(index); break;
        case "B14": Ditem.B14 = reader.ReadStringValue(index); break;
        case "B15": Ditem.B15 = reader.ReadStringValue(index); break;
        case "Z01": Ditem.Z01 = reader.ReadFloatValue(index); break;
        case "Z02": Ditem.Z02 = reader.ReadFloatValue(index); break;
        case "Z03": Ditem.Z03 = reader.ReadFloatValue(index); break;
        case "Z04": Ditem.Z04 = reader.ReadFloatValue(index); break;
        case "Z05": Ditem.Z05 = reader.ReadFloatValue(index); break;
        case "Z06": Ditem.Z06 = reader.ReadFloatValue(index); break;
        case "Z07": Ditem.Z07 = reader.ReadFloatValue(index); break;
        case "Z08": Ditem.Z08 = reader.ReadFloatValue(index); break;
        case "Z09": Ditem.Z09 = reader.ReadFloatValue(index); break;
        case "Z10": Ditem.Z10 = reader.ReadFloatValue(index); break;
        case "Z11": Ditem.Z11 = reader.ReadFloatValue(index); break;
        case "Z12": Ditem.Z12 = reader.ReadFloatValue(index); break;
        case "Z13": Ditem.Z13 = reader.ReadFloatValue(index); break;
        case "Z14": Ditem.Z14 = reader.ReadFloatValue(index); break;
        case "Z15": Ditem.Z15 = reader.ReadFloatValue(index); break;
        case "FREI1": Ditem.Frei1 = reader.ReadStringValue(index); break;
        case "FREI2": Ditem.Frei2 = reader.ReadStringValue(index); break;
        case "FREI3": Ditem.Frei3 = reader.ReadStringValue(index); break;
        case "FREI4": Ditem.Frei4 = reader.ReadStringValue(index); break;
        case "FREI5": Ditem.Frei5 = reader.ReadStringValue(index); break;
        case "FREI6": Ditem.Frei6 = reader.ReadStringValue(index); break;
        case "FREI7": Ditem.Frei7 = reader.ReadStringValue(index); break;
        case "FREI8": Ditem.Frei8 = reader.ReadStringValue(index); break;
        case "FREI9": Ditem.Frei9 = reader.ReadStringValue(index); break;
        case "FREI10": Ditem.Frei10 = reader.ReadStringValue(index); break;
        case "FREI11": Ditem.Frei11 = reader.ReadStringValue(index); break;
        case "FREI12": Ditem.Frei12 = reader.ReadStringValue(index); break;
        case "FREI13": Ditem.Frei13 = reader.ReadStringValue(index); break;
        case "FREI14": Ditem.Frei14 = reader.ReadStringValue(index); break;
        case "FREI15": Ditem.Frei15 = reader.ReadStringValue(index); break;
        case "SUBDIR": Ditem.Subdir = reader.ReadStringValue(index); break;
        case "SUBDIRCREATED": Ditem.Subdircreated = reader.ReadStringValue(index); break;
        case "KEHRPLANANKUNDE": Ditem.Kehrplanankunde = reader.ReadBoolValue(index); break;
        case "TERMINANMERKUNG": Ditem.Terminanmerkung = reader.ReadStringValue(index); break;
        case "KEHRPLANTEXT": Ditem.Kehrplantext = reader.ReadStringValue(index); break;
        case "WUNSCHTAG": Ditem.Wunschtag = reader.ReadShortValue(index); break;
        case "BEZIRKSKENNZIFFER": Ditem.Bezirkskennziffer = reader.ReadIntValue(index); break;
        case "GWRCODE": Ditem.Gwrcode = reader.ReadStringValue(index); break;
        case "MITARBEITERNOTIZ": Ditem.Mitarbeiternotiz = reader.ReadStringValue(index); break;
        case "BESTELLDATUM": Ditem.Bestelldatum = reader.TryGetDateTime(index); break;
        case "BESTELLUNG1": Ditem.Bestellung1 = reader.ReadStringValue(index); break;
        case "BESTELLUNG2": Ditem.Bestellung2 = reader.ReadStringValue(index); break;
        case "BESTELLUNG3": Ditem.Bestellung3 = reader.ReadStringValue(index); break;
        case "BESTELLUNG4": Ditem.Bestellung4 = reader.ReadStringValue(index); break;
        case "AGWROBJNR": Ditem.Agwrobjnr = reader.ReadStringValue(index); break;
        case "AGWRSUBCODE": Ditem.Agwrsubcode = reader.ReadStringValue(index); break;
        case "INSKETCHCHIM": Ditem.Insketchchim = reader.ReadBoolValue(index); break;
        case "LATITUDE": Ditem.Latitude = reader.ReadDoubleValue(index); break;
        case "LONGITUDE": Ditem.Longitude = reader.ReadDoubleValue(index); break;
        // Unknown names go to the base class with the original propName, not with the result of
        // CheckPrefix, and the base's return value becomes the result.
        default: return base.LoadProperty(reader, propName, index);    
      }
      // Every case that matched above reports success.
      return true;
    }

    /// <summary>
    /// Check if value is valid for using as query condition parameter 
    /// </summary>
    /// <param name="value">value to check</param>
    /// <param name="paramName">the query conditional parameter name</param>
    /// <returns>success</returns>
    protected override bool InternalCheckValue(object value, string paramName)
    {
      // Any exception thrown below, such as a failed conversion, a null paramName at ToUpper, or
      // an error from the base class, is caught and turns into false.
      try
      {
        // Null passes for every parameter name without reaching the switch or the base class.
        if (value == null) return true;
        // The name is only upper-cased here, without CheckPrefix, so it must equal a case label
        // once capitalised.
        switch (paramName.ToUpper())
        {
          // Convert.ToDateTime returns a DateTime unchanged and parses a string with the current
          // culture. An int or DBNull.Value throws InvalidCastException, which the catch turns
          // into false.
          case "BEARBEITUNG": DateTime BEARBEITUNG = Convert.ToDateTime(value);
          return (BEARBEITUNG.Year >= 1940) ? true : false;
          // The conversion to short comes before the range test. So 40000 throws OverflowException
          // and returns false through the catch, 13 fails the range, and 12 passes.
          case "MODUS": int MODUS = Convert.ToInt16(value);
          return (MODUS >= 0 && MODUS <= 12) ? true : false;
          case "AUFNAHME": DateTime AUFNAHME = Convert.ToDateTime(value);
          return (AUFNAHME.Year >= 1940) ? true : false;
          case "FEUERBESCHAU": DateTime FEUERBESCHAU = Convert.ToDateTime(value);
          return (FEUERBESCHAU.Year >= 1940) ? true : false;
          case "MESSUNG": DateTime MESSUNG = Convert.ToDateTime(value);
          return (MESSUNG.Year >= 1940) ? true : false;
          // As with MODUS, a value outside the short range fails in the conversion. Within it,
          // 1799 gives false and 2200 gives true.
          case "JAHR": int JAHR = Convert.ToInt16(value);
          return (JAHR >= 1800 && JAHR <= 2200) ? true : false;
          case "LETZTEKEHRUNG": DateTime LETZTEKEHRUNG = Convert.ToDateTime(value);
          return (LETZTEKEHRUNG.Year >= 1940) ? true : false;
          case "LETZTERTERMIN1": DateTime LETZTERTERMIN1 = Convert.ToDateTime(value);
          return (LETZTERTERMIN1.Year >= 1940) ? true : false;
          case "LETZTERTERMIN2": DateTime LETZTERTERMIN2 = Convert.ToDateTime(value);
          return (LETZTERTERMIN2.Year >= 1940) ? true : false;
          case "LETZTERTERMIN3": DateTime LETZTERTERMIN3 = Convert.ToDateTime(value);
          return (LETZTERTERMIN3.Year >= 1940) ? true : false;
          case "LETZTERTERMIN4": DateTime LETZTERTERMIN4 = Convert.ToDateTime(value);
          return (LETZTERTERMIN4.Year >= 1940) ? true : false;
          case "LETZTERTERMIN5": DateTime LETZTERTERMIN5 = Convert.ToDateTime(value);
          return (LETZTERTERMIN5.Year >= 1940) ? true : false;
          case "LETZTERTERMIN6": DateTime LETZTERTERMIN6 = Convert.ToDateTime(value);
          return (LETZTERTERMIN6.Year >= 1940) ? true : false;
          case "LETZTERTERMIN7": DateTime LETZTERTERMIN7 = Convert.ToDateTime(value);
          return (LETZTERTERMIN7.Year >= 1940) ? true : false;
          case "BESTELLDATUM": DateTime BESTELLDATUM = Convert.ToDateTime(value);
          return (BESTELLDATUM.Year >= 1940) ? true : false;
          // Names without a case here, including every string and bool field, are checked only by
          // the base class.
          default: return base.InternalCheckValue(value, paramName);
        }
      }
      catch (Exception) { return false; }
    }

    #endregion

    #region IRec

    /// <summary>
    /// Object replacement implementing IRec interface (e.g. Nummer or Konto)
    /// </summary>
    public string Objekt
    {
      // This returns the same value as Nummer, including null on a new record.
      get { return Nummer; }
    }


    #endregion

    #region Changed Object Information

    /// <summary>
    /// Describes entity for changed object information.
    /// Note: This information have to be processed in changed polling.
    /// </summary>
    /// <returns>delivers a description string with information
    /// in which object was updated.</returns>
    public string GetChangeInfo()
    {
      // The change description is Nummer alone, so two records sharing a Nummer would give the
      // same text.
      return this.Nummer;
    }
    #endregion

    #region String Array Functionalities

    /// <summary>
    /// There is one handler per record. It stays null until FieldHandler is first read, and
    /// SetValue and InternalGetValue then share it.
    /// </summary>
    private StringFeldHandler fieldHandler;
    /// <summary>
    /// Field handler for string array
    /// </summary>
    public StringFeldHandler FieldHandler
    {
      get
      {
        // The handler is built once with this record and kept, so any state it holds carries over
        // between calls.
        return fieldHandler ?? (fieldHandler = new StringFeldHandler(this));
      }
    }

    /// <summary>
    /// A paramName of null throws at StartsWith here, because nothing in this method guards against
    /// it.
    /// </summary>
    public override void SetValue(string paramName,  object value)
    {
      if (paramName.StartsWith("#"))
      {
        // The leading "#" is removed, so "#Farbe" reaches the handler as "Farbe" and "#" alone as
        // an empty name. The value goes through ToString, so numbers are formatted with the
        // current culture, while null stays null.
        FieldHandler.SetValue(paramName.Substring(1), (value != null) ? value.ToString() : null);
      }
      else
      {
        // Names without "#" follow the base class's normal path.
        base.SetValue(paramName, value);
      }
    }
    
    /// <summary>
    /// This mirrors SetValue, so a "#" name written there is read back through the same handler.
    /// </summary>
    protected override object InternalGetValue(string paramName, PropertyInfo propertyInfo)
    {
      if (paramName.StartsWith("#"))
      {
        // The propertyInfo argument is not used for "#" names; only the name without the "#" is
        // passed on.
        return FieldHandler.GetValue(paramName.Substring(1));
      }
      else
      {
        // Other names are resolved by the base class with the given propertyInfo.
        return base.InternalGetValue(paramName, propertyInfo);
      }
    }
    #endregion

    #region Forms

    /// <summary>
    /// A record's text form is its Nummer, so a new, unloaded record returns null here.
    /// </summary>
    public override string ToString()
    {
      return Nummer;
    }
    #endregion

    #region Exceptions
    /// <summary>
    /// Handles violations of constraints
    /// that were generated by entity class itself
    /// </summary>
    /// <param name="constraint">the corresponding integer
    /// constraint number (equals EntityErrorConst)</param>
    /// <param name="exception">[optional] exception to 
    /// extract extra information (e.g. nested exceptions)</param>
    /// <returns>constraint fault message</returns>
    public override string HandleEntityError(string constraint, Exception exception)
    {
      // Constraint codes are compared as strings, and only "148" and "149" get messages here.
      switch (constraint)
      {
        // Concatenating null gives an empty string, so a record with no Nummer yields the message
        // with a trailing space.
        case "148": return "Keine Objektadresse angegeben " + Nummer;
        // The parentheses make the bracketed choice happen before " bei Objekt " is appended, so
        // both branches get the suffix. With Kunde "K1" and Nummer "O7" this gives "Kundennummer
        // nicht vorhanden: K1 bei Objekt O7"; with Kunde null it gives "Keine Kundennummer! bei
        // Objekt O7".
        case "149": return ((Kunde != null)
          ? "Kundennummer nicht vorhanden: " + Kunde
          : "Keine Kundennummer!") + " bei Objekt " + Nummer;
        // The exception argument is used only when the code is passed on to the base class.
        default: return base.HandleEntityError(constraint, exception);
      }
    }
    #endregion
  }
}
