/*
 * Reuses RecordListe unchanged, adding only a public parameterless constructor.
 */
namespace QuaneNo.Records {
	public class RecordSuche : RecordListe {
		public RecordSuche() { }
	}
}
