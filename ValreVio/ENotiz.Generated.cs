/*
 * Wraps a DiNotiz data item so that each public property reads from it and writes to it. Setters
 * pass the property name, the current value and the new value to the inherited SetPropValue, then
 * store whatever it returns. LoadProperty fills the item straight from a data reader, one column
 * at a time, and skips SetPropValue. InternalCheckValue checks the two date columns and Mobile by
 * name. GetChangeInfo turns the creation date into text.
 */
#pragma warning disable CS0162, CS0219

namespace ValreVio
{
    using System;
    using MeldaVex.DBConnection;
    using LorleVel;
#nullable enable

    /// <summary>
    /// Notiz ENtityKlasse - MetaData:NOTIZ - Template Datebase.stg-ReadGenerate.st
    /// </summary>
    public class ENotiz : RecordId, IRecChangeInfo
    {
        /// <summary>
        /// Stays null until Ditem is first read. Ditem then fills it once through CreateDataItem,
        /// and every later access reuses the same instance.
        /// </summary>
        private DiNotiz? ditem;

        /// <summary>
        /// Dataitem, dass die Daten enthält MetaData:D-Item
        /// </summary>
        public DiNotiz Ditem => this.ditem ??= (this.CreateDataItem() as DiNotiz)!;

        /// <summary>
        /// Ditem casts this result with `as DiNotiz`. If an override returned another DiBase
        /// subtype, the cast would yield null, and the `!` would let that null through.
        /// </summary>
        protected override DiBase CreateDataItem() => new DiNotiz();

        /// <summary>
        /// The id lives on the data item, so the base class reads and writes it through Ditem like
        /// any other column.
        /// </summary>
        protected override int? IdGetter() => this.Ditem.Id;

        protected override void IdSetter(int? value) => this.Ditem.Id = value;

        public ENotiz()
        {
            // These defaults go straight onto the item, not through the property setters, so
            // SetPropValue sees no change for them. Reading Ditem here also creates the item,
            // before any other member touches it.
            this.Ditem.Datensatz = 0;
            this.Ditem.Tabelle = 0;
            this.Ditem.Typ = 0;
            this.Ditem.Quittiert = false;
        }

        /// <summary>
        /// Datensatz MetaData:DATENSATZ/I/D-Item dbtyp:INTEGER
        /// </summary>
        public int? Datensatz
        {
            get => this.Ditem.Datensatz;
            // SetPropValue's return value replaces the stored field, so a setter can end up
            // storing something other than the value it was given. Every setter below follows this
            // same pattern with the literal true.
            set => this.Ditem.Datensatz = this.SetPropValue(
                nameof(this.Datensatz),
                this.Ditem.Datensatz,
                value,
                true);
        }

        /// <summary>
        /// Inhalt MetaData:INHALT/I/D-Item dbtyp:TEXT
        /// </summary>
        public string? Inhalt
        {
            get => this.Ditem.Inhalt;
            set => this.Ditem.Inhalt = this.SetPropValue(
                nameof(this.Inhalt),
                this.Ditem.Inhalt,
                value,
                true);
        }

        /// <summary>
        /// Bild MetaData:BILD/I/D-Item dbtyp:BLOB
        /// </summary>
        public byte[]? Bild
        {
            get => this.Ditem.Bild;
            set => this.Ditem.Bild = this.SetPropValue(
                nameof(this.Bild),
                this.Ditem.Bild,
                value,
                true);
        }

        /// <summary>
        /// Tabelle MetaData:TABELLE/I/D-Item dbtyp:INTEGER
        /// </summary>
        public int? Tabelle
        {
            get => this.Ditem.Tabelle;
            set => this.Ditem.Tabelle = this.SetPropValue(
                nameof(this.Tabelle),
                this.Ditem.Tabelle,
                value,
                true);
        }

        /// <summary>
        /// Objekt MetaData:OBJEKT/I/D-Item dbtyp:TEXT
        /// </summary>
        public string? Objekt
        {
            get => this.Ditem.Objekt;
            set => this.Ditem.Objekt = this.SetPropValue(
                nameof(this.Objekt),
                this.Ditem.Objekt,
                value,
                true);
        }

        /// <summary>
        /// Erstelldatum MetaData:ERSTELLDATUM/I/D-Item dbtyp:DATETIME
        /// </summary>
        public DateTime? Erstelldatum
        {
            get => this.Ditem.Erstelldatum;
            set => this.Ditem.Erstelldatum = this.SetPropValue(
                nameof(this.Erstelldatum),
                this.Ditem.Erstelldatum,
                value,
                true);
        }

        /// <summary>
        /// Warndatum MetaData:WARNDATUM/I/D-Item dbtyp:DATETIME
        /// </summary>
        public DateTime? Warndatum
        {
            get => this.Ditem.Warndatum;
            set => this.Ditem.Warndatum = this.SetPropValue(
                nameof(this.Warndatum),
                this.Ditem.Warndatum,
                value,
                true);
        }

        /// <summary>
        /// Typ MetaData:TYP/I/D-Item dbtyp:INTEGER
        /// </summary>
        public int? Typ
        {
            get => this.Ditem.Typ;
            set => this.Ditem.Typ = this.SetPropValue(
                nameof(this.Typ),
                this.Ditem.Typ,
                value,
                true);
        }

        /// <summary>
        /// Quittiert MetaData:QUITTIERT/I/D-Item dbtyp:BOOLEAN
        /// </summary>
        public bool Quittiert
        {
            get => this.Ditem.Quittiert;
            set => this.Ditem.Quittiert = this.SetPropValue(
                nameof(this.Quittiert),
                this.Ditem.Quittiert,
                value,
                true);
        }

