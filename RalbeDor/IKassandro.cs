namespace RalbeDor
{
	public interface IKassandro
	{
		KassandroStatus Status { get; }
		string Json { get; }
		double? Barbetrag { get; }
	}

	public enum KassandroStatus
	{
		/// <summary>
		/// KeineAktion is 0, the default of an unset status.
		/// </summary>
		KeineAktion,
		Positiv,
		Negativ,
		// Namen, unter denen die Aufrufer die Stufen führen
		OK = Positiv
	}
}
