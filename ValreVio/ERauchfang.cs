/*
 * Wraps a lazily created DiRauchfang data item as a record. Each public property reads straight
 * from that item and writes back whatever SetPropValue returns for the property name, the old
 * value and the new value. Rows come in through LoadProperty, which maps upper-case column names
 * to the item with a typed reader call and passes unknown names to the base class. Generic access
 * by name goes through InternalGetValue and InternalSetValue, which route names starting with "#"
 * to a lazily built StringFeldHandler instead of a property. InternalCheckValue and IsValidValue
 * limit certain named values to fixed code letters.
 */
using System;
using System.Collections.Generic;

using System.Data;

using LorleVel;

using MeldaVex.DBConnection;


namespace ValreVio
{
	public class ERauchfang: RecordId, IStringFeldRecord, IRauchfang, IRecChangeInfo, IFotosAttachable, IKesaReceiver
	{
		/// <summary>
		/// Backing field for Ditem. It stays null until the first read of Ditem, which fills it
		/// from CreateDataItem. Every property and the Id read and write this single object.
		/// </summary>
		private DiRauchfang ditem;
		/// <summary>
		/// Created on the first read of FieldHandler and then kept for the life of the record. The
		/// handler is given this record when it is constructed.
		/// </summary>
		StringFeldHandler fieldHandler;

		/// <summary>
		/// The item is created on demand, so code that reads Ditem before the constructor body runs
		/// still gets an item rather than null. This includes overridden members such as IdGetter,
		/// if the base constructor calls them.
		/// </summary>
		public DiRauchfang Ditem
		{
			get
			{
				// The cast depends on CreateDataItem returning a DiRauchfang. If an override
				// returned another DiBase, this line would throw InvalidCastException on the first
				// access.
				return ditem  ?? (ditem = (DiRauchfang)CreateDataItem());
			}
		}

		/// <summary>
		/// Factory used only by the Ditem getter, through the null-coalescing assignment. It is
		/// therefore called at most once per record, unless a subclass override resets the field
		/// some other way.
		/// </summary>
		protected override DiBase CreateDataItem()
		{
			return new DiRauchfang();
		}

		/// <summary>
		/// The record keeps no id field of its own. IdGetter and IdSetter forward to Ditem.Id, so
		/// any id loaded or assigned through the base class ends up on the data item.
		/// </summary>
		protected override int? IdGetter() 
		{
			return Ditem.Id;
		}

		protected override void IdSetter(int? value) 
		{
			Ditem.Id = value;
		}			


