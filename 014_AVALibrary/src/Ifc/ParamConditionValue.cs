/*
 * Tests a property value against a target, comparing as decimals when the tested value parses as a
 * number and as case-insensitive text otherwise, and records a message when the operation does not
 * fit the comparison.
 */
using LanbeVio.Logics;

namespace AVALibrary.Ifc
{
    public class ParamConditionValue
    {
        /// <summary>
        /// Written by Evaluate when a comparison cannot be made as asked; Evaluate never clears it,
        /// so it holds the last message from any earlier call.
        /// </summary>
        public string CurrentErrorMessage;
        public ParamFilterValueCondition Operation = ParamFilterValueCondition.None;
        public string Target = "";

        public bool Evaluate(string testValue)
        {
            if (testValue == null)
                testValue = "";
            // If the tested value parses as a number, a numeric comparison is used (except for
            // Contains, which compares text); otherwise a text comparison.
            decimal testNumber = ConvertUtils.StringToDecimal(testValue, out bool testIsNumber);
            if (testIsNumber && Operation != ParamFilterValueCondition.Contains)
            {
                decimal targetNumber = ConvertUtils.StringToDecimal(Target, out bool targetIsNumber);
                if (Operation == ParamFilterValueCondition.Equal)
                    return testNumber == targetNumber;
                if (Operation == ParamFilterValueCondition.Not)
                    return (testNumber != targetNumber);
                // Equal and Not have already returned, so a non-numeric target is reported only
                // for ordering operations, which still compare and return a result.
                if (!targetIsNumber)
                    CurrentErrorMessage = "Zielwert ist keine Zahl";
                if (Operation == ParamFilterValueCondition.Greater)
                    return (testNumber > targetNumber);
                if (Operation == ParamFilterValueCondition.GreaterEqual)
                    return (testNumber >= targetNumber);
                if (Operation == ParamFilterValueCondition.Smaller)
                    return (testNumber < targetNumber);
                if (Operation == ParamFilterValueCondition.SmallerEqual)
                    return (testNumber <= targetNumber);
                // Operations without a numeric meaning, such as None, set the message and return
                // true, so the value is not filtered out; e.g. test "12" and target "10" give true
                // for Greater, and also true, with this message, for None.
                CurrentErrorMessage = "Ungültige Operation für Zahlenvergleich";
                return true;
            }
            if (Operation == ParamFilterValueCondition.Equal)
                return (string.Compare(testValue, Target, System.StringComparison.OrdinalIgnoreCase) == 0);
            if (Operation == ParamFilterValueCondition.Not)
                return (string.Compare(testValue, Target, System.StringComparison.OrdinalIgnoreCase) != 0);
            if (Operation == ParamFilterValueCondition.Contains)
                return (testValue.IndexOf(Target, System.StringComparison.OrdinalIgnoreCase) != -1);
            // Ordering operations on a non-numeric value, e.g. "abc" with Greater, land here and
            // also return true.
            CurrentErrorMessage = "Ungültige Operation für Textvergleich";
            return true;
        }

        public string ToValueConditionString()
        {
            return ("Property-Wert " + Operation.ShortDisplay + " " + Target);
        }
    }
}
