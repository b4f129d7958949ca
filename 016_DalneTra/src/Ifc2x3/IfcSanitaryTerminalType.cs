using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{

/// <summary>
/// <para>
/// The <b><i>IfcSanitaryTerminalType</i></b> defines a type of sanitary terminal that is intended to be used as as a predefined template for specific occurrences of sanitary terminals.
/// </para>
/// <para>
/// New for IFC2x2 Addendum 1
/// </para>
/// </summary>
public class IfcSanitaryTerminalType : IfcFlowTerminalType
{
    private IfcSanitaryTerminalTypeEnum predefinedType;

    public override void DoDebug(ref DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
        if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString() => "IFCSANITARYTERMINALTYPE";

    /// <summary>
    /// <para>
    /// Identifies the predefined types of a sanitary terminal element type from which the type required may be set.
    /// </para>
    /// <para>
    /// NOTE Changes with IFC4 - The value BATH is added.
    /// </para>
    /// </summary>
    public IfcSanitaryTerminalTypeEnum PredefinedType => predefinedType;

    /// <summary>
    /// PredefinedType follows all flow terminal type attributes and is the entity's last attribute.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;

        RStepDelimiter delim = RStepDelimiter.Komma;

        if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;

        if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string attrib))
            Enum.TryParse(attrib, out predefinedType);
    }

    public override void TransferData(IfcTransfer ts)
    {
        if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;

        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;

        // With unset enums ignored, NOTDEFINED is not written; every other value is always
        // written.
        if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcSanitaryTerminalTypeEnum.NOTDEFINED)
            ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

        if (ts.nesting == 0)
        {
            TransferAttached(ts);
            ts.EntityEnd();
        }
    }
}

}
