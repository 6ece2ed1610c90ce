/*
 * This attribute tags a property, field, parameter or return value with a database type, which is
 * dbtString when none is given, and with a ReadOnly flag.
 */
using System;

namespace MeldaVex.DBConnection
{
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
	public class DbProperty : Attribute
	{
		public DbProperty(DataBaseTypes type)
			: base()
		{
			DbtType = type;
		}

		public DbProperty()
			: base()
		{
			DbtType = DataBaseTypes.dbtString;
		}

		public DataBaseTypes DbtType { get; set; }
		public Boolean ReadOnly { get; set; }
	}
}
