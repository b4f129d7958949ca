/*
 * Three enum-like classes built on AvaEnumType: how filters are combined, how a parameter name is
 * matched, and how a parameter value is compared. Each value is a static property that builds a
 * new instance from a name, a full display and a short display, through a private constructor.
 * AllTypes returns every value of its class in a fixed order. Each read creates a new object, so
 * two reads of the same property never give the same reference.
 */
using LanbeVio.DataTypes;
using System.Collections.Generic;

namespace AVALibrary.Ifc
{
    /// <summary>
    /// Short displays are empty for None, "UND" for And and "ODER" for Or.
    /// </summary>
    public class ParamFilterCombine : AvaEnumType
    {
        public override List<AvaEnumType> AllTypes
        {
            get
            {
                // The order is None, And, Or. Each call builds a new list of new instances.
                return [None, And, Or];
            }
        }

        /// <summary>
        /// The public parameterless constructor passes no name, display or short text to the base.
        /// Only the static properties produce named values.
        /// </summary>
        public ParamFilterCombine() { }
        private ParamFilterCombine(string name, string fullDisplay, string shortDisplay) : base(name, fullDisplay, shortDisplay) { }

        public static ParamFilterCombine None
        {
            get
            {
                // An empty short display means None adds no text where short displays are shown.
                return new ParamFilterCombine("None", "None", "");
            }
        }

        public static ParamFilterCombine And
        {
            get
            {
                return new ParamFilterCombine("And", "And", "UND");
            }
        }

        public static ParamFilterCombine Or
        {
            get
            {
                return new ParamFilterCombine("Or", "Or", "ODER");
            }
        }
    }

    /// <summary>
    /// Short displays are "=" or patterns of "*" and "[...]". None has an empty short display.
    /// </summary>
    public class ParamFilterNameCondition : AvaEnumType
    {
        public override List<AvaEnumType> AllTypes
        {
            get
            {
                // There are five values, in the order None, Equal, BeginsWith, Contains, EndsWith.
                return [None, Equal, BeginsWith, Contains, EndsWith];
            }
        }

        public ParamFilterNameCondition() { }
        private ParamFilterNameCondition(string name, string fullDisplay, string shortDisplay) : base(name, fullDisplay, shortDisplay) { }

        public static ParamFilterNameCondition None
        {
            get
            {
                return new ParamFilterNameCondition("None", "None", "");
            }
        }

        public static ParamFilterNameCondition Equal
        {
            get
            {
                return new ParamFilterNameCondition("Equal", "Equal", "=");
            }
        }

        public static ParamFilterNameCondition BeginsWith
        {
            get
            {
                return new ParamFilterNameCondition("BeginsWith", "BeginsWith", "*[...]");
            }
        }

        public static ParamFilterNameCondition Contains
        {
            get
            {
                return new ParamFilterNameCondition("Contains", "Contains", "[...]*[...]");
            }
        }

        public static ParamFilterNameCondition EndsWith
        {
            get
            {
                return new ParamFilterNameCondition("EndsWith", "EndsWith", "[...]*");
            }
        }
    }

    /// <summary>
    /// Short displays are comparison symbols, with "[...]*[...]" for Contains.
    /// </summary>
    public class ParamFilterValueCondition : AvaEnumType
    {
        public override List<AvaEnumType> AllTypes
        {
            get
            {
                // There are eight values, with None first and the ordering comparisons last.
                return [None, Equal, Not, Contains, Greater, GreaterEqual, Smaller, SmallerEqual];
            }
        }

        public ParamFilterValueCondition() { }
        private ParamFilterValueCondition(string name, string fullDisplay, string shortDisplay) : base(name, fullDisplay, shortDisplay) { }

        public static ParamFilterValueCondition None
        {
            get
            {
                return new ParamFilterValueCondition("None", "None", "");
            }
        }

        public static ParamFilterValueCondition Equal
        {
            get
            {
                return new ParamFilterValueCondition("Equal", "Equal", "=");
            }
        }

        public static ParamFilterValueCondition Not
        {
            get
            {
                // Not is the only value whose short display is "!=".
                return new ParamFilterValueCondition("Not", "Not", "!=");
            }
        }

        public static ParamFilterValueCondition Contains
        {
            get
            {
                // This uses the same short display as ParamFilterNameCondition.Contains, so the
                // short text alone does not show which class a value comes from.
                return new ParamFilterValueCondition("Contains", "Contains", "[...]*[...]");
            }
        }

        public static ParamFilterValueCondition Greater
        {
            get
            {
                // Greater, GreaterEqual, Smaller and SmallerEqual map to ">", ">=", "<" and "<="
                // respectively.
                return new ParamFilterValueCondition("Greater", "Greater", ">");
            }
        }

        public static ParamFilterValueCondition GreaterEqual
        {
            get
            {
                return new ParamFilterValueCondition("GreaterEqual", "GreaterEqual", ">=");
            }
        }

        public static ParamFilterValueCondition Smaller
        {
            get
            {
                return new ParamFilterValueCondition("Smaller", "Smaller", "<");
            }
        }

        public static ParamFilterValueCondition SmallerEqual
        {
            get
            {
                return new ParamFilterValueCondition("SmallerEqual", "SmallerEqual", "<=");
            }
        }
    }
}
