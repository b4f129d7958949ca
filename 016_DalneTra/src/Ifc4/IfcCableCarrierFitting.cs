/*
 * Reads, prints and transfers an IfcFlowFitting subtype with one enum attribute, PredefinedType,
 * read as optional. Each method raises the shared nesting counter around its base call, so only
 * the outermost call, at nesting 0, closes the entity or allows the closing parenthesis as a
 * delimiter.
 */
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4;

public class IfcCableCarrierFitting: IfcFlowFitting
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
    public override string TypeString() => "IFCCABLECARRIERFITTING";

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
        // At nesting 0 the enum is the entity's last attribute, so the delimiter also accepts the
        // closing parenthesis.
        if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
        string value;
        // If nothing is read, the field keeps its zero default; a value that Enum.TryParse rejects
        // also sets it to that default.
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
        if (ts.nesting == 0)
        {
			TransferAttached(ts);
            ts.EntityEnd();
        }
    }

}
