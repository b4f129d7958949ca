/*
 * Tests a name against a target text with a case-insensitive equal, begins-with, contains or
 * ends-with rule, and renders the rule as text for either an element name or a property name.
 */
using System;

namespace AVALibrary.Ifc
{
    public class ParamConditionName
    {
        public ParamFilterNameCondition Operation = ParamFilterNameCondition.None;
        public string Target = "";

        public bool Evaluate(string testValue)
        {
            // A null name is tested as empty text, so it matches only rules that an empty string
            // satisfies.
            if (testValue == null)
                testValue = "";

            if (Operation == ParamFilterNameCondition.Equal)
                return testValue.Equals(Target, StringComparison.OrdinalIgnoreCase);
            if (Operation == ParamFilterNameCondition.BeginsWith)
                return (testValue.IndexOf(Target, StringComparison.OrdinalIgnoreCase) == 0);
            if (Operation == ParamFilterNameCondition.Contains)
                return (testValue.IndexOf(Target, StringComparison.OrdinalIgnoreCase) != -1);
            // EndsWith and every other operation end here; any operation other than EndsWith,
            // including None, returns true.
            return (Operation != ParamFilterNameCondition.EndsWith) || testValue.EndsWith(Target, StringComparison.OrdinalIgnoreCase);
        }

        public string ToElementConditionString()
        {
            return ("Element-Name " + Operation.ShortDisplay + " " + Target);
        }

        public string ToPropertyConditionString()
        {
            return ("Property-Name " + Operation.ShortDisplay + " " + Target);
        }
    }
}
