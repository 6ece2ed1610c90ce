/*
 * Declares DiSepamandat, a bag of attribute-tagged auto-properties, and ESepamandat, a RecordId
 * that wraps one DiSepamandat and exposes each of its fields through its own property. The data
 * item is created lazily on first access to Ditem and then reused, so every getter, setter, the Id
 * hooks and LoadProperty all act on that one object. Setters send each change through the
 * inherited SetPropValue before storing it. LoadProperty fills the item from a data reader column
 * by column, and InternalCheckValue rejects the two dates when they fall before 1940.
 */
using System;
using LorleVel;
using MeldaVex.DBConnection;

namespace ValreVio
{
	/// <summary>
	/// Holds state only: no property here validates or links to another. Iban/Bic, Oldiban/Oldbic
	/// and Iban2/Bic2 are three separate string pairs that nothing in this class keeps in step.
	/// </summary>
	public class DiSepamandat:DiId
  {

    #region Db properties     

	  [DbProperty]
	  	public DateTime? Datumunterschrift
	  {
	  		get;
	  		set;
	  }

	  	[DbProperty]
	  	public DateTime? Datumlastused
	  {
	  		get;
	  		set;
	  	}

		/// <summary>
		/// Each bool property in this class, and only those, passes DataBaseTypes.PostgreSQL to
		/// DbProperty; the other properties use the bare attribute.
		/// </summary>
		[DbProperty(DataBaseTypes.PostgreSQL)]
	  	public bool Aktiv
	  	{
	  		get;
	  		set;
	  	}

		[DbProperty(DataBaseTypes.PostgreSQL)]
	  	public bool Ischanged
	  	{
	  		get;
	  		set;
	  	}

	  	[DbProperty]
	  	public string Iban
	  	{
	  		get;
	  		set;
	  	}

	  	[DbProperty]
	  	public string Bic
	  	{
	  		get;
	  		set;
	  	}

	  	[DbProperty]
	  	public string Oldiban
	  	{
	  		get;
	  		set;
	  	}

	  	[DbProperty]
	  	public string Oldbic
	  	{
	  		get;
	  		set;
	  	}

		[DbProperty(DataBaseTypes.PostgreSQL)]
	  	public bool Changed2
	  	{
	  		get;
	  		set;
	  	}

	  	[DbProperty]
	  	public string Iban2
	  	{
	  		get;
	  		set;
	  	}

	  	[DbProperty]
	  	public string Bic2
	  	{
	  		get;
	  		set;
	  	}

	  	[DbProperty]
	  	public string Name
	  	{
	  		get;
	  		set;
	  	}

	  	[DbProperty]
	  	public string Adresse
	  	{
	  		get;
	  		set;
	  	}

	  	[DbProperty]
	  	public string Plz
	  	{
	  		get;
	  		set;
	  	}

	  	[DbProperty]
	  	public string Ort
	  	{
	  		get;
	  		set;
	  	}

	  	[DbProperty]
	  	public string Staat
	  	{
	  		get;
	  		set;
	  	}

	  	/// <summary>
	  	/// Binary content, filled by LoadProperty through ReadBlobValue rather than a string or
	  	/// number reader.
	  	/// </summary>
	  	[DbProperty]
	  	public byte[] Vertrag
	  	{
	  		get;
	  		set;
	  	}

	  	[DbProperty]
	  	public int? Einzugid
	  	{
	  		get;
	  		set;
	  	}

	  	[DbProperty]
	  	public int? Lastchangeid
	  	{
	  		get;
	  		set;
	  	}

      	
    #endregion Db properties
	}


		/// <summary>
		/// Typed record over DiSepamandat: every public property reads and writes the same-named
		/// property of Ditem, so the record holds no field values of its own.
		/// </summary>
		public class ESepamandat : RecordId
		{
				#region Constructor



			/// <summary>
			/// Backing store for the lazily created item; it stays null until Ditem is first read.
			/// </summary>
			private DiSepamandat ditem;
			public new DiSepamandat Ditem
							{
									get
									{
										// On the first read CreateDataItem builds the item and the
										// assignment caches it, so later reads return the same
										// instance. Because of the new modifier, code holding a
										// RecordId-typed reference reaches the base Ditem member
										// instead of this one.
										return this.ditem == null ? this.ditem = CreateDataItem() as DiSepamandat : this.ditem;
									}
								}



