/*
 * DiId is a data item whose only member is a nullable Id tagged with DbProperty.
 */
namespace MeldaVex.DBConnection
{
	#region DiId
	public class DiBase
	{

	}
	public class DiId : DiBase, IDiID
	{
		#region constructor
		public DiId()
		{
		}
		#endregion

		#region properties

		[DbProperty()]
		public int? Id { get; set; }

		#endregion
	}
	#endregion
}
