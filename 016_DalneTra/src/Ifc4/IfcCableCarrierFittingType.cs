/*
 * Reads, prints and transfers an IfcFlowFittingType subtype whose PredefinedType enum is read as
 * required. Base attributes are handled first under a raised nesting level. The outermost call, at
 * nesting 0, adds the closing parenthesis when printing and the entity begin, attached data and
 * end when transferring.
 */
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4;

public class IfcCableCarrierFittingType: IfcFlowFittingType
{
    IfcCableCarrierFittingTypeEnum predefinedType;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        IfcEntity.DebugEnum(this.predefinedType.ToString("G"), ref ds.firstAttrib);
        if (ds.nesting == 0) Console.WriteLine(")");
    }
    public override string TypeString() => "IFCCABLECARRIERFITTINGTYPE";

    public IfcCableCarrierFittingTypeEnum PredefinedType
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
        // A value that Enum.TryParse rejects leaves predefinedType at the enum's zero default.
        if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out value)) Enum.TryParse(value, out this.predefinedType);
    }

    public override void TransferData(IfcTransfer ts)
    {
        if (ts.nesting == 0)
            if (!ts.EntityBegin(TypeString())) return;
        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;
        // Skipped only when the transfer ignores unset enums and the value is still the zero
        // default.
        if (!ts.IgnoreEnumsNotSet() || this.predefinedType != default) ts.AddEnum("PredefinedType", this.predefinedType.ToString("G"));
        if (ts.nesting == 0)
        {
			TransferAttached(ts);
            ts.EntityEnd();
        }
    }

}
