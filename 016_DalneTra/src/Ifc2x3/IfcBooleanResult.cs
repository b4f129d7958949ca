/*
 * Holds a boolean operation made of an operator enum and two operands. Each operand wraps whatever
 * ReadNextIfcIdOrNamedType returns: an entity reference or a named type value. ReadStep reads
 * these after the geometric representation item attributes, and DoDebug prints them in the same
 * order.
 */
using System;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using DalneTra.Step;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3;

[SuppressMessage("Style", "IDE1006", Justification = "Names from Standard")]
[SuppressMessage("Style", "IDE0300", Justification = "need [] here")]

public class IfcBooleanResult : IfcGeometricRepresentationItem
{
    /// <summary>
    /// The @ prefix is needed because operator is a C# keyword.
    /// </summary>
    private IfcBooleanOperator @operator;
    private IfcBooleanOperand firstOperand = null!;
    private IfcBooleanOperand secondOperand = null!;

    //
    // Write debug data
    //
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;

        base.DoDebug(ref ds);

        ds.nesting--;

        IfcEntity.DebugEnum(@operator.ToString("G"), ref ds.firstAttrib);
        DebugSelect(firstOperand, ref ds.firstAttrib);
        DebugSelect(secondOperand, ref ds.firstAttrib);

        if (ds.nesting == 0)
        {
            Console.WriteLine(")");
        }
    }

    public override string TypeString()
    {
        return "IFCBOOLEANRESULT";
    }

    public IfcBooleanOperator Operator
    {
        get
        {
            return @operator;
        }
    }

    public IfcBooleanOperand FirstOperand
    {
        get
        {
            return firstOperand;
        }
    }

    public IfcBooleanOperand SecondOperand
    {
        get
        {
            return secondOperand;
        }
    }

    public override void ReadStep(IfcReadStruct rs)
    {
        string s;
        rs.reader.nesting++;

        base.ReadStep(rs);

        rs.reader.nesting--;

        RStepDelimiter delim = RStepDelimiter.Komma;

        // A failed enum parse leaves @operator at its default value 0.
        if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out s))
            _ = Enum.TryParse(s, out @operator);
        // The out variable selection is declared here and reused for the second operand. If either
        // read returns false, that operand stays null.
        if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out IfcBase? selection))
            firstOperand = new IfcBooleanOperand(selection);

        // secondOperand is the last attribute, so it alone may take KommaParen.
        if (rs.reader.nesting == 0)
            delim = RStepDelimiter.KommaParen;
        if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out selection))
            secondOperand = new IfcBooleanOperand(selection);
    }
}