		/// <summary>
		/// Sets starting values directly on the data item and bypasses SetPropValue, so none of
		/// these assignments get the setter handling. Objekt and Bezeichnung start as null, and all
		/// seven Boolean properties start false. Every other property keeps whatever a new
		/// DiRauchfang holds.
		/// </summary>
		public ERauchfang():base()
		{
			Ditem.Objekt = null;
			Ditem.Bezeichnung = null;
			Ditem.Befeuerung = false;
			Ditem.Kehrtuer = false;
			Ditem.Putztuer = false;
			Ditem.Zugang = false;
			Ditem.Cezeichenvorh = false;
			Ditem.Uazeichenvorh = false;
			Ditem.Aussen = false;
		}
		/// <summary>
		/// Every settable property below uses one pattern. The getter returns the matching Ditem
		/// member, and the setter passes SetPropValue the property name, the current value and the
		/// new value, then stores the result. Keep the quoted name in step with the property name
		/// when renaming, because that string is the only key SetPropValue receives.
		/// </summary>
		public string Objekt
		{
			get
			{
				return Ditem.Objekt;
			}
			set
			{
				Ditem.Objekt = SetPropValue<string>("Objekt", Ditem.Objekt, value);
			}
		}
		public string Bezeichnung
		{
			get
			{
				return Ditem.Bezeichnung;
			}
			set
			{
				Ditem.Bezeichnung = SetPropValue<string>("Bezeichnung", Ditem.Bezeichnung, value);
			}
		}
		public string Typbezeichnung
		{
			get
			{
				return Ditem.Typbezeichnung;
			}
			set
			{
				Ditem.Typbezeichnung = SetPropValue<string>("Typbezeichnung", Ditem.Typbezeichnung, value);
			}
		}
		/// <summary>
		/// Durchmesser1 and Durchmesser2 are nullable floats. Querschnitt below builds its text
		/// from both, and treats a Durchmesser2 that is null or at most zero as absent.
		/// </summary>
		public float? Durchmesser1
		{
			get
			{
				return Ditem.Durchmesser1;
			}
			set
			{
				Ditem.Durchmesser1 = SetPropValue<float?>("Durchmesser1", Ditem.Durchmesser1, value);
			}
		}
		public float? Durchmesser2
		{
			get
			{
				return Ditem.Durchmesser2;
			}
			set
			{
				Ditem.Durchmesser2 = SetPropValue<float?>("Durchmesser2", Ditem.Durchmesser2, value);
			}
		}
		public float? Fanghoehe
		{
			get
			{
				return Ditem.Fanghoehe;
			}
			set
			{
				Ditem.Fanghoehe = SetPropValue<float?>("Fanghoehe", Ditem.Fanghoehe, value);
			}
		}
		public string Fangart
		{
			get
			{
				return Ditem.Fangart;
			}
			set
			{
				Ditem.Fangart = SetPropValue<string>("Fangart", Ditem.Fangart, value);
			}
		}
		/// <summary>
		/// Each property type must match the reader call in LoadProperty. The short? properties
		/// Waermeschutz, Anzahl, Gruppe, Ftyp and Baujahr pair with ReadShortValue, and a mismatch
		/// would surface only when a row is loaded.
		/// </summary>
		public short? Waermeschutz
		{
			get
			{
				return Ditem.Waermeschutz;
			}
			set
			{
				Ditem.Waermeschutz = SetPropValue<short?>("Waermeschutz", Ditem.Waermeschutz, value);
			}
		}
		/// <summary>
		/// The seven Boolean properties are not nullable. The constructor sets each of them to
		/// false, and LoadProperty fills them with ReadBoolValue.
		/// </summary>
		public Boolean Befeuerung
		{
			get
			{
				return Ditem.Befeuerung;
			}
			set
			{
				Ditem.Befeuerung = SetPropValue<Boolean>("Befeuerung", Ditem.Befeuerung, value);
			}
		}
		public Boolean Kehrtuer
		{
			get
			{
				return Ditem.Kehrtuer;
			}
			set
			{
				Ditem.Kehrtuer = SetPropValue<Boolean>("Kehrtuer", Ditem.Kehrtuer, value);
			}
		}
		public Boolean Putztuer
		{
			get
			{
				return Ditem.Putztuer;
			}
			set
			{
				Ditem.Putztuer = SetPropValue<Boolean>("Putztuer", Ditem.Putztuer, value);
			}
		}
		public Boolean Zugang
		{
			get
			{
				return Ditem.Zugang;
			}
			set
			{
				Ditem.Zugang = SetPropValue<Boolean>("Zugang", Ditem.Zugang, value);
			}
		}
		public string Notiz
		{
			get
			{
				return Ditem.Notiz;
			}
			set
			{
				Ditem.Notiz = SetPropValue<string>("Notiz", Ditem.Notiz, value);
			}
		}
		public string Lage
		{
			get
			{
				return Ditem.Lage;
			}
			set
			{
				Ditem.Lage = SetPropValue<string>("Lage", Ditem.Lage, value);
			}
		}
		public string Fangart_druck
		{
			get
			{
				return Ditem.Fangart_druck;
			}
			set
			{
				Ditem.Fangart_druck = SetPropValue<string>("Fangart_druck", Ditem.Fangart_druck, value);
			}
		}
		/// <summary>
		/// Nebenluft, Explosion and Klappeimfang are the three properties that InternalCheckValue
		/// limits to null or one of the strings "J", "N" and "X".
		/// </summary>
		public string Nebenluft
		{
			get
			{
				return Ditem.Nebenluft;
			}
			set
			{
				Ditem.Nebenluft = SetPropValue<string>("Nebenluft", Ditem.Nebenluft, value);
			}
		}
		public string Explosion
		{
			get
			{
				return Ditem.Explosion;
			}
			set
			{
				Ditem.Explosion = SetPropValue<string>("Explosion", Ditem.Explosion, value);
			}
		}
		public string Baustoff
		{
			get
			{
				return Ditem.Baustoff;
			}
			set
			{
				Ditem.Baustoff = SetPropValue<string>("Baustoff", Ditem.Baustoff, value);
			}
		}
		public string Kondensatablauf
		{
			get
			{
				return Ditem.Kondensatablauf;
			}
			set
			{
				Ditem.Kondensatablauf = SetPropValue<string>("Kondensatablauf", Ditem.Kondensatablauf, value);
			}
		}
		public string Kopfausbildung
		{
			get
			{
				return Ditem.Kopfausbildung;
			}
			set
			{
				Ditem.Kopfausbildung = SetPropValue<string>("Kopfausbildung", Ditem.Kopfausbildung, value);
			}
		}
		public string Klappeimfang
		{
			get
			{
				return Ditem.Klappeimfang;
			}
			set
			{
				Ditem.Klappeimfang = SetPropValue<string>("Klappeimfang", Ditem.Klappeimfang, value);
			}
		}
		public string Lageputztuer
		{
			get
			{
				return Ditem.Lageputztuer;
			}
			set
			{
				Ditem.Lageputztuer = SetPropValue<string>("Lageputztuer", Ditem.Lageputztuer, value);
			}
		}
		public string Lagekehrtuer
		{
			get
			{
				return Ditem.Lagekehrtuer;
			}
			set
			{
				Ditem.Lagekehrtuer = SetPropValue<string>("Lagekehrtuer", Ditem.Lagekehrtuer, value);
			}
		}
		public string Kehrungvon
		{
			get
			{
				return Ditem.Kehrungvon;
			}
			set
			{
				Ditem.Kehrungvon = SetPropValue<string>("Kehrungvon", Ditem.Kehrungvon, value);
			}
		}
		public string Anschluss
		{
			get
			{
				return Ditem.Anschluss;
			}
			set
			{
				Ditem.Anschluss = SetPropValue<string>("Anschluss", Ditem.Anschluss, value);
			}
		}
		public short? Anzahl
		{
			get
			{
				return Ditem.Anzahl;
			}
			set
			{
				Ditem.Anzahl = SetPropValue<short?>("Anzahl", Ditem.Anzahl, value);
			}
		}
		public float? Wirkfanghoehe
		{
			get
			{
				return Ditem.Wirkfanghoehe;
			}
			set
			{
				Ditem.Wirkfanghoehe = SetPropValue<float?>("Wirkfanghoehe", Ditem.Wirkfanghoehe, value);
			}
		}
		/// <summary>
		/// Frei1 to Frei9 here and Frei10 to Frei15 further down make fifteen string properties
		/// with the same pass-through pattern. LoadProperty fills them from the keys FREI1 to
		/// FREI15.
		/// </summary>
		public string Frei1
		{
			get
			{
				return Ditem.Frei1;
			}
			set
			{
				Ditem.Frei1 = SetPropValue<string>("Frei1", Ditem.Frei1, value);
			}
		}
		public string Frei2
		{
			get
			{
				return Ditem.Frei2;
			}
			set
			{
				Ditem.Frei2 = SetPropValue<string>("Frei2", Ditem.Frei2, value);
			}
		}
		public string Frei3
		{
			get
			{
				return Ditem.Frei3;
			}
			set
			{
				Ditem.Frei3 = SetPropValue<string>("Frei3", Ditem.Frei3, value);
			}
		}
		public string Frei4
		{
			get
			{
				return Ditem.Frei4;
			}
			set
			{
				Ditem.Frei4 = SetPropValue<string>("Frei4", Ditem.Frei4, value);
			}
		}
		public string Frei5
		{
			get
			{
				return Ditem.Frei5;
			}
			set
			{
				Ditem.Frei5 = SetPropValue<string>("Frei5", Ditem.Frei5, value);
			}
		}
		public string Frei6
		{
			get
			{
				return Ditem.Frei6;
			}
			set
			{
				Ditem.Frei6 = SetPropValue<string>("Frei6", Ditem.Frei6, value);
			}
		}
		public string Frei7
		{
			get
			{
				return Ditem.Frei7;
			}
			set
			{
				Ditem.Frei7 = SetPropValue<string>("Frei7", Ditem.Frei7, value);
			}
		}
		public string Frei8
		{
			get
			{
				return Ditem.Frei8;
			}
			set
			{
				Ditem.Frei8 = SetPropValue<string>("Frei8", Ditem.Frei8, value);
			}
		}
		public string Frei9
		{
			get
			{
				return Ditem.Frei9;
			}
			set
			{
				Ditem.Frei9 = SetPropValue<string>("Frei9", Ditem.Frei9, value);
			}
		}
		public short? Gruppe
		{
			get
			{
				return Ditem.Gruppe;
			}
			set
			{
				Ditem.Gruppe = SetPropValue<short?>("Gruppe", Ditem.Gruppe, value);
			}
		}
		public string Fangsystem
		{
			get
			{
				return Ditem.Fangsystem;
			}
			set
			{
				Ditem.Fangsystem = SetPropValue<string>("Fangsystem", Ditem.Fangsystem, value);
			}
		}
		/// <summary>
		/// Read-only, with no setter. Sortfang changes only when LoadProperty reads the SORTFANG
		/// key into Ditem, so code cannot assign it through this record.
		/// </summary>
		public string Sortfang
		{
			get
			{
				return Ditem.Sortfang;
			}
		}
		public Boolean Cezeichenvorh
		{
			get
			{
				return Ditem.Cezeichenvorh;
			}
			set
			{
				Ditem.Cezeichenvorh = SetPropValue<Boolean>("Cezeichenvorh", Ditem.Cezeichenvorh, value);
			}
		}
		public string Cezeichen
		{
			get
			{
				return Ditem.Cezeichen;
			}
			set
			{
				Ditem.Cezeichen = SetPropValue<string>("Cezeichen", Ditem.Cezeichen, value);
			}
		}
		public string Anrgeschosse
		{
			get
			{
				return Ditem.Anrgeschosse;
			}
			set
			{
				Ditem.Anrgeschosse = SetPropValue<string>("Anrgeschosse", Ditem.Anrgeschosse, value);
			}
		}
		public Boolean Uazeichenvorh
		{
			get
			{
				return Ditem.Uazeichenvorh;
			}
			set
			{
				Ditem.Uazeichenvorh = SetPropValue<Boolean>("Uazeichenvorh", Ditem.Uazeichenvorh, value);
			}
		}
		public string Uazeichen
		{
			get
			{
				return Ditem.Uazeichen;
			}
			set
			{
				Ditem.Uazeichen = SetPropValue<string>("Uazeichen", Ditem.Uazeichen, value);
			}
		}
		/// <summary>
		/// Lastchangeid is an int? and is loaded with ReadIntValue. Through this class it is read
		/// and written like any other property.
		/// </summary>
		public int? Lastchangeid
		{
			get
			{
				return Ditem.Lastchangeid;
			}
			set
			{
				Ditem.Lastchangeid = SetPropValue<int?>("Lastchangeid", Ditem.Lastchangeid, value);
			}
		}
		/// <summary>
		/// Setting this property directly goes through SetPropValue like the others. Only the
		/// by-name path in InternalSetValue, with the exact name "Stringfeld", merges the new value
		/// with the current one through FieldHandler.MergeValue.
		/// </summary>
		public string Stringfeld
		{
			get
			{
				return Ditem.Stringfeld;
			}
			set
			{
				Ditem.Stringfeld = SetPropValue<string>("Stringfeld", Ditem.Stringfeld, value);
			}
		}
		public short? Ftyp
		{
			get
			{
				return Ditem.Ftyp;
			}
			set
			{
				Ditem.Ftyp = SetPropValue<short?>("Ftyp", Ditem.Ftyp, value);
			}
		}
		public float? Laenge
		{
			get
			{
				return Ditem.Laenge;
			}
			set
			{
				Ditem.Laenge = SetPropValue<float?>("Laenge", Ditem.Laenge, value);
			}
		}
		public float? Hoehekalt
		{
			get
			{
				return Ditem.Hoehekalt;
			}
			set
			{
				Ditem.Hoehekalt = SetPropValue<float?>("Hoehekalt", Ditem.Hoehekalt, value);
			}
		}
		public float? Hoehedach
		{
			get
			{
				return Ditem.Hoehedach;
			}
			set
			{
				Ditem.Hoehedach = SetPropValue<float?>("Hoehedach", Ditem.Hoehedach, value);
			}
		}
		public float? Ringspalt
		{
			get
			{
				return Ditem.Ringspalt;
			}
			set
			{
				Ditem.Ringspalt = SetPropValue<float?>("Ringspalt", Ditem.Ringspalt, value);
			}
		}
		/// <summary>
		/// B01 to B15 are fifteen string properties with the same get/set pattern. LoadProperty
		/// fills each one from the key of the same name with ReadStringValue.
		/// </summary>
		public string B01
		{
			get
			{
				return Ditem.B01;
			}
			set
			{
				Ditem.B01 = SetPropValue<string>("B01", Ditem.B01, value);
			}
		}
		public string B02
		{
			get
			{
				return Ditem.B02;
			}
			set
			{
				Ditem.B02 = SetPropValue<string>("B02", Ditem.B02, value);
			}
		}
		public string B03
		{
			get
			{
				return Ditem.B03;
			}
			set
			{
				Ditem.B03 = SetPropValue<string>("B03", Ditem.B03, value);
			}
		}
		public string B04
		{
			get
			{
				return Ditem.B04;
			}
			set
			{
				Ditem.B04 = SetPropValue<string>("B04", Ditem.B04, value);
			}
		}
		public string B05
		{
			get
			{
				return Ditem.B05;
			}
			set
			{
				Ditem.B05 = SetPropValue<string>("B05", Ditem.B05, value);
			}
		}
		public string B06
		{
			get
			{
				return Ditem.B06;
			}
			set
			{
				Ditem.B06 = SetPropValue<string>("B06", Ditem.B06, value);
			}
		}
		public string B07
		{
			get
			{
				return Ditem.B07;
			}
			set
			{
				Ditem.B07 = SetPropValue<string>("B07", Ditem.B07, value);
			}
		}
		public string B08
		{
			get
			{
				return Ditem.B08;
			}
			set
			{
				Ditem.B08 = SetPropValue<string>("B08", Ditem.B08, value);
			}
		}
		public string B09
		{
			get
			{
				return Ditem.B09;
			}
			set
			{
				Ditem.B09 = SetPropValue<string>("B09", Ditem.B09, value);
			}
		}
		public string B10
		{
			get
			{
				return Ditem.B10;
			}
			set
			{
				Ditem.B10 = SetPropValue<string>("B10", Ditem.B10, value);
			}
		}
		public string B11
		{
			get
			{
				return Ditem.B11;
			}
			set
			{
				Ditem.B11 = SetPropValue<string>("B11", Ditem.B11, value);
			}
		}
		public string B12
		{
			get
			{
				return Ditem.B12;
			}
			set
			{
				Ditem.B12 = SetPropValue<string>("B12", Ditem.B12, value);
			}
		}
		public string B13
		{
			get
			{
				return Ditem.B13;
			}
			set
			{
				Ditem.B13 = SetPropValue<string>("B13", Ditem.B13, value);
			}
		}
		public string B14
		{
			get
			{
				return Ditem.B14;
			}
			set
			{
				Ditem.B14 = SetPropValue<string>("B14", Ditem.B14, value);
			}
		}
		public string B15
		{
			get
			{
				return Ditem.B15;
			}
			set
			{
				Ditem.B15 = SetPropValue<string>("B15", Ditem.B15, value);
			}
		}
		/// <summary>
		/// Z01 to Z15 are fifteen float? properties. LoadProperty fills each one with
		/// ReadFloatValue, so a column holding another type would fail at load time, not when the
		/// property is set.
		/// </summary>
		public float? Z01
		{
			get
			{
				return Ditem.Z01;
			}
			set
			{
				Ditem.Z01 = SetPropValue<float?>("Z01", Ditem.Z01, value);
			}
		}
		public float? Z02
		{
			get
			{
				return Ditem.Z02;
			}
			set
			{
				Ditem.Z02 = SetPropValue<float?>("Z02", Ditem.Z02, value);
			}
		}
		public float? Z03
		{
			get
			{
				return Ditem.Z03;
			}
			set
			{
				Ditem.Z03 = SetPropValue<float?>("Z03", Ditem.Z03, value);
			}
		}
		public float? Z04
		{
			get
			{
				return Ditem.Z04;
			}
			set
			{
				Ditem.Z04 = SetPropValue<float?>("Z04", Ditem.Z04, value);
			}
		}
		public float? Z05
		{
			get
			{
				return Ditem.Z05;
			}
			set
			{
				Ditem.Z05 = SetPropValue<float?>("Z05", Ditem.Z05, value);
			}
		}
		public float? Z06
		{
			get
			{
				return Ditem.Z06;
			}
			set
			{
				Ditem.Z06 = SetPropValue<float?>("Z06", Ditem.Z06, value);
			}
		}
		public float? Z07
		{
			get
			{
				return Ditem.Z07;
			}
			set
			{
				Ditem.Z07 = SetPropValue<float?>("Z07", Ditem.Z07, value);
			}
		}
		public float? Z08
		{
			get
			{
				return Ditem.Z08;
			}
			set
			{
				Ditem.Z08 = SetPropValue<float?>("Z08", Ditem.Z08, value);
			}
		}
		public float? Z09
		{
			get
			{
				return Ditem.Z09;
			}
			set
			{
				Ditem.Z09 = SetPropValue<float?>("Z09", Ditem.Z09, value);
			}
		}
		public float? Z10
		{
			get
			{
				return Ditem.Z10;
			}
			set
			{
				Ditem.Z10 = SetPropValue<float?>("Z10", Ditem.Z10, value);
			}
		}
		public float? Z11
		{
			get
			{
				return Ditem.Z11;
			}
			set
			{
				Ditem.Z11 = SetPropValue<float?>("Z11", Ditem.Z11, value);
			}
		}
		public float? Z12
		{
			get
			{
				return Ditem.Z12;
			}
			set
			{
				Ditem.Z12 = SetPropValue<float?>("Z12", Ditem.Z12, value);
			}
		}
		public float? Z13
		{
			get
			{
				return Ditem.Z13;
			}
			set
			{
				Ditem.Z13 = SetPropValue<float?>("Z13", Ditem.Z13, value);
			}
		}
		public float? Z14
		{
			get
			{
				return Ditem.Z14;
			}
			set
			{
				Ditem.Z14 = SetPropValue<float?>("Z14", Ditem.Z14, value);
			}
		}
		public float? Z15
		{
			get
			{
				return Ditem.Z15;
			}
			set
			{
				Ditem.Z15 = SetPropValue<float?>("Z15", Ditem.Z15, value);
			}
		}
		public string Frei10
		{
			get
			{
				return Ditem.Frei10;
			}
			set
			{
				Ditem.Frei10 = SetPropValue<string>("Frei10", Ditem.Frei10, value);
			}
		}
		public string Frei11
		{
			get
			{
				return Ditem.Frei11;
			}
			set
			{
				Ditem.Frei11 = SetPropValue<string>("Frei11", Ditem.Frei11, value);
			}
		}
		public string Frei12
		{
			get
			{
				return Ditem.Frei12;
			}
			set
			{
				Ditem.Frei12 = SetPropValue<string>("Frei12", Ditem.Frei12, value);
			}
		}
		public string Frei13
		{
			get
			{
				return Ditem.Frei13;
			}
			set
			{
				Ditem.Frei13 = SetPropValue<string>("Frei13", Ditem.Frei13, value);
			}
		}
		public string Frei14
		{
			get
			{
				return Ditem.Frei14;
			}
			set
			{
				Ditem.Frei14 = SetPropValue<string>("Frei14", Ditem.Frei14, value);
			}
		}
		public string Frei15
		{
			get
			{
				return Ditem.Frei15;
			}
			set
			{
				Ditem.Frei15 = SetPropValue<string>("Frei15", Ditem.Frei15, value);
			}
		}
		public string Bez1
		{
			get
			{
				return Ditem.Bez1;
			}
			set
			{
				Ditem.Bez1 = SetPropValue<string>("Bez1", Ditem.Bez1, value);
			}
		}
		public string Bez2
		{
			get
			{
				return Ditem.Bez2;
			}
			set
			{
				Ditem.Bez2 = SetPropValue<string>("Bez2", Ditem.Bez2, value);
			}
		}
		public string Bez3
		{
			get
			{
				return Ditem.Bez3;
			}
			set
			{
				Ditem.Bez3 = SetPropValue<string>("Bez3", Ditem.Bez3, value);
			}
		}
		public short? Baujahr
		{
			get
			{
				return Ditem.Baujahr;
			}
			set
			{
				Ditem.Baujahr = SetPropValue<short?>("Baujahr", Ditem.Baujahr, value);
			}
		}
		public string Fabrikat
		{
			get
			{
				return Ditem.Fabrikat;
			}
			set
			{
				Ditem.Fabrikat = SetPropValue<string>("Fabrikat", Ditem.Fabrikat, value);
			}
		}
		public string Fangtype
		{
			get
			{
				return Ditem.Fangtype;
			}
			set
			{
				Ditem.Fangtype = SetPropValue<string>("Fangtype", Ditem.Fangtype, value);
			}
		}
		public string Temperaturklasse
		{
			get
			{
				return Ditem.Temperaturklasse;
			}
			set
			{
				Ditem.Temperaturklasse = SetPropValue<string>("Temperaturklasse", Ditem.Temperaturklasse, value);
			}
		}
		public string Russbrandklasse
		{
			get
			{
				return Ditem.Russbrandklasse;
			}
			set
			{
				Ditem.Russbrandklasse = SetPropValue<string>("Russbrandklasse", Ditem.Russbrandklasse, value);
			}
		}
		public string Kondensatklasse
		{
			get
			{
				return Ditem.Kondensatklasse;
			}
			set
			{
				Ditem.Kondensatklasse = SetPropValue<string>("Kondensatklasse", Ditem.Kondensatklasse, value);
			}
		}
		public string Chkrussbrand
		{
			get
			{
				return Ditem.Chkrussbrand;
			}
			set
			{
				Ditem.Chkrussbrand = SetPropValue<string>("Chkrussbrand", Ditem.Chkrussbrand, value);
			}
		}
		public string Chkfeuchte
		{
			get
			{
				return Ditem.Chkfeuchte;
			}
			set
			{
				Ditem.Chkfeuchte = SetPropValue<string>("Chkfeuchte", Ditem.Chkfeuchte, value);
			}
		}
		public string Chkluft
		{
			get
			{
				return Ditem.Chkluft;
			}
			set
			{
				Ditem.Chkluft = SetPropValue<string>("Chkluft", Ditem.Chkluft, value);
			}
		}
		public string Chkrueckstrom
		{
			get
			{
				return Ditem.Chkrueckstrom;
			}
			set
			{
				Ditem.Chkrueckstrom = SetPropValue<string>("Chkrueckstrom", Ditem.Chkrueckstrom, value);
			}
		}
		public string Chkpruefoeffnung
		{
			get
			{
				return Ditem.Chkpruefoeffnung;
			}
			set
			{
				Ditem.Chkpruefoeffnung = SetPropValue<string>("Chkpruefoeffnung", Ditem.Chkpruefoeffnung, value);
			}
		}
		/// <summary>
		/// Kesaherstellerid, Kesatypid, Herstellerid, Parteiid, Stockwerkid and Rauchfanggruppeid
		/// are the six int? id properties. Like Lastchangeid, each is read with ReadIntValue.
		/// </summary>
		public int? Kesaherstellerid
		{
			get
			{
				return Ditem.Kesaherstellerid;
			}
			set
			{
				Ditem.Kesaherstellerid = SetPropValue<int?>("Kesaherstellerid", Ditem.Kesaherstellerid, value);
			}
		}
		public int? Kesatypid
		{
			get
			{
				return Ditem.Kesatypid;
			}
			set
			{
				Ditem.Kesatypid = SetPropValue<int?>("Kesatypid", Ditem.Kesatypid, value);
			}
		}
		public int? Herstellerid
		{
			get
			{
				return Ditem.Herstellerid;
			}
			set
			{
				Ditem.Herstellerid = SetPropValue<int?>("Herstellerid", Ditem.Herstellerid, value);
			}
		}
		public int? Parteiid
		{
			get
			{
				return Ditem.Parteiid;
			}
			set
			{
				Ditem.Parteiid = SetPropValue<int?>("Parteiid", Ditem.Parteiid, value);
			}
		}
		public int? Stockwerkid
		{
			get
			{
				return Ditem.Stockwerkid;
			}
			set
			{
				Ditem.Stockwerkid = SetPropValue<int?>("Stockwerkid", Ditem.Stockwerkid, value);
			}
		}
		public int? Rauchfanggruppeid
		{
			get
			{
				return Ditem.Rauchfanggruppeid;
			}
			set
			{
				Ditem.Rauchfanggruppeid = SetPropValue<int?>("Rauchfanggruppeid", Ditem.Rauchfanggruppeid, value);
			}
		}
		public Boolean Aussen
		{
			get
			{
				return Ditem.Aussen;
			}
			set
			{
				Ditem.Aussen = SetPropValue<Boolean>("Aussen", Ditem.Aussen, value);
			}
		}
		/// <summary>
		/// Projektguid and Guid are plain strings, read with ReadStringValue. Nothing here checks
		/// their format.
		/// </summary>
		public string Projektguid
		{
			get
			{
				return Ditem.Projektguid;
			}
			set
			{
				Ditem.Projektguid = SetPropValue<string>("Projektguid", Ditem.Projektguid, value);
			}
		}
		public string Guid
		{
			get
			{
				return Ditem.Guid;
			}
			set
			{
				Ditem.Guid = SetPropValue<string>("Guid", Ditem.Guid, value);
			}
		}
		/// <summary>
		/// Leckratesoll and Leckrateist are the only double? properties, and they are the only ones
		/// that LoadProperty reads with ReadDoubleValue.
		/// </summary>
		public double? Leckratesoll
		{
			get
			{
				return Ditem.Leckratesoll;
			}
			set
			{
				Ditem.Leckratesoll = SetPropValue<double?>("Leckratesoll", Ditem.Leckratesoll, value);
			}
		}
		public double? Leckrateist
		{
			get
			{
				return Ditem.Leckrateist;
			}
			set
			{
				Ditem.Leckrateist = SetPropValue<double?>("Leckrateist", Ditem.Leckrateist, value);
			}
		}

