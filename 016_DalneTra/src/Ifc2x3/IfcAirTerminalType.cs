/*
 * Represents an air terminal type: the flow terminal type's attributes followed by one required
 * predefined-type enum at position 9. The three overrides share one pattern. Each calls the base
 * with nesting increased, so inner levels never write the closing parenthesis, choose the final
 * delimiter, or open and close the transfer entity. Each then deals with the enum itself.
 */
using System;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using DalneTra.Core;

namespace DalneTra.Ifc2x3;

//EXPRESS specification:
/*
ENTITY IfcAirTerminalType 
  SUBTYPE OF (IfcFlowTerminalType);
  PredefinedType : IfcAirTerminalTypeEnum;
END_ENTITY;
*/

public class IfcAirTerminalType : IfcFlowTerminalType
{
    private IfcAirTerminalTypeEnum predefinedType; // attribute index[9]

    //--------------------------------------

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
        if (ds.nesting == 0) System.Console.WriteLine(")");
    }//end()

    //--------------------------------------

    public override string TypeString() { return "IFCAIRTERMINALTYPE"; }

    //--------------------------------------

    // pos 9  attribute  PredefinedType:IfcAirTerminalTypeEnum (ReadOnly) 
    public IfcAirTerminalTypeEnum PredefinedType { get { return predefinedType; } }

    //--------------------------------------

    public override void ReadStep(IfcReadStruct rs)
    {
        // The base chain reads attributes 0 to 8 here; the enum must come after them to match the
        // STEP attribute order.
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        RStepDelimiter delim = RStepDelimiter.Komma;
        if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

        if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string str))
        {
            Enum.TryParse<IfcAirTerminalTypeEnum>(str, out predefinedType);
        }
    }//end()

    //--------------------------------------

    public override void TransferData(IfcTransfer ts)
    {
        if (ts.nesting == 0)
        {
            if (!ts.EntityBegin(TypeString())) return;
        }
        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;
        // Example: with IgnoreEnumsNotSet true and predefinedType 0, AddEnum is skipped; any
        // nonzero value, or the option turned off, sends the enum name.
        if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
        if (ts.nesting == 0)
        {
            TransferAttached(ts);
            ts.EntityEnd();
        }
    }//end()
}
