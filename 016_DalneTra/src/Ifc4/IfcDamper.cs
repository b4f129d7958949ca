/*
 * Adds one enumerated attribute to the flow-controller base. ReadStep parses it after the base
 * attributes, and TransferData writes it after the base data. Each method raises the shared
 * nesting counter around its base call, so only the outermost call ends the record.
 */
namespace DalneTra.Ifc4;

public class IfcDamper : IfcFlowController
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

    public override string TypeString() => "IFCDAMPER";

    public Enums.IfcDamperTypeEnum PredefinedType => predefinedType;
    #region Step reader / writer


    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;


        var delimiter = Step.RStepDelimiter.Komma;
        // Only the outermost reader reads the entity's last attribute, so only there may the
        // closing parenthesis end it.
        if( rs.reader.nesting == 0 ) delimiter = Step.RStepDelimiter.KommaParen;


        if( rs.reader.ReadNextEnum(Step.RStepOccurrence.Optional, delimiter, out var sbuf) )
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


        // The value is skipped only when unset enums are ignored and it is 0. It is also 0 after
        // TryParse fails on text that names no member.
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
