/*
 * Reads, prints and transfers an IfcDeepFoundationType subtype whose PredefinedType enum is
 * required and read last. Each method defers inherited attributes to the base at a raised nesting
 * level. The outermost call, at nesting 0, lets the enum close the entity and adds the printed
 * parenthesis or the transfer's begin, attached data and end.
 */
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4;

public class IfcCaissonFoundationType: IfcDeepFoundationType
{
    IfcCaissonFoundationTypeEnum predefinedType;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        IfcEntity.DebugEnum(this.predefinedType.ToString("G"), ref ds.firstAttrib);
        if (ds.nesting == 0) Console.WriteLine(")");
    }
    public override string TypeString() => "IFCCAISSONFOUNDATIONTYPE";

    public IfcCaissonFoundationTypeEnum PredefinedType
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
        // If Enum.TryParse fails, the field is left at its zero default.
        if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out value)) Enum.TryParse(value, out this.predefinedType);
    }

    public override void TransferData(IfcTransfer ts)
    {
        if (ts.nesting == 0)
            if (!ts.EntityBegin(TypeString())) return;
        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;
        // An unset enum is skipped only if the transfer asks to ignore unset enums.
        if (!ts.IgnoreEnumsNotSet() || this.predefinedType != default) ts.AddEnum("PredefinedType", this.predefinedType.ToString("G"));
        if (ts.nesting == 0)
        {
			TransferAttached(ts);
            ts.EntityEnd();
        }
    }

}