		/// <summary>
		/// Called with one column name and its reader index. Each case reads that column with the
		/// reader method for the property's type, writes it straight to Ditem without SetPropValue,
		/// and returns true to mark the column as handled. A name without a case goes to
		/// base.LoadProperty, so a new property needs its own case here or it is left to the base
		/// class.
		/// </summary>
		public override bool LoadProperty(IDataReader reader, string propName, int index)
		{
			// The case labels are exact upper-case strings. Only a key from CheckPrefix equal to,
			// for example, "FANGART" reaches the Fangart case, and any other spelling falls
			// through to the default branch.
			switch (CheckPrefix(propName))
			{
				case("OBJEKT"):
					Ditem.Objekt = reader.ReadStringValue(index);
					return true;
				case("BEZEICHNUNG"):
					Ditem.Bezeichnung = reader.ReadStringValue(index);
					return true;
				case("TYPBEZEICHNUNG"):
					Ditem.Typbezeichnung = reader.ReadStringValue(index);
					return true;
				case("DURCHMESSER1"):
					Ditem.Durchmesser1 = reader.ReadFloatValue(index);
					return true;
				case("DURCHMESSER2"):
					Ditem.Durchmesser2 = reader.ReadFloatValue(index);
					return true;
				case("FANGHOEHE"):
					Ditem.Fanghoehe = reader.ReadFloatValue(index);
					return true;
				case("FANGART"):
					Ditem.Fangart = reader.ReadStringValue(index);
					return true;
				case("WAERMESCHUTZ"):
					Ditem.Waermeschutz = reader.ReadShortValue(index);
					return true;
				case("BEFEUERUNG"):
					Ditem.Befeuerung = reader.ReadBoolValue(index);
					return true;
				case("KEHRTUER"):
					Ditem.Kehrtuer = reader.ReadBoolValue(index);
					return true;
				case("PUTZTUER"):
					Ditem.Putztuer = reader.ReadBoolValue(index);
					return true;
				case("ZUGANG"):
					Ditem.Zugang = reader.ReadBoolValue(index);
					return true;
				case("NOTIZ"):
					Ditem.Notiz = reader.ReadStringValue(index);
					return true;
				case("LAGE"):
					Ditem.Lage = reader.ReadStringValue(index);
					return true;
				case("FANGART_DRUCK"):
					Ditem.Fangart_druck = reader.ReadStringValue(index);
					return true;
				case("NEBENLUFT"):
					Ditem.Nebenluft = reader.ReadStringValue(index);
					return true;
				case("EXPLOSION"):
					Ditem.Explosion = reader.ReadStringValue(index);
					return true;
				case("BAUSTOFF"):
					Ditem.Baustoff = reader.ReadStringValue(index);
					return true;
				case("KONDENSATABLAUF"):
					Ditem.Kondensatablauf = reader.ReadStringValue(index);
					return true;
				case("KOPFAUSBILDUNG"):
					Ditem.Kopfausbildung = reader.ReadStringValue(index);
					return true;
				case("KLAPPEIMFANG"):
					Ditem.Klappeimfang = reader.ReadStringValue(index);
					return true;
				case("LAGEPUTZTUER"):
					Ditem.Lageputztuer = reader.ReadStringValue(index);
					return true;
				case("LAGEKEHRTUER"):
					Ditem.Lagekehrtuer = reader.ReadStringValue(index);
					return true;
				case("KEHRUNGVON"):
					Ditem.Kehrungvon = reader.ReadStringValue(index);
					return true;
				case("ANSCHLUSS"):
					Ditem.Anschluss = reader.ReadStringValue(index);
					return true;
				case("ANZAHL"):
					Ditem.Anzahl = reader.ReadShortValue(index);
					return true;
				case("WIRKFANGHOEHE"):
					Ditem.Wirkfanghoehe = reader.ReadFloatValue(index);
					return true;
				case("FREI1"):
					Ditem.Frei1 = reader.ReadStringValue(index);
					return true;
				case("FREI2"):
					Ditem.Frei2 = reader.ReadStringValue(index);
					return true;
				case("FREI3"):
					Ditem.Frei3 = reader.ReadStringValue(index);
					return true;
				case("FREI4"):
					Ditem.Frei4 = reader.ReadStringValue(index);
					return true;
				case("FREI5"):
					Ditem.Frei5 = reader.ReadStringValue(index);
					return true;
				case("FREI6"):
					Ditem.Frei6 = reader.ReadStringValue(index);
					return true;
				case("FREI7"):
					Ditem.Frei7 = reader.ReadStringValue(index);
					return true;
				case("FREI8"):
					Ditem.Frei8 = reader.ReadStringValue(index);
					return true;
				case("FREI9"):
					Ditem.Frei9 = reader.ReadStringValue(index);
					return true;
				case("GRUPPE"):
					Ditem.Gruppe = reader.ReadShortValue(index);
					return true;
				case("FANGSYSTEM"):
					Ditem.Fangsystem = reader.ReadStringValue(index);
					return true;
				// The only place Sortfang is written, because the public property has no setter.
				case("SORTFANG"):
					Ditem.Sortfang = reader.ReadStringValue(index);
					return true;
				case("CEZEICHENVORH"):
					Ditem.Cezeichenvorh = reader.ReadBoolValue(index);
					return true;
				case("CEZEICHEN"):
					Ditem.Cezeichen = reader.ReadStringValue(index);
					return true;
				case("ANRGESCHOSSE"):
					Ditem.Anrgeschosse = reader.ReadStringValue(index);
					return true;
				case("UAZEICHENVORH"):
					Ditem.Uazeichenvorh = reader.ReadBoolValue(index);
					return true;
				case("UAZEICHEN"):
					Ditem.Uazeichen = reader.ReadStringValue(index);
					return true;
				case("LASTCHANGEID"):
					Ditem.Lastchangeid = reader.ReadIntValue(index);
					return true;
				case("STRINGFELD"):
					Ditem.Stringfeld = reader.ReadStringValue(index);
					return true;
				case("FTYP"):
					Ditem.Ftyp = reader.ReadShortValue(index);
					return true;
				case("LAENGE"):
					Ditem.Laenge = reader.ReadFloatValue(index);
					return true;
				case("HOEHEKALT"):
					Ditem.Hoehekalt = reader.ReadFloatValue(index);
					return true;
				case("HOEHEDACH"):
					Ditem.Hoehedach = reader.ReadFloatValue(index);
					return true;
				case("RINGSPALT"):
					Ditem.Ringspalt = reader.ReadFloatValue(index);
					return true;
				case("B01"):
					Ditem.B01 = reader.ReadStringValue(index);
					return true;
				case("B02"):
					Ditem.B02 = reader.ReadStringValue(index);
					return true;
				case("B03"):
					Ditem.B03 = reader.ReadStringValue(index);
					return true;
				case("B04"):
					Ditem.B04 = reader.ReadStringValue(index);
					return true;
				case("B05"):
					Ditem.B05 = reader.ReadStringValue(index);
					return true;
				case("B06"):
					Ditem.B06 = reader.ReadStringValue(index);
					return true;
				case("B07"):
					Ditem.B07 = reader.ReadStringValue(index);
					return true;
				case("B08"):
					Ditem.B08 = reader.ReadStringValue(index);
					return true;
				case("B09"):
					Ditem.B09 = reader.ReadStringValue(index);
					return true;
				case("B10"):
					Ditem.B10 = reader.ReadStringValue(index);
					return true;
				case("B11"):
					Ditem.B11 = reader.ReadStringValue(index);
					return true;
				case("B12"):
					Ditem.B12 = reader.ReadStringValue(index);
					return true;
				case("B13"):
					Ditem.B13 = reader.ReadStringValue(index);
					return true;
				case("B14"):
					Ditem.B14 = reader.ReadStringValue(index);
					return true;
				case("B15"):
					Ditem.B15 = reader.ReadStringValue(index);
					return true;
				case("Z01"):
					Ditem.Z01 = reader.ReadFloatValue(index);
					return true;
				case("Z02"):
					Ditem.Z02 = reader.ReadFloatValue(index);
					return true;
				case("Z03"):
					Ditem.Z03 = reader.ReadFloatValue(index);
					return true;
				case("Z04"):
					Ditem.Z04 = reader.ReadFloatValue(index);
					return true;
				case("Z05"):
					Ditem.Z05 = reader.ReadFloatValue(index);
					return true;
				case("Z06"):
					Ditem.Z06 = reader.ReadFloatValue(index);
					return true;
				case("Z07"):
					Ditem.Z07 = reader.ReadFloatValue(index);
					return true;
				case("Z08"):
					Ditem.Z08 = reader.ReadFloatValue(index);
					return true;
				case("Z09"):
					Ditem.Z09 = reader.ReadFloatValue(index);
					return true;
				case("Z10"):
					Ditem.Z10 = reader.ReadFloatValue(index);
					return true;
				case("Z11"):
					Ditem.Z11 = reader.ReadFloatValue(index);
					return true;
				case("Z12"):
					Ditem.Z12 = reader.ReadFloatValue(index);
					return true;
				case("Z13"):
					Ditem.Z13 = reader.ReadFloatValue(index);
					return true;
				case("Z14"):
					Ditem.Z14 = reader.ReadFloatValue(index);
					return true;
				case("Z15"):
					Ditem.Z15 = reader.ReadFloatValue(index);
					return true;
				case("FREI10"):
					Ditem.Frei10 = reader.ReadStringValue(index);
					return true;
				case("FREI11"):
					Ditem.Frei11 = reader.ReadStringValue(index);
					return true;
				case("FREI12"):
					Ditem.Frei12 = reader.ReadStringValue(index);
					return true;
				case("FREI13"):
					Ditem.Frei13 = reader.ReadStringValue(index);
					return true;
				case("FREI14"):
					Ditem.Frei14 = reader.ReadStringValue(index);
					return true;
				case("FREI15"):
					Ditem.Frei15 = reader.ReadStringValue(index);
					return true;
				case("BEZ1"):
					Ditem.Bez1 = reader.ReadStringValue(index);
					return true;
				case("BEZ2"):
					Ditem.Bez2 = reader.ReadStringValue(index);
					return true;
				case("BEZ3"):
					Ditem.Bez3 = reader.ReadStringValue(index);
					return true;
				case("BAUJAHR"):
					Ditem.Baujahr = reader.ReadShortValue(index);
					return true;
				case("FABRIKAT"):
					Ditem.Fabrikat = reader.ReadStringValue(index);
					return true;
				case("FANGTYPE"):
					Ditem.Fangtype = reader.ReadStringValue(index);
					return true;
				case("TEMPERATURKLASSE"):
					Ditem.Temperaturklasse = reader.ReadStringValue(index);
					return true;
				case("RUSSBRANDKLASSE"):
					Ditem.Russbrandklasse = reader.ReadStringValue(index);
					return true;
				case("KONDENSATKLASSE"):
					Ditem.Kondensatklasse = reader.ReadStringValue(index);
					return true;
				case("CHKRUSSBRAND"):
					Ditem.Chkrussbrand = reader.ReadStringValue(index);
					return true;
				case("CHKFEUCHTE"):
					Ditem.Chkfeuchte = reader.ReadStringValue(index);
					return true;
				case("CHKLUFT"):
					Ditem.Chkluft = reader.ReadStringValue(index);
					return true;
				case("CHKRUECKSTROM"):
					Ditem.Chkrueckstrom = reader.ReadStringValue(index);
					return true;
				case("CHKPRUEFOEFFNUNG"):
					Ditem.Chkpruefoeffnung = reader.ReadStringValue(index);
					return true;
				case("KESAHERSTELLERID"):
					Ditem.Kesaherstellerid = reader.ReadIntValue(index);
					return true;
				case("KESATYPID"):
					Ditem.Kesatypid = reader.ReadIntValue(index);
					return true;
				case("HERSTELLERID"):
					Ditem.Herstellerid = reader.ReadIntValue(index);
					return true;
				case("PARTEIID"):
					Ditem.Parteiid = reader.ReadIntValue(index);
					return true;
				case("STOCKWERKID"):
					Ditem.Stockwerkid = reader.ReadIntValue(index);
					return true;
				case("RAUCHFANGGRUPPEID"):
					Ditem.Rauchfanggruppeid = reader.ReadIntValue(index);
					return true;
				case("AUSSEN"):
					Ditem.Aussen = reader.ReadBoolValue(index);
					return true;
				case("PROJEKTGUID"):
					Ditem.Projektguid = reader.ReadStringValue(index);
					return true;
				case("GUID"):
					Ditem.Guid = reader.ReadStringValue(index);
					return true;
				case("LECKRATESOLL"):
					Ditem.Leckratesoll = reader.ReadDoubleValue(index);
					return true;
				case("LECKRATEIST"):
					Ditem.Leckrateist = reader.ReadDoubleValue(index);
					return true;
				// Names handled by neither this switch nor the base class get whatever
				// base.LoadProperty returns for them.
				default:
					return base.LoadProperty(reader, propName, index);
			}
		}

