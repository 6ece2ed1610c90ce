using System.Threading.Tasks;

namespace LorleVel
{
	// ViewModel, das der Controller über die ViewModel-Id bereitstellt
	public interface IViewModel
	{
		/// <summary>
		/// Both return tasks, so callers can await the reconnect and disconnect handling.
		/// </summary>
		Task OnReconnect();

		Task OnDisconnect();
	}
}
