/*
 * Reads, prints and transfers an IfcFlowFittingType subtype whose PredefinedType enum is required.
 * Inherited attributes go first through the base methods at a raised nesting level. This class
 * then handles the enum and, at nesting 0, finishes the entity.
 */
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4;

public class IfcCableFittingType: IfcFlowFittingType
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
    public override string TypeString() => "IFCCABLEFITTINGTYPE";

    public IfcCableFittingTypeEnum PredefinedType
	{
		get { return this.predefinedType; } // Enum
	}

    public override void ReadStep(IfcReadStruct rs)
    {
        // Raised during the base read so that, by the same rule used below, inherited attributes
        // are not taken as the entity's last.
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        RStepDelimiter delimiter = RStepDelimiter.Komma;
        if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
        string value;
        // A rejected value leaves the zero default in predefinedType.
        if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out value)) Enum.TryParse(value, out this.predefinedType);
    }

    public override void TransferData(IfcTransfer ts)
    {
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
