/*
 * Extends the appointment base record with a Termintext field and exposes inherited members
 * through explicit IRecTermin implementations. LoadProperty fills the field from a TERMINTEXT
 * column and passes every other column to the base class.
 */
using System;
using LorleVel;
using System.Data;
using ValreVio;
using MeldaVex.DBConnection;

namespace QuaneNo.Records
{
    public class RecTermin: RecTerminBase, IRecTermin
    {
		private string		termintext;
		
		public	string		Termintext
		{
			get { return termintext;  }
			// The setter skips unchanged values, then asks the base Changed hook, passing the
			// name, value and DbType; if Changed returns false, the old text stays.
			set {
				if (MhFunctions.IsEqual(termintext, value))
					return;
				if (!Changed("Termintext", value, System.Data.DbType.String))
					return;
				termintext = value;
			}
		}
		
		public override bool LoadProperty(IDataReader reader, string propName, int index)
		{
			switch (propName)
			{
				case "TERMINTEXT":
					// A database null becomes an empty string, not null.
					termintext = reader.ReadStringValue(index, "");
					return true;
			}

            return base.LoadProperty(reader, propName, index);
		}

        /// <summary>
        /// This plain auto-property bypasses Changed and is not filled by LoadProperty here.
        /// </summary>
        public DateTime? Letztedurchfuehrung { get; set; }

        /// <summary>
        /// These explicit members forward to the inherited properties of the same name, so they are
        /// reached only through an IRecTermin reference.
        /// </summary>
        string IRecTermin.Objekt { get { return Objekt; } set { Objekt = value; } }

        String IRecTermin.Mitarbeiter { get { return Mitarbeiter; } set { Mitarbeiter = value; } }
        String IRecTermin.Bezeichnung { get { return Bezeichnung; } set { Bezeichnung = value; } }
        String IRecTermin.Text { get { return Text; } set { Text = value; } }
        String IRecTermin.Formular { get { return Formular; } set { Formular = value; } }
        String IRecTermin.Referenz { get { return Referenz; } set { Referenz = value; } }
        int? IRecTermin.Statusid { get { return Statusid; } set { Statusid = value; } }

        /// <summary>
        /// Through the interface Tarif is read-only.
        /// </summary>
        string IRecTermin.Tarif { get { return Tarif; } }
    }
}
