/*
 * Type-side counterpart of the damper, adding one enumerated attribute to the flow-controller type
 * base. ReadStep reads it after the base attributes, with the nesting counter raised so the base
 * never closes the record. TransferData emits it after the base data.
 */
namespace DalneTra.Ifc4;

public class IfcDamperType : IfcFlowControllerType
{
    private Enums.IfcDamperTypeEnum predefinedType;


    public override void DoDebug(ref DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
        if( ds.nesting == 0 ) { Console.WriteLine(")"); }
    }

    public override string TypeString() => "IFCDAMPERTYPE";

    public Enums.IfcDamperTypeEnum PredefinedType => predefinedType;
    #region Step reader / writer


    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;


        var delimiter = Step.RStepDelimiter.Komma;
        if( rs.reader.nesting == 0 ) delimiter = Step.RStepDelimiter.KommaParen;


        // Unlike the occurrence class, this attribute is read as required. Text that names no enum
        // member still leaves predefinedType at 0.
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
