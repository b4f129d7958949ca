/*
 * Holds the predefined plate type enum on top of the built-element type attributes. ReadStep
 * parses it as the last STEP attribute, DoDebug prints it, and TransferData writes it out. Each
 * method first runs the base class with nesting raised by one, so only the outermost call closes
 * the entity.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4;

public class IfcPlateType : IfcBuiltElementType
{
    IfcPlateTypeEnum predefinedType;

    public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
        if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString()
    {
        return "IFCPLATETYPE";
    }

    public IfcPlateTypeEnum PredefinedType => predefinedType;


    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        var delim = RStepDelimiter.Komma;
        if (rs.reader.nesting == 0)
            delim = RStepDelimiter.KommaParen;
        // The enum is the final attribute, so at nesting 0 it is followed by the closing
        // parenthesis. If TryParse fails, predefinedType becomes the enum's default value 0.
        if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out var sbuf))
            Enum.TryParse(sbuf, out predefinedType);
    }

    public override void TransferData(IfcTransfer ts)
    {
        if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;
        // Skipped only when the transfer ignores unset enums and the value is 0, which is what an
        // unread or unparsed enum holds.
        if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
            ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

        if (ts.nesting != 0) return;
        TransferAttached(ts);
        ts.EntityEnd();
    }
};
