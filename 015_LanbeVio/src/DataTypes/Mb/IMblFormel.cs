/*
 * A formula line with a Formel, its text, a comment and a decimal result; it has the same member
 * signatures as IFormulaLineItem but does not inherit from it.
 */
using System;

namespace LanbeVio.DataTypes.Mb;

public interface IMblFormel
{
    Formel Formula { get; set; }
    String FormulaContent { get; set; }
    String Comment { get; set; }
    Decimal FormulaResult { get; set; }
    void SetVar(String var);
    string GetVar(bool ignoreUpdatedLines = false);
    int LineNumber { get; set; }
}
