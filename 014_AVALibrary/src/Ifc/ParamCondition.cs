/*
 * Builds the text form of one filter condition: an optional combine operator, then an element-name
 * test, a property-name test and a property-value test, each included only when set.
 */
using System.Text;

namespace AVALibrary.Ifc
{
    public class ParamCondition
    {
        public ParamFilterCombine FilterCombine = ParamFilterCombine.None;
        public ParamConditionName ElementFilterName;
        public ParamConditionName PropertyFilterName;
        public ParamConditionValue PropertyFilterValue;

        public override string ToString()
        {
            var condition = new StringBuilder();
            if (FilterCombine != ParamFilterCombine.None)
            {
                condition.Append(FilterCombine.ShortDisplay);
                condition.Append(" ");
            }
            if (ElementFilterName != null)
            {
                condition.Append(ElementFilterName.ToElementConditionString());
                condition.Append(", ");
            }
            if (PropertyFilterName != null)
            {
                condition.Append(PropertyFilterName.ToPropertyConditionString());
                condition.Append(", ");
            }
            if (PropertyFilterValue != null)
            {
                condition.Append(PropertyFilterValue.ToValueConditionString());
            }

            if (condition.Length < 1)
                return "";
            // When no value part follows, the text ends with the ", " left by a name part, and the
            // last two characters are removed, so "Element-Name <op> Wall, " becomes "Element-Name
            // <op> Wall".
            if (condition[condition.Length - 1] == ' ')
                condition.Remove(condition.Length - 2, 2);
            return condition.ToString();
        }
    }
}
