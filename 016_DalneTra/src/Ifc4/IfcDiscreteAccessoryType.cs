/*
 * Type-side entity with a required enumerated attribute on top of the element-component type base.
 * ReadStep parses it after the base attributes. TransferData writes it after the base data and
 * then, at the outermost level, writes the attached data before ending the entity.
 */
namespace DalneTra.Ifc4;

public class IfcDiscreteAccessoryType : IfcElementComponentType
{
    private Enums.IfcDiscreteAccessoryTypeEnum predefinedType;


    public override void DoDebug(ref DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
        if( ds.nesting == 0 ) { Console.WriteLine(")"); }
    }

    public override string TypeString() => "IFCDISCRETEACCESSORYTYPE";

    public Enums.IfcDiscreteAccessoryTypeEnum PredefinedType => predefinedType;
    #region Step reader / writer


    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;


        var delimiter = Step.RStepDelimiter.Komma;
        if( rs.reader.nesting == 0 ) delimiter = Step.RStepDelimiter.KommaParen;


        if( rs.reader.ReadNextEnum(Step.RStepOccurrence.Required, delimiter, out var sbuf) )
        {
            Enum.TryParse(sbuf, out predefinedType);
        }
    }


    public override void TransferData(IfcTransfer ts)
    {
        if( ts.nesting == 0 && !ts.EntityBegin(TypeString()) ) return;
        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;


        // Example: with IgnoreEnumsNotSet true and predefinedType 0, no PredefinedType entry is
        // added. With it false, the value is always written through ToString("G").
        if( !ts.IgnoreEnumsNotSet() || predefinedType != 0 )
        { ts.AddEnum("PredefinedType", predefinedType.ToString("G")); }

        if( ts.nesting == 0 )
        {
            TransferAttached(ts);

            ts.EntityEnd();
        }
    }
    #endregion
}
