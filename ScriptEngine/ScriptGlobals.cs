/*
 * Holds a single constant, OBJTYP_SIGNATURE, set to 1.
 */
namespace ScriptEngine
{
	public class ScriptGlobals
	{
		public const int OBJTYP_SIGNATURE = 1;
		
		public ScriptGlobals()
		{
		}
	}
}
