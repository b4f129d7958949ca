/*
 * Reads, prints and transfers an IfcFlowSegment subtype with an optional PredefinedType enum after
 * the inherited attributes. Raising the shared nesting counter around each base call keeps nested
 * calls from closing or beginning the entity, so those steps are left to the call at nesting 0.
 */
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4;

public class IfcCableCarrierSegment: IfcFlowSegment
{
    IfcCableCarrierSegmentTypeEnum predefinedType;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        IfcEntity.DebugEnum(this.predefinedType.ToString("G"), ref ds.firstAttrib);
        if (ds.nesting == 0) Console.WriteLine(")");
    }
    public override string TypeString() => "IFCCABLECARRIERSEGMENT";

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
        // When ReadNextEnum reads nothing, predefinedType stays at its zero default.
        if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out value)) Enum.TryParse(value, out this.predefinedType);
    }

    public override void TransferData(IfcTransfer ts)
    {
        if (ts.nesting == 0)
            if (!ts.EntityBegin(TypeString())) return;
        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;
        if (!ts.IgnoreEnumsNotSet() || this.predefinedType != default) ts.AddEnum("PredefinedType", this.predefinedType.ToString("G"));
        // Attached data and the entity end follow every attribute, including the base ones added
        // above.
        if (ts.nesting == 0)
        {
			TransferAttached(ts);
            ts.EntityEnd();
        }
    }

}