		/// <summary>
		/// Per-property value check, keyed on the upper-cased parameter name. Three properties
		/// accept only null or the exact strings "J", "N" or "X". All other names go to the base
		/// check.
		/// </summary>
		protected override bool InternalCheckValue(object value, string paramName)
		{
			try
			{
				// Null passes before the name is examined, so a null value is accepted for every
				// name at this level, including the three restricted properties.
				if (value == null)
					return true;

				// ToUpper makes the name match case-insensitive, so "Nebenluft" and "NEBENLUFT"
				// both reach the first case. The value comparisons below, however, stay exact.
				switch (paramName.ToUpper())
				{
					case ("NEBENLUFT")://Enum
						// Object.Equals with a string literal is true only for a string with
						// exactly that content. "j", "J " or the char 'J' all fail, and the case
						// then ends in false.
						if (Object.Equals(value, "J"))
							return true;
						if (Object.Equals(value, "N"))
							return true;
						if (Object.Equals(value, "X"))
							return true;
						return false;
					case ("EXPLOSION")://Enum
						if (Object.Equals(value, "J"))
							return true;
						if (Object.Equals(value, "N"))
							return true;
						if (Object.Equals(value, "X"))
							return true;
						return false;
					case ("KLAPPEIMFANG")://Enum
						if (Object.Equals(value, "J"))
							return true;
						if (Object.Equals(value, "N"))
							return true;
						if (Object.Equals(value, "X"))
							return true;
						return false;

					// Any other name is judged by the base class check.
					default:
						return base.InternalCheckValue(value, paramName);
				}
			}
			catch (Exception)
			{
				// Any exception inside the check is treated as invalid instead of propagating. For
				// example, a null paramName with a non-null value throws at ToUpper, is caught
				// here, and returns false.
				return false;
			}

		}

