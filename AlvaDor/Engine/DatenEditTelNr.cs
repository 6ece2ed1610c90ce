/*
 * Edits one person through a DataDetailPerson module. The constructor takes a person id and a
 * customer-person id from a TwoObjects pair and loads the first matching person as the edit
 * record. SaveChanges saves that record. When email permission is above zero and the person is not
 * the customer person, it also copies email and permission onto the customer person's record and
 * saves that too. It then requests a list refresh. Any exception is shown as a message and gives
 * false.
 */
using System;
using LorleVel;
using ValreVio;
using MeldaVex.DBLoader;
using QuaneNo.Records;

namespace AlvaDor.Engine
{
	public sealed class DatenEditTelNr : DataModulBase
	{
		private readonly DataDetailPerson dmPerson;
		private readonly int? kundePersonId;
		private IRecPerson recPerson;

		public DatenEditTelNr(DbController contr, TwoObjects personIds)
			: base(contr)
		{
			int? personId = personIds?.First as int?;
			kundePersonId = personIds?.Second as int?;

			dmPerson = new DataDetailPerson(contr);

			recPerson = PrepareEditRecord(personId);
		}

		public IRecPerson RecPerson => recPerson;

		IRecPerson PrepareEditRecord(int? personId)
		{
			dmPerson.PrepareId(personId);
			dmPerson.Open();
			dmPerson.SetEditRecord(dmPerson.Persons.Count > 0 ? dmPerson.Persons[0] : null);
			return dmPerson.GetEditRecord();
		}

        public bool SaveChanges()
        {
	        try
	        {
		        dmPerson.SaveRecord(RecPerson);
		        if (RecPerson.Emailpermission > 0 && RecPerson.Id != kundePersonId)
		        {
			        var er = RecPerson.Email;
			        var emp = RecPerson.Emailpermission;
			        // From here RecPerson is the customer person, so the refresh below carries
			        // that id.
			        recPerson = PrepareEditRecord(kundePersonId);
			        RecPerson.Email = er;
			        RecPerson.Emailpermission = emp;
			        dmPerson.SaveRecord(RecPerson);
		        }
		        Controller.InvokeNotifyChange(NotifyTypes.RefreshDatalist, RecPerson.Id);
		        return true;
	        }
	        catch (Exception ex)
	        {
		        Controller.DisplayMessage(ex.Message, "Fehler");
		        return false;
	        }
        }
	}
}
