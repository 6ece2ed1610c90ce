/*
 * Represents a person or contact row: name parts, address key, phones, emails, bank and
 * house-number fields, and an SMS flag word. DiPerson holds the columns and is wrapped by EPerson.
 * Besides pass-through properties routed via SetPropValue, EPerson derives display names, splits
 * and joins the house number, and exposes single bits of Smsindex as booleans. DoBeforePost calls
 * CheckSmsIndex before the base step, so an SMS flag is cleared when its phone is empty or its
 * email fails IsValidEmail.
 */
using System;
using System.Collections.Generic;
using System.Data;

using LorleVel;

using MeldaVex.DBConnection;

namespace ValreVio
{
	public class DiPerson : DiId
	{
		[DbProperty]
		public string Name1 { get; set; }
		[DbProperty]
		public string Name2 { get; set; }
		[DbProperty]
		public string Name3 { get; set; }
		[DbProperty]
		public int? Adresse { get; set; }
		[DbProperty]
		public string Tel1 { get; set; }
		[DbProperty]
		public string Tel2 { get; set; }
		[DbProperty]
		public string Email { get; set; }
		[DbProperty]
		public int? Blz { get; set; }
		[DbProperty]
		public string Ktonr { get; set; }
		[DbProperty]
		public string Fax { get; set; }
		[DbProperty]
		public string Titel { get; set; }
		[DbProperty]
		public string Anrede { get; set; }
		[DbProperty]
		public string Vorname { get; set; }
		[DbProperty]
		public short? Hnr { get; set; }
		[DbProperty]
		public string Hnrtxt { get; set; }
		[DbProperty]
		public string Www { get; set; }
		[DbProperty]
		public string Kennwort { get; set; }
		[DbProperty]
		public int? Lastchangeid { get; set; }
		[DbProperty]
		public string Tel3 { get; set; }
		[DbProperty]
		public short? Smsindex { get; set; }
		[DbProperty]
		public string Email2 { get; set; }
		[DbProperty]
		public short? Emailpermission { get; set; }
	}

	public class EPerson : RecordId, IRecChangeInfo
	{
		private DiPerson ditem;

		/// <summary>
		/// Lazily created on first access; the constructor's assignment allocates it.
		/// </summary>
		public DiPerson Ditem { get { return ditem ?? (ditem = CreateDataItem() as DiPerson); } }

		protected override DiBase CreateDataItem() { return new DiPerson(); }

		protected override int? IdGetter() { return Ditem.Id; }

		protected override void IdSetter(int? value) { Ditem.Id = value; }

		public EPerson()
		{
			Ditem.Name1 = null;
		}

		public string Name1
		{
			get { return Ditem.Name1; }
			set { Ditem.Name1 = SetPropValue("Name1", Ditem.Name1, value); }
		}

		public string Name2
		{
			get { return Ditem.Name2; }
			set { Ditem.Name2 = SetPropValue("Name2", Ditem.Name2, value); }
		}

		public string Name3
		{
			get { return Ditem.Name3; }
			set { Ditem.Name3 = SetPropValue("Name3", Ditem.Name3, value); }
		}

		public int? Adresse
		{
			get { return Ditem.Adresse; }
			set { Ditem.Adresse = SetPropValue("Adresse", Ditem.Adresse, value); }
		}

		public string Tel1
		{
			get { return Ditem.Tel1; }
			set { Ditem.Tel1 = SetPropValue("Tel1", Ditem.Tel1, value); }
		}

		public string Tel2
		{
			get { return Ditem.Tel2; }
			set { Ditem.Tel2 = SetPropValue("Tel2", Ditem.Tel2, value); }
		}

		public string Email
		{
			get { return Ditem.Email; }
			set { Ditem.Email = SetPropValue("Email", Ditem.Email, value); }
		}

		public int? Blz
		{
			get { return Ditem.Blz; }
			set { Ditem.Blz = SetPropValue("Blz", Ditem.Blz, value); }
		}

		public string Ktonr
		{
			get { return Ditem.Ktonr; }
			set { Ditem.Ktonr = SetPropValue("Ktonr", Ditem.Ktonr, value); }
		}

		public string Fax
		{
			get { return Ditem.Fax; }
			set { Ditem.Fax = SetPropValue("Fax", Ditem.Fax, value); }
		}

		public string Titel
		{
			get { return Ditem.Titel; }
			set { Ditem.Titel = SetPropValue("Titel", Ditem.Titel, value); }
		}

