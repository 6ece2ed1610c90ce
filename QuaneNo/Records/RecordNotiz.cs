/*
 * Adds only a public parameterless constructor to ENotiz, changing nothing else.
 */
namespace QuaneNo.Records {
	using System.Xml.Serialization;

	using LorleVel;
	using ValreVio;

	public class RecordNotiz : ENotiz {
		public RecordNotiz() { }
	}
}
