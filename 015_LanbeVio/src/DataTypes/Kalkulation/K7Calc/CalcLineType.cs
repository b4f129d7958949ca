/*
 * Lists the kinds of calculation line as AvaEnumType values, each with an internal name, a full
 * display text and a short display text. Each static property builds a new instance on every read,
 * so comparisons such as those in CalcLine.Create rely on how AvaEnumType defines equality.
 * AllTypes holds None, Rechenzeile, Variable and Comment.
 */
using System.Collections.Generic;

namespace LanbeVio.DataTypes.Kalkulation.K7Calc
{
    public class CalcLineType : AvaEnumType
    {
        public CalcLineType(string name, string fullDisplay, string shortDisplay) : base(name, fullDisplay,
            shortDisplay)
        {
        }

        public override List<AvaEnumType> AllTypes => [None, Rechenzeile, Variable, Comment];

        public static CalcLineType None => new CalcLineType("None", "", "-");

        public static CalcLineType Rechenzeile => new CalcLineType("Formula", "Formel", "");

        public static CalcLineType Variable => new CalcLineType("Variable", "Variable", "#");

        public static CalcLineType Comment => new CalcLineType("Comment", "Kommentar", "E");

        public static CalcLineType Zwischensumme => new CalcLineType("Zwischensumme", "Zwischensumme", "Z");
    }
}
