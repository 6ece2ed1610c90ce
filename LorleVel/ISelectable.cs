/*
 * Contract for selectable entries that expose a key and a name, both as objects.
 */
namespace LorleVel
{
	public interface ISelectable
	{
		 object GetKey();
		 
		 object GetName();
	}
}
