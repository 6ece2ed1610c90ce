namespace LorleVel
{
	public interface IPlattformAdapter
	{
        /// <summary>
        /// Read-only here; callers get the configuration but cannot replace it.
        /// </summary>
        IConfiguration Configuration { get; }

        // OnNotifyChange Ereignis auslösen, wenn sich ein Objekt ändert, das andere mit einbezieht
        event ControllerBase.NotifyChangeEventHandler OnNotifyChange;

    }
}
