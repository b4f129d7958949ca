/*
 * Reads, prints and transfers an IfcFlowFitting subtype with an optional PredefinedType enum. A
 * nesting counter shared with the base classes is raised around each base call, so the final
 * delimiter, the closing parenthesis and the entity begin and end come only from the call at
 * nesting 0.
 */
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4;

public class IfcCableFitting: IfcFlowFitting
{
    IfcCableFittingTypeEnum predefinedType;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        IfcEntity.DebugEnum(this.predefinedType.ToString("G"), ref ds.firstAttrib);
        if (ds.nesting == 0) Console.WriteLine(")");
    }
    public override string TypeString() => "IFCCABLEFITTING";

    public IfcCableFittingTypeEnum PredefinedType
	{
		get { return this.predefinedType; } // Enum
	}

    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        RStepDelimiter delimiter = RStepDelimiter.Komma;
        // The enum is the last attribute only when no subclass is reading, so only then may a
        // closing parenthesis end it.
        if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
        string value;
        if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out value)) Enum.TryParse(value, out this.predefinedType);
    }

    public override void TransferData(IfcTransfer ts)
    {
        if (ts.nesting == 0)
            if (!ts.EntityBegin(TypeString())) return;
        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;
        // Format G writes the member name, or the number if the value is not a defined member.
        if (!ts.IgnoreEnumsNotSet() || this.predefinedType != default) ts.AddEnum("PredefinedType", this.predefinedType.ToString("G"));
        if (ts.nesting == 0)
        {
			TransferAttached(ts);
            ts.EntityEnd();
        }
    }

}