        /// <summary>
        /// Zustaendig MetaData:ZUSTAENDIG/I/D-Item dbtyp:TEXT
        /// </summary>
        public string? Zustaendig
        {
            get => this.Ditem.Zustaendig;
            set => this.Ditem.Zustaendig = this.SetPropValue(
                nameof(this.Zustaendig),
                this.Ditem.Zustaendig,
                value,
                true);
        }

        /// <summary>
        /// Lastchangeid MetaData:LASTCHANGEID/I/D-Item dbtyp:INTEGER
        /// </summary>
        public int? Lastchangeid
        {
            get => this.Ditem.Lastchangeid;
            set => this.Ditem.Lastchangeid = this.SetPropValue(
                nameof(this.Lastchangeid),
                this.Ditem.Lastchangeid,
                value,
                true);
        }

        /// <summary>
        /// Mobile MetaData:MOBILE/I/D-Item dbtyp:TEXT
        /// </summary>
        public string? Mobile
        {
            get => this.Ditem.Mobile;
            set => this.Ditem.Mobile = this.SetPropValue(
                nameof(this.Mobile),
                this.Ditem.Mobile,
                value,
                true);
        }
        /// <summary>
        /// Each call handles one column. CheckPrefix runs on propName first, and the result is
        /// matched against upper-case column names. A return of true means this class consumed the
        /// column. Values go straight into Ditem, with no SetPropValue call.
        /// </summary>
        public override bool LoadProperty(
            System.Data.IDataReader reader,
            string propName,
            int index)
        {
            switch (CheckPrefix(propName))
            {
                case "DATENSATZ":
                    this.Ditem.Datensatz = reader.ReadIntValue(index);
                    return true;

                case "INHALT":
                    this.Ditem.Inhalt = reader.ReadStringValue(index);
                    return true;

                case "BILD":
                    this.Ditem.Bild = reader.ReadBlobValue(index);
                    return true;

                case "TABELLE":
                    this.Ditem.Tabelle = reader.ReadIntValue(index);
                    return true;

                case "OBJEKT":
                    this.Ditem.Objekt = reader.ReadStringValue(index);
                    return true;

                case "ERSTELLDATUM":
                    // The two date columns use TryGetDateTime instead of a Read…Value helper. Its
                    // result goes into the nullable Erstelldatum and Warndatum.
                    this.Ditem.Erstelldatum = reader.TryGetDateTime(index);
                    return true;

                case "WARNDATUM":
                    this.Ditem.Warndatum = reader.TryGetDateTime(index);
                    return true;

                case "TYP":
                    this.Ditem.Typ = reader.ReadIntValue(index);
                    return true;

                case "QUITTIERT":
                    // Quittiert is a plain bool on the item, unlike the nullable columns around
                    // it.
                    this.Ditem.Quittiert = reader.ReadBoolValue(index);
                    return true;

                case "ZUSTAENDIG":
                    this.Ditem.Zustaendig = reader.ReadStringValue(index);
                    return true;

                case "LASTCHANGEID":
                    this.Ditem.Lastchangeid = reader.ReadIntValue(index);
                    return true;

                case "MOBILE":
                    this.Ditem.Mobile = reader.ReadStringValue(index);
                    return true;

                default:
                    // Any name not matched above goes to the base class, which decides whether it
                    // handles the column.
                    return base.LoadProperty(reader, propName, index);
            }
        }
        /// <summary>
        /// Returns true when the value is acceptable for the named parameter. The name is
        /// upper-cased, so "Mobile" and "MOBILE" are checked the same way.
        /// </summary>
        protected override bool InternalCheckValue(object? value, string paramName)
        {
            try
            {
                // Null passes for every name before the switch, so any column can be cleared
                // without hitting the rules below.
                if (value == null)
                {
                    return true;
                }

                switch (paramName.ToUpper())
                {
                    case "ERSTELLDATUM":
                        // Any year before 1940 is rejected. A value whose year is 1939 returns
                        // false, and one whose year is 1940 returns true. A value
                        // Convert.ToDateTime cannot convert throws, and the catch below turns that
                        // into false.
                        if (Convert.ToDateTime(value).Year < 1940)
                        {
                            return false;
                        }

                        return true;

                    case "WARNDATUM":
                        if (Convert.ToDateTime(value).Year < 1940)
                        {
                            return false;
                        }

                        return true;

                    case "MOBILE":
                        // Only the exact strings "J", "N" and "X" pass. object.Equals compares
                        // strings by ordinal value, so "j" fails. A boxed char 'J' also fails,
                        // because a char never equals a string.
                        if (object.Equals(value, "J"))
                        {
                            return true;
                        }

                        if (object.Equals(value, "N"))
                        {
                            return true;
                        }

                        if (object.Equals(value, "X"))
                        {
                            return true;
                        }

                        return false;

                    default:
                        // Names with no rule of their own get whatever the base class decides.
                        return base.InternalCheckValue(value, paramName);
                }
            }
            catch (Exception)
            {
                // Any exception raised inside the checks, such as a failed date conversion, counts
                // as an invalid value rather than escaping to the caller.
                return false;
            }
        }
        /// <summary>
        /// Returns the creation date as zero-padded day, month and four-digit year separated by
        /// dots. Returns null when no creation date is set.
        /// </summary>
        public string? GetChangeInfo()
        {
            if (!this.Erstelldatum.HasValue)
            {
                return null;
            }

            return this.Erstelldatum.Value.ToString("dd.MM.yyyy");
        }
    }
#nullable restore
}
