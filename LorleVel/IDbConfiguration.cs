namespace LorleVel
{
    // stellt Autologin zur Verfügung
    public interface IDbConfiguration : IConfiguration
	{
		/// <summary>
		/// Database parameters on top of the base configuration members.
		/// </summary>
		DbParams DbParams { get; }

		void PrepareStart();
	}

}
