/*
 * Extends RecordId with Objekt, Text and Typ, each assigned through Changed, and derives a display
 * label from Typ.
 */
using System;
using System.Data;
using LorleVel;
using MeldaVex.DBConnection;

namespace QuaneNo.Records
{
    public class RecordInfo : RecordId
    {
        private string objekt;
        private string text;
        private short typ;

        public string Objekt
        {
            get { return objekt; }
            set
            {
                // The field is updated only when the value differs and Changed returns true with
                // the column name and DbType. Text and Typ follow the same pattern.
                if (!MhFunctions.IsEqual(objekt, value))
                {
                    if (Changed("Objekt", value, DbType.String))
                    {
                        objekt = value;
                    }
                }
            }
        }

        public string Typtext
        {
            get
            {
                // Typ 1, 2 and 3 map to fixed labels. Any other value, including the default 0,
                // gives "Text".
                switch (typ)
                {
                    case 1:
                        return "Kehrbuchtext";
                    case 2:
                        return "Vereinbarung";
                    case 3:
                        return "Info";
                    default:
                        return "Text";
                }
            }
        }

        public string Text
        {
            get { return text; }
            set
            {
                if (!MhFunctions.IsEqual(text, value))
                {
                    if (Changed("Text", value, DbType.String))
                    {
                        text = value;
                    }
                }
            }
        }

        public short Typ
        {
            get { return typ; }
            set
            {
                if (!MhFunctions.IsEqual(typ, value))
                {
                    if (Changed("Typ", value, DbType.Int16))
                    {
                        typ = value;
                    }
                }
            }
        }
    }
}
