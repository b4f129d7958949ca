using LanbeVio.Logics;

namespace AVALibrary.Ifc
{
    public class ParamConditionValue
    {
        public string CurrentErrorMessage;
        public ParamFilterValueCondition Operation = ParamFilterValueCondition.None;
        public string Target = "";

        public bool Evaluate(string testValue)
        {
            if (testValue == null)
                testValue = "";
            // If the tested value parses as a number, a numeric comparison is used (except for
            // Contains, which compares text); otherwise a text comparison.
            decimal val1 = ConvertUtils.StringToDecimal(testValue, out bool isDecimal1);
            if (isDecimal1 && Operation != ParamFilterValueCondition.Contains)
            {
                decimal val2 = ConvertUtils.StringToDecimal(Target, out bool isDecimal2);
                if (Operation == ParamFilterValueCondition.Equal)
                    return val1 == val2;
                if (Operation == ParamFilterValueCondition.Not)
                    return (val1 != val2);
                // A non-numeric target is only reported here; the comparison still runs with
                // whatever value the conversion returned.
                if (!isDecimal2)
                    CurrentErrorMessage = "Zielwert ist keine Zahl";
                if (Operation == ParamFilterValueCondition.Greater)
                    return (val1 > val2);
                if (Operation == ParamFilterValueCondition.GreaterEqual)
                    return (val1 >= val2);
                if (Operation == ParamFilterValueCondition.Smaller)
                    return (val1 < val2);
                if (Operation == ParamFilterValueCondition.SmallerEqual)
                    return (val1 <= val2);
                CurrentErrorMessage = "Ungültige Operation für Zahlenvergleich";
                // An unsupported operation sets an error message but lets the element pass the
                // filter.
                return true;
            }
            if (Operation == ParamFilterValueCondition.Equal)
                return (string.Compare(testValue, Target, System.StringComparison.OrdinalIgnoreCase) == 0);
            if (Operation == ParamFilterValueCondition.Not)
                return (string.Compare(testValue, Target, System.StringComparison.OrdinalIgnoreCase) != 0);
            if (Operation == ParamFilterValueCondition.Contains)
                return (testValue.IndexOf(Target, System.StringComparison.OrdinalIgnoreCase) != -1);
            // Ordering operations are not supported for text; the element passes and an error
            // message is set.
            CurrentErrorMessage = "Ungültige Operation für Textvergleich";
            return true;
        }

        public string ToValueConditionString()
        {
            return ("Property-Wert " + Operation.ShortDisplay + " " + Target);
        }
    }
}
