using System;
using System.Data;
using LorleVel;

namespace MeldaVex.DBConnection
{
	/// <summary>
	/// This is a generic wrapper for an ordinary int-id record
	/// </summary>
	[Serializable()]
	public class RecordId : RecordBase, ISelectable, IRecId, IRecBase, IRec
	{
		#region constructor
		public RecordId()
		{

		}
		#endregion

		#region properties
		/// <summary>
		/// Identify a record uniquely
		/// </summary>
		public int? Id
		{
			get
			{
				return IdGetter();
			}
			set
			{
				if (!Id.IsEqual(value))
					if (Changed("Id", value, DbType.Int32, true))
						IdSetter(value);
			}

		}

		protected virtual int? IdGetter()
		{
			return id;
		}

		protected virtual void IdSetter(int? value)
		{
			id = value;
		}

		#endregion

		/// <summary>
		/// Load property from data reader
		/// </summary>
		/// <param name="reader">data reader with all selected fields</param>
		/// <param name="propName">name of the field</param>
		/// <param name="index">index of the field index</param>
		/// <returns>true=load successfull</returns>
		public override bool LoadProperty(IDataReader reader, string propName, int index)
		{
			string s = CheckPrefix(propName);
			if (!s.Equals("ID"))
				return base.LoadProperty(reader, s, index);
			IdSetter(reader.IsDBNull(index) ? null : reader.GetInt32(index));
			return true;
		}

		public override int GetKeyId()
		{
			return Id ?? -1;
		}

		#region Key members

		public virtual Object GetKey()
		{
			return Id; ;
		}

		public virtual Object GetName()
		{
			return Id;
		}

		#endregion

		#region data
		[NonSerialized()]
		private int? id = null;
		#endregion
	}
}
