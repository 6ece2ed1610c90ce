/*
 * Adds only a public parameterless constructor to EMangelinhalt, changing nothing else.
 */
namespace QuaneNo.Records {
	using ValreVio;

	public class RecordMangelInhalt : EMangelinhalt {
		public RecordMangelInhalt() { }
	}
}
