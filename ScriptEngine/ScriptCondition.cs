/*
 * Holds a block's condition type and, for If, Else or While, the ScriptFunction parsed from the
 * text inside the parentheses of the condition.
 */
using LorleVel;

namespace ScriptEngine
{
    public class ScriptCondition
    {
        public ScriptCondition(ConditionType condType, string function)
        {
            ConditionType = condType;

            if (condType == ConditionType.None)
            {
                ConditionFunction = new ScriptFunction(function);
                return;
            }

            // ReSharper disable once StringLiteralTypo
            var pars = function.SplitParts('(', ')', "'\"");

            // When the split does not give three parts, ConditionFunction stays null.
            if (pars.Length == 3)
            {
                ConditionFunction = new ScriptFunction(pars[1]);
            }
        }

        public ScriptCondition(ConditionType condType)
        {
            ConditionType = condType;
        }

        public ConditionType ConditionType { get; }
        public ScriptFunction ConditionFunction { get; }
    }
}