		#region Aus EHerstellerType
		/// <summary>
		/// Text for the cross-section built from the two diameters. With Durchmesser1 = 18 and
		/// Durchmesser2 = null the result is "Ø18cm". With 20 and 30 it is "20x30cm". A null
		/// Durchmesser1 concatenates as empty and gives "Øcm". The floats are formatted with the
		/// current culture, so 12.5 can appear as "12,5".
		/// </summary>
		public string Querschnitt
		{
			get
			{
				// The explicit null test is needed because a lifted comparison of null with 0 is
				// false. Without it, a null Durchmesser2 would take the else branch and give text
				// like "20xcm". A value of 0 or below also counts as round.
				if (Durchmesser2 == null || Durchmesser2 <= 0)
					return "Ø" + Durchmesser1 + "cm";
				else
					return Durchmesser1 + "x" + Durchmesser2 + "cm";
			}
		}
		#endregion

		#region IRecChangeInfo Member
		/// <summary>
		/// Short text made of Bezeichnung and Typbezeichnung joined by one space. Null parts
		/// concatenate as empty, so Bezeichnung "A" with a null Typbezeichnung gives "A ".
		/// </summary>
		public virtual string GetChangeInfo()
		{
			return Bezeichnung + " " + Typbezeichnung;
		}
		#endregion

