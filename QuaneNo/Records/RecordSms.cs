/*
 * Adds SMS flags to a worklist record. SendSms can only become true while Mobile is non-empty.
 * Setting Angekuendigt to true clears sendSms.
 */
using System;
using System.Collections.Generic;
using LorleVel;

namespace QuaneNo.Records
{
	public class RecordSms : RecordArbeitsliste
	{
		private bool angekuendigt;
		private bool sendSms;
		
		public bool SendSms
		{
			get { return sendSms; }
			set { sendSms = value && !String.IsNullOrEmpty(Mobile); }
		}

		public IList<string> ListeAngekuendigt
		{
			get;
			set;
		}
		
		public bool HasTelefon
		{
			get
			{
				return !String.IsNullOrEmpty(Tel1) || !String.IsNullOrEmpty(Tel2) || !String.IsNullOrEmpty(Tel3);
			}
		}

		public bool Angekuendigt
		{
			get { return angekuendigt; }
			set
			{
				angekuendigt = value;
				if (value)
				{	// angekuendigter Termin
					sendSms = false;
					// Objekt is added at most once, and only when a shared list has been assigned.
					if (ListeAngekuendigt != null && !ListeAngekuendigt.Contains(Objekt))
					{
						ListeAngekuendigt.Add(Objekt);
					}
				}
			}
		}
	}
}
