/*
 * Target class that SystemFunctionHandler invokes by reflection for names starting with Test.
 */
namespace ScriptEngine.FunctionHandlers
{
    public class Test
    {
        public double TestMethod(double number, double number2)
        {
            return number * number2;
        }
    }
}
