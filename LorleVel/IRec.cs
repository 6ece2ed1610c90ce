/*
 * Contract for a record read and written by field name, with typed writes returning a bool.
 */
namespace LorleVel
{
	public interface IRec
	{
		object GetValueIC(string feld);
		object GetValidValue(string paramName);
		bool SetValueIC<T>(T value, string paramName);
	}
}
