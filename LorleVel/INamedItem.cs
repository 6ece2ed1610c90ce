/*
 * Contract for any item that exposes a read-only Name string.
 */
namespace LorleVel
{
	public interface INamedItem
	{
		string Name { get; }
	}
}