			/// <summary>
			/// Returns a DiSepamandat, which lets the as cast in Ditem succeed instead of yielding
			/// null.
			/// </summary>
			protected override DiBase CreateDataItem()
			{
					return  new DiSepamandat();
			}


				/// <summary>
				/// IdGetter and IdSetter route the record's Id to the Id the item inherits from
				/// DiId, since DiSepamandat declares no Id of its own.
				/// </summary>
				protected override int? IdGetter()
				{
					 return Ditem.Id;
				}


				protected override void IdSetter(int? value)
				{
						Ditem.Id = value;
				}


		public ESepamandat()
				{
						// These writes go straight to Ditem, not through the public setters, so
						// SetPropValue is not called for them. Every value set here is what a new
						// item's auto-property already holds.
						Ditem.Datumunterschrift = null;
						Ditem.Aktiv = false;
						Ditem.Ischanged = false;
						Ditem.Changed2 = false;
						Ditem.Plz = null;
						Ditem.Staat = null;
				}

				#endregion Constructor


				#region  Properties


		public DateTime? Datumunterschrift
		{
				get { return Ditem.Datumunterschrift; }
				// Each setter hands SetPropValue the property name, the current value, the new
				// value and true, then stores whatever it returns. The name string must match the
				// property name exactly, because nothing here derives it automatically.
				set { Ditem.Datumunterschrift = SetPropValue("Datumunterschrift", Ditem.Datumunterschrift, value,true); }
		}

		public DateTime? Datumlastused
		{
				get { return Ditem.Datumlastused; }
				set { Ditem.Datumlastused = SetPropValue("Datumlastused", Ditem.Datumlastused, value,true); }
		}

		public bool Aktiv
		{
				get { return Ditem.Aktiv; }
				set { Ditem.Aktiv = SetPropValue("Aktiv", Ditem.Aktiv, value,true); }
		}

		public bool Ischanged
		{
				get { return Ditem.Ischanged; }
				set { Ditem.Ischanged = SetPropValue("Ischanged", Ditem.Ischanged, value,true); }
		}

		public string Iban
		{
				get { return Ditem.Iban; }
				set { Ditem.Iban = SetPropValue("Iban", Ditem.Iban, value,true); }
		}

		public string Bic
		{
				get { return Ditem.Bic; }
				set { Ditem.Bic = SetPropValue("Bic", Ditem.Bic, value,true); }
		}

		public string Oldiban
		{
				get { return Ditem.Oldiban; }
				set { Ditem.Oldiban = SetPropValue("Oldiban", Ditem.Oldiban, value,true); }
		}

		public string Oldbic
		{
				get { return Ditem.Oldbic; }
				set { Ditem.Oldbic = SetPropValue("Oldbic", Ditem.Oldbic, value,true); }
		}

		public bool Changed2
		{
				get { return Ditem.Changed2; }
				set { Ditem.Changed2 = SetPropValue("Changed2", Ditem.Changed2, value,true); }
		}

		public string Iban2
		{
				get { return Ditem.Iban2; }
				set { Ditem.Iban2 = SetPropValue("Iban2", Ditem.Iban2, value,true); }
		}

		public string Bic2
		{
				get { return Ditem.Bic2; }
				set { Ditem.Bic2 = SetPropValue("Bic2", Ditem.Bic2, value,true); }
		}

		public string Name
		{
				get { return Ditem.Name; }
				set { Ditem.Name = SetPropValue("Name", Ditem.Name, value,true); }
		}

		public string Adresse
		{
				get { return Ditem.Adresse; }
				set { Ditem.Adresse = SetPropValue("Adresse", Ditem.Adresse, value,true); }
		}

		public string Plz
		{
				get { return Ditem.Plz; }
				set { Ditem.Plz = SetPropValue("Plz", Ditem.Plz, value,true); }
		}

		public string Ort
		{
				get { return Ditem.Ort; }
				set { Ditem.Ort = SetPropValue("Ort", Ditem.Ort, value,true); }
		}

		public string Staat
		{
				get { return Ditem.Staat; }
				set { Ditem.Staat = SetPropValue("Staat", Ditem.Staat, value,true); }
		}

		public byte[] Vertrag
		{
				get { return Ditem.Vertrag; }
				set { Ditem.Vertrag = SetPropValue("Vertrag", Ditem.Vertrag, value,true); }
		}

		public int? Einzugid
		{
				get { return Ditem.Einzugid; }
				set { Ditem.Einzugid = SetPropValue("Einzugid", Ditem.Einzugid, value,true); }
		}

