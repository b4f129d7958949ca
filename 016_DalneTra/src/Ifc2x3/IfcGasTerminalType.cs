/*
 * Handles a gas terminal type: the inherited flow-terminal-type attributes followed by one
 * PredefinedType enum. Reading, debug output and transfer all delegate to the base class at a
 * raised nesting level first. Only the outermost call (nesting 0) ends the record, prints the
 * closing parenthesis or finishes the transfer with attached data.
 */
namespace DalneTra.Ifc2x3;

using DalneTra.Core;
using DalneTra.Step;
using System;
using System.Resources;

/*
 ENTITY IfcGasTerminalType
  SUBTYPE OF (IfcFlowTerminalType);
  PredefinedType : IfcGasTerminalTypeEnum;
 END_ENTITY;
*/

public class IfcGasTerminalType : IfcFlowTerminalType
{
    // ---------------
    // private members:

    private Enums.IfcGasTerminalTypeEnum predefinedType;

    // --------
    // methods:

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        IfcEntity.DebugEnum(this.predefinedType.ToString("G"), ref ds.firstAttrib);

        if (ds.nesting == 0)
        {
            Console.WriteLine(value: ")");
        }
    }
    public override string TypeString() { return "IFCGASTERMINALTYPE"; }

    // ----------
    // accessors:

    public Enums.IfcGasTerminalTypeEnum PredefinedType => this.predefinedType;

    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;

        // final entry of root class;
        // all other entries must have Komma delimiter
        var delimiter = RStepDelimiter.Komma;
        // PredefinedType is the final value only when no subtype is reading on top of this class.
        // At nesting 0 it must end with the closing parenthesis.
        if (rs.reader.nesting == 0)
        {
            delimiter = RStepDelimiter.KommaParen;
        }

        if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out var sbuf))
        {
            // A value that matches no enum name leaves predefinedType at 0, the same as an unset
            // field.
            Enum.TryParse(sbuf, out this.predefinedType);
        }
    }
    public override void TransferData(IfcTransfer ts)
    {
        // EntityBegin is called only at the outermost level. If it returns false, nothing of this
        // entity, base attributes included, is transferred.
        if (ts.nesting == 0 && !ts.EntityBegin(this.TypeString()))
        {
            return;
        }

        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;

        // The enum is added whenever IgnoreEnumsNotSet is false. When it is true, the enum is
        // added only if its value is nonzero.
        if (!ts.IgnoreEnumsNotSet() || this.predefinedType != 0)
        {
            ts.AddEnum("PredefinedType", this.predefinedType.ToString("G"));
        }

        if (ts.nesting == 0)
        {
            this.TransferAttached(ts);
            ts.EntityEnd();
        }
    }
}