		/// <summary>
		/// Built on first read with this record as its argument, then reused. InternalGetValue and
		/// InternalSetValue reach the same instance through the IStringFeldRecord view.
		/// </summary>
		public StringFeldHandler FieldHandler
		{
			get
			{
				return fieldHandler ?? (fieldHandler = new StringFeldHandler(this));
			}
		}

		/// <summary>
		/// A name written as "#key", or as "#key" enclosed in double quotes, reads from
		/// FieldHandler instead of a property. Every other name falls through to the base lookup.
		/// </summary>
		protected override object InternalGetValue(string paramName, System.Reflection.PropertyInfo propertyInfo)
		{
			// Substring(2, Length - 3) drops the leading quote and hash and the trailing quote.
			// For the six-character name "#ABC" in quotes this gives Substring(2, 3) = "ABC". For
			// the quoted "#" alone it gives an empty key.
			if (paramName.StartsWith("\"#") && paramName.EndsWith("\""))
				return ((IStringFeldRecord)this).FieldHandler.GetValue(paramName.Substring(2, paramName.Length - 3));

			// Drops only the leading hash, so "#ABC" becomes "ABC" and a bare "#" becomes an empty
			// key.
			if (paramName.StartsWith("#"))
				return ((IStringFeldRecord)this).FieldHandler.GetValue(paramName.Substring(1));

			// Ordinary property names, and names that match neither form, are resolved by the base
			// class with the given PropertyInfo.
			return base.InternalGetValue(paramName, propertyInfo);
		}