		public int? Lastchangeid
		{
				get { return Ditem.Lastchangeid; }
				set { Ditem.Lastchangeid = SetPropValue("Lastchangeid", Ditem.Lastchangeid, value,true); }
		}

			#endregion Properties



			//---------------------  Eigenschaften ENDE

			#region  Daten lesen aus die DiItem gemappt werden


			public override bool LoadProperty(System.Data.IDataReader reader, string propName, int index)
						{
								// Maps a column to an item field by matching the string returned
								// by CheckPrefix(propName) against upper-case keys. Each match
								// reads with a type-specific reader method and returns true.
								// Values are stored on Ditem directly, so SetPropValue is skipped
								// while loading.
								switch (CheckPrefix(propName))
								{
										case "DATUMUNTERSCHRIFT":
												 Ditem.Datumunterschrift =  reader.TryGetDateTime(index);
												return true;
										case "DATUMLASTUSED":
												 Ditem.Datumlastused =  reader.TryGetDateTime(index);
												return true;
										case "AKTIV":
												 Ditem.Aktiv =  reader.ReadBoolValue(index);
												return true;
										// The key is CHANGED, not ISCHANGED, yet it fills
										// Ischanged; renaming the property does not change which
										// column feeds it.
										case "CHANGED":
												 Ditem.Ischanged =  reader.ReadBoolValue(index);
												return true;
										case "IBAN":
												Ditem.Iban = reader.ReadStringValue(index);
												 return true;
										case "BIC":
												Ditem.Bic = reader.ReadStringValue(index);
												 return true;
										case "OLDIBAN":
												Ditem.Oldiban = reader.ReadStringValue(index);
												 return true;
										case "OLDBIC":
												Ditem.Oldbic = reader.ReadStringValue(index);
												 return true;
										// The switch matches whole strings, so CHANGED2 never
										// falls into the CHANGED case; it fills only Changed2.
										case "CHANGED2":
												 Ditem.Changed2 =  reader.ReadBoolValue(index);
												return true;
										case "IBAN2":
												Ditem.Iban2 = reader.ReadStringValue(index);
												 return true;
										case "BIC2":
												Ditem.Bic2 = reader.ReadStringValue(index);
												 return true;
										case "NAME":
												Ditem.Name = reader.ReadStringValue(index);
												 return true;
										case "ADRESSE":
												Ditem.Adresse = reader.ReadStringValue(index);
												 return true;
										case "PLZ":
												Ditem.Plz = reader.ReadStringValue(index);
												 return true;
										case "ORT":
												Ditem.Ort = reader.ReadStringValue(index);
												 return true;
										case "STAAT":
												Ditem.Staat = reader.ReadStringValue(index);
												 return true;
										case "VERTRAG":
												Ditem.Vertrag = reader.ReadBlobValue(index);
												 return true;
										case "EINZUGID":
												 Ditem.Einzugid =  reader.ReadIntValue(index);
												return true;
										case "LASTCHANGEID":
												 Ditem.Lastchangeid =  reader.ReadIntValue(index);
												return true;
								}

							// Any name not listed above, the Id column included, is handed to the
							// base class to decide.
							return base.LoadProperty(reader, propName, index);
						}
			#endregion

			#region Check Value
			protected override bool InternalCheckValue(object value, string paramName)
			{
				try
				{
					// A null value passes for every parameter and never reaches the name check.
					if(value == null)
					{
						return true;
					}

						// The name is upper-cased, so "datumunterschrift" and "Datumunterschrift"
						// reach the same case.
						switch (paramName.ToUpper())
						{

						case "DATUMUNTERSCHRIFT":
							// Only the year is compared: 1940-01-01 passes, while 1939-12-31
							// breaks out of the switch and ends in false.
							if (Convert.ToDateTime(value).Year >= 1940)
							{
								return true;
							}
							break;
						case "DATUMLASTUSED":
							if (Convert.ToDateTime(value).Year >= 1940)
							{
								return true;
							}
							break;
						// Parameters other than the two dates are judged only by the base
						// implementation.
						default:
							return base.InternalCheckValue(value, paramName);
						}

					// Reached only after a date case breaks because its year is below 1940.
					return false;
				}
				catch (Exception)
				{
					// An exception, for example from a value that Convert.ToDateTime cannot
					// convert or a null paramName with a non-null value, becomes false instead of
					// propagating.
					return false;
				}
			}

			#endregion
	}
}