		public string Anrede
		{
			get { return Ditem.Anrede; }
			set { Ditem.Anrede = SetPropValue("Anrede", Ditem.Anrede, value); }
		}

		public string Vorname
		{
			get { return Ditem.Vorname; }
			set { Ditem.Vorname = SetPropValue("Vorname", Ditem.Vorname, value); }
		}

		public short? Hnr
		{
			get { return Ditem.Hnr; }
			set { Ditem.Hnr = SetPropValue("Hnr", Ditem.Hnr, value); }
		}

		public string Hnrtxt
		{
			get { return Ditem.Hnrtxt; }
			set { Ditem.Hnrtxt = SetPropValue("Hnrtxt", Ditem.Hnrtxt, value); }
		}

		public string Www
		{
			get { return Ditem.Www; }
			set { Ditem.Www = SetPropValue("Www", Ditem.Www, value); }
		}

		public string Kennwort
		{
			get { return Ditem.Kennwort; }
			set { Ditem.Kennwort = SetPropValue("Kennwort", Ditem.Kennwort, value); }
		}

		public int? Lastchangeid
		{
			get { return Ditem.Lastchangeid; }
			set { Ditem.Lastchangeid = SetPropValue("Lastchangeid", Ditem.Lastchangeid, value); }
		}

		public string Tel3
		{
			get { return Ditem.Tel3; }
			set { Ditem.Tel3 = SetPropValue("Tel3", Ditem.Tel3, value); }
		}

		public short? Smsindex
		{
			get { return Ditem.Smsindex; }
			set { Ditem.Smsindex = SetPropValue("Smsindex", Ditem.Smsindex, value); }
		}

		public string Email2
		{
			get { return Ditem.Email2; }
			set { Ditem.Email2 = SetPropValue("Email2", Ditem.Email2, value); }
		}

		public short? Emailpermission
		{
			get { return Ditem.Emailpermission; }
			set { Ditem.Emailpermission = SetPropValue("Emailpermission", Ditem.Emailpermission, value); }
		}
		
		/// <summary>
		/// Writes straight into Ditem without SetPropValue, choosing string, int or short reads per
		/// column; unknown names go to the base implementation.
		/// </summary>
		public override bool LoadProperty(IDataReader reader, string propName, int index)
		{
			switch (CheckPrefix(propName))
			{
				case "NAME1": Ditem.Name1 = reader.ReadStringValue(index); return true;
				case "NAME2": Ditem.Name2 = reader.ReadStringValue(index); return true;
				case "NAME3": Ditem.Name3 = reader.ReadStringValue(index); return true;
				case "ADRESSE": Ditem.Adresse = reader.ReadIntValue(index); return true;
				case "TEL1": Ditem.Tel1 = reader.ReadStringValue(index); return true;
				case "TEL2": Ditem.Tel2 = reader.ReadStringValue(index); return true;
				case "EMAIL": Ditem.Email = reader.ReadStringValue(index); return true;
				case "BLZ": Ditem.Blz = reader.ReadIntValue(index); return true;
				case "KTONR": Ditem.Ktonr = reader.ReadStringValue(index); return true;
				case "FAX": Ditem.Fax = reader.ReadStringValue(index); return true;
				case "TITEL": Ditem.Titel = reader.ReadStringValue(index); return true;
				case "ANREDE": Ditem.Anrede = reader.ReadStringValue(index); return true;
				case "VORNAME": Ditem.Vorname = reader.ReadStringValue(index); return true;
				case "HNR": Ditem.Hnr = reader.ReadShortValue(index); return true;
				case "HNRTXT": Ditem.Hnrtxt = reader.ReadStringValue(index); return true;
				case "WWW": Ditem.Www = reader.ReadStringValue(index); return true;
				case "KENNWORT": Ditem.Kennwort = reader.ReadStringValue(index); return true;
				case "LASTCHANGEID": Ditem.Lastchangeid = reader.ReadIntValue(index); return true;
				case "TEL3": Ditem.Tel3 = reader.ReadStringValue(index); return true;
				case "SMSINDEX": Ditem.Smsindex = reader.ReadShortValue(index); return true;
				case "EMAIL2": Ditem.Email2 = reader.ReadStringValue(index); return true;
				case "EMAILPERMISSION": Ditem.Emailpermission = reader.ReadShortValue(index); return true;

				default: return base.LoadProperty(reader, propName, index);
			}
		}

