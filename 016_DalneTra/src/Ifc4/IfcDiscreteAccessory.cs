/*
 * Adds one optional enumerated attribute to the element-component base, read after the base
 * attributes and written after the base data. The nesting counter, raised around every base call,
 * makes this class the one that closes the debug line and begins and ends the transferred entity.
 */
namespace DalneTra.Ifc4;

public class IfcDiscreteAccessory : IfcElementComponent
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

    public override string TypeString() => "IFCDISCRETEACCESSORY";

    public Enums.IfcDiscreteAccessoryTypeEnum PredefinedType => predefinedType;
    #region Step reader / writer


    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;


        var delimiter = Step.RStepDelimiter.Komma;
        if( rs.reader.nesting == 0 ) delimiter = Step.RStepDelimiter.KommaParen;


        if( rs.reader.ReadNextEnum(Step.RStepOccurrence.Optional, delimiter, out var sbuf) )
        {
            // An unrecognised name leaves predefinedType at 0.
            Enum.TryParse(sbuf, out predefinedType);
        }
    }


    public override void TransferData(IfcTransfer ts)
    {
        // If EntityBegin refuses the type name, nothing is transferred, not even the base data.
        if( ts.nesting == 0 && !ts.EntityBegin(TypeString()) ) return;
        ts.nesting++;
        base.TransferData(ts);
        ts.nesting--;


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
