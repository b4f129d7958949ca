/*
 * Describes the kinds of calculation line as AvaEnumType values, each with an internal name, a
 * long display text and a short display text. Each static property builds a new instance on every
 * access, so the == comparisons in CalcLine.Create compare distinct objects. AllTypes lists None,
 * Rechenzeile, Variable and Comment; Zwischensumme is defined but is not in that list.
 */
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Constants;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Mb;
using LanbeVio.KalkText;
using LanbeVio.Logics.ExpressionHandler;
using System.Collections.Generic;

namespace AVAKalkulation.DataTypes
{
    public class CalcLineType : AvaEnumType
    {
        public CalcLineType(string name, string fullDisplay, string shortDisplay)
            : base(name, fullDisplay, shortDisplay)
        {
        }

        public override List<AvaEnumType> AllTypes
        {
            get
            {
                var list = new List<AvaEnumType>(4)
                           {
                               None,
                               Rechenzeile,
                               Variable,
                               Comment
                           };
                return list;
            }
        }

        public static CalcLineType None => new CalcLineType("None", "", "-");
        public static CalcLineType Rechenzeile => new CalcLineType("Formula", "Formel", "");
        public static CalcLineType Variable => new CalcLineType("Variable", "Variable", "#");
        public static CalcLineType Comment => new CalcLineType("Comment", "Kommentar", "E");
        public static CalcLineType Zwischensumme => new CalcLineType("Zwischensumme", "Zwischensumme", "Z");
    }
}