		/// <summary>
		/// Writes a value by name. Names in the "#key" forms go to FieldHandler as text, the exact
		/// name "Stringfeld" is merged with its current value, and all other names go to the base
		/// setter.
		/// </summary>
		protected override void InternalSetValue(string paramName, System.Reflection.PropertyInfo propInfo, object value)
		{
			// A null or empty name is ignored: nothing is stored and nothing is thrown.
			if (string.IsNullOrEmpty(paramName))
				return;

			// Uses the same key extraction as InternalGetValue. The value is stored as its
			// ToString text, and null stays null, so a float 12.5 becomes the culture-formatted
			// string of 12.5.
			if (paramName.StartsWith("\"#") && paramName.EndsWith("\""))
				((IStringFeldRecord)this).FieldHandler.SetValue(paramName.Substring(2, paramName.Length - 3),  value != null ? value.ToString() : null);

			// The plain hash form stores the value in FieldHandler and returns, so it never
			// reaches the base setter.
			if (paramName.StartsWith("#"))
			{
				((IStringFeldRecord)this).FieldHandler.SetValue(paramName.Substring(1), value != null ? value.ToString() : null);
				return;
			}

			// The comparison is ordinal and case-sensitive, so "STRINGFELD" skips the merge and
			// goes straight to the base setter. GetValue reads the stored value before anything is
			// written, so MergeValue gets the old value and the new one, and its result is what
			// the base setter stores.
			if (paramName == "Stringfeld")
			{
				base.InternalSetValue(paramName, propInfo, ((IStringFeldRecord)this).FieldHandler.MergeValue(GetValue(paramName), value));
				return;
			}
			
			
			// Every other name is stored by the base class unchanged.
			base.InternalSetValue(paramName, propInfo, value);
		}