		/// <summary>
		/// Puts the surname first. Null parts become empty strings and Trim removes only outer
		/// spaces, so Name1 "N", no Vorname and Titel "T" give "N  T" with two inner spaces.
		/// </summary>
		public string Suchname
		{
			get { return (Name1 + " " + Vorname + " " + Titel).Trim(); }
		}

		/// <summary>
		/// Same parts with the title first; Name returns this text.
		/// </summary>
		public string Titelname
		{
			get { return (Titel + " " + Vorname + " " + Name1).Trim(); }
		}

		public string TitelVorname
		{
			get { return (Titel + " " + Vorname).Trim(); }
		}

		public string Name
		{
			get { return Titelname; }
		}

		/// <summary>
		/// Joins number and suffix: Hnr 12 with Hnrtxt "a" gives "12a". A null Hnr contributes an
		/// empty string, since Nullable ToString returns "" without a value.
		/// </summary>
		public string Hausnr
		{
			get { return Hnr.ToString() + Hnrtxt; }
			// The number and text that Str2NrUnit returns through its out parameters replace both
			// Hnr and Hnrtxt, each via its own setter; the int is cast to short.
			set
			{
				int? num;
				string txt;
				MhFunctions.Str2NrUnit(value, out num, out txt);
				Hnr = (short?)num;
				Hnrtxt = txt;
			}
		}

		/// <summary>
		/// Tests bit 16 of Smsindex. With a null Smsindex the lifted &amp; gives null, which does
		/// not equal 16, so the result is false.
		/// </summary>
		public bool SmsIndexNurHk
		{
			get
			{
				return (Smsindex & 16) == 16;
			}
		}

		/// <summary>
		/// Always null for a person.
		/// </summary>
		public string Objekt
		{
			get
			{
				return null;
			}
		}

		public virtual string GetChangeInfo()
		{
			return Suchname;
		}

		/// <summary>
		/// CheckSmsIndex runs first so the base step already sees the corrected Smsindex.
		/// </summary>
		public override bool DoBeforePost(IWorkingDataTransaction trans)
		{
			CheckSmsIndex();
			return base.DoBeforePost(trans);
		}

		/// <summary>
		/// Sms1, Sms2, Sms3 and SmsEmail map to bits 1, 2, 4 and 8. The setter treats null as 0 and
		/// sets or masks one bit: Smsindex 13 (1+4+8) with Sms1 = false gives 13 &amp; 254 = 12,
		/// and Sms2 = true then gives 12 | 2 = 14. The getter is false for a null Smsindex.
		/// </summary>
		public bool Sms1
		{
			get { return (Smsindex & 1) == 1; }
			set { Smsindex = (short)(value ? Smsindex.GetValueOrDefault() | 1 : Smsindex.GetValueOrDefault() & 254); }
		}

		public bool Sms2
		{
			get { return (Smsindex & 2) == 2; }
			set { Smsindex = (short)(value ? Smsindex.GetValueOrDefault() | 2 : Smsindex.GetValueOrDefault() & 253); }
		}

		public bool Sms3
		{
			get { return (Smsindex & 4) == 4; }
			set { Smsindex = (short)(value ? Smsindex.GetValueOrDefault() | 4 : Smsindex.GetValueOrDefault() & 251); }
		}

		public bool SmsEmail
		{
			get { return (Smsindex & 8) == 8; }
			set { Smsindex = (short)(value ? Smsindex.GetValueOrDefault() | 8 : Smsindex.GetValueOrDefault() & 247); }
		}

		/// <summary>
		/// Pairs each flag with its channel: Sms1 with Tel1, Sms2 with Tel2, Sms3 with Tel3, and
		/// SmsEmail with Email. A flag is only cleared, never set, and each clear goes through the
		/// matching property and so through SetPropValue.
		/// </summary>
		private void CheckSmsIndex()
		{
			if (Sms1 && string.IsNullOrEmpty(Tel1))
			{
				Sms1 = false;
			}
			if (Sms2 && string.IsNullOrEmpty(Tel2))
			{
				Sms2 = false;
			}
			if (Sms3 && string.IsNullOrEmpty(Tel3))
			{
				Sms3 = false;
			}
			// Unlike the phone checks, this one depends on the IsValidEmail extension rather than
			// on emptiness alone.
			if (SmsEmail && !Email.IsValidEmail())
			{
				SmsEmail = false;
			}
		}
	}
}
