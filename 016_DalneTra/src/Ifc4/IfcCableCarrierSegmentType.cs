/*
 * Reads, prints and transfers an IfcFlowSegmentType subtype whose last attribute is a required
 * PredefinedType enum. Each method delegates inherited attributes to the base at a raised nesting
 * level, then handles the enum, and leaves entity closing and delimiter choice to the outermost
 * call.
 */
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4;

public class IfcCableCarrierSegmentType: IfcFlowSegmentType
{
    IfcCableCarrierSegmentTypeEnum predefinedType;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        IfcEntity.DebugEnum(this.predefinedType.ToString("G"), ref ds.firstAttrib);
        // Nested calls skip this; the outermost call prints the closing parenthesis after every
        // attribute.
        if (ds.nesting == 0) Console.WriteLine(")");
    }
    public override string TypeString() => "IFCCABLECARRIERSEGMENTTYPE";

    public IfcCableCarrierSegmentTypeEnum PredefinedType
	{
		get { return this.predefinedType; } // Enum
	}

    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        RStepDelimiter delimiter = RStepDelimiter.Komma;
        if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
        string value;
        if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out value)) Enum.TryParse(value, out this.predefinedType);
    }

    public override void TransferData(IfcTransfer ts)
    {
        // Only the outermost call opens the entity; if EntityBegin returns false, nothing is
        // transferred.
        if (ts.nesting == 0)
            if (!ts.EntityBegin(TypeString())) return;
        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;
        if (!ts.IgnoreEnumsNotSet() || this.predefinedType != default) ts.AddEnum("PredefinedType", this.predefinedType.ToString("G"));
        if (ts.nesting == 0)
        {
			TransferAttached(ts);
            ts.EntityEnd();
        }
    }

}