		/// <summary>
		/// A second value check, keyed on names compared with CurrentCultureIgnoreCase. Each listed
		/// name accepts null or one of a fixed set of exact strings, and every other name goes to
		/// the base check.
		/// </summary>
		public override bool IsValidValue(object value, string paramName)
		{
			// As in InternalCheckValue, null is accepted for every name before any comparison.
			if (value == null)
				return true;
			// Only the name comparison ignores case. The values must match exactly, so "rla" for
			// Luftverbund returns false.
			if (string.Equals(paramName, "Luftverbund", StringComparison.CurrentCultureIgnoreCase))
			{
				if (Object.Equals(value, "RLA"))
					return true;
				if (Object.Equals(value, "RLUA"))
					return true;
				if (Object.Equals(value, "FLA"))
					return true;
				return false;
			}
			if (string.Equals(paramName, "WaermeDaemmung", StringComparison.CurrentCultureIgnoreCase))
			{
				if (Object.Equals(value, "N"))
					return true;
				if (Object.Equals(value, "J"))
					return true;
				if (Object.Equals(value, "T"))
					return true;
				return false;
			}
			if (string.Equals(paramName, "WaermeSaniert", StringComparison.CurrentCultureIgnoreCase))
			{
				if (Object.Equals(value, "N"))
					return true;
				if (Object.Equals(value, "J"))
					return true;
				if (Object.Equals(value, "T"))
					return true;
				return false;
			}
			if (string.Equals(paramName, "Regelung_Auto", StringComparison.CurrentCultureIgnoreCase))
			{
				if (Object.Equals(value, "K"))
					return true;
				if (Object.Equals(value, "G"))
					return true;
				if (Object.Equals(value, "M"))
					return true;
				return false;
			}
			// Beschickungsart accepts four codes, including "Ü". Object.Equals compares strings
			// ordinally, so a plain "U", or a "Ü" written as U followed by a combining diaeresis,
			// is rejected.
			if (string.Equals(paramName, "Beschickungsart", StringComparison.CurrentCultureIgnoreCase))
			{
				if (Object.Equals(value, "M"))
					return true;
				if (Object.Equals(value, "A"))
					return true;
				if (Object.Equals(value, "N"))
					return true;
				if (Object.Equals(value, "Ü"))
					return true;
				return false;
			}
			// Abzug accepts only two codes, "N" and "G". Any other non-null value returns false.
			if (string.Equals(paramName, "Abzug", StringComparison.CurrentCultureIgnoreCase))
			{
				if (Object.Equals(value, "N"))
					return true;
				if (Object.Equals(value, "G"))
					return true;
				return false;
			}
			// Names not listed above are left to the base class rule.
			return base.IsValidValue(value, paramName);
		}
		#region IFotosAttachable Members
		/// <summary>
		/// Created with the record and never replaced, so AttachedFotos is never null. LoadProperty
		/// does not fill it and SetPropValue never sees it.
		/// </summary>
		private List<string> attachedFotos = new List<string>();

		/// <summary>
		/// Returns the record's own list, not a copy. Callers that add to or remove from the
		/// returned IList change this record's list directly.
		/// </summary>
		public IList<string> AttachedFotos
		{
			get
			{
				return attachedFotos;
			}	   
		}
		#endregion		
	}
}
