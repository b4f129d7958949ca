/*
 * Distribution-board occurrence holding one optional enumerated attribute over the flow-controller
 * base. ReadStep, DoDebug and TransferData each raise the shared nesting counter around the base
 * call. Inherited attributes therefore come first, and only the outermost call closes the record.
 */
namespace DalneTra.Ifc4;

public class IfcDistributionBoard : IfcFlowController
{
    private Enums.IfcDistributionBoardTypeEnum predefinedType;


    public override void DoDebug(ref DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
        if( ds.nesting == 0 ) { Console.WriteLine(")"); }
    }

    public override string TypeString() => "IFCDISTRIBUTIONBOARD";

    public Enums.IfcDistributionBoardTypeEnum PredefinedType => predefinedType;
    #region Step reader / writer


    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;


        var delimiter = Step.RStepDelimiter.Komma;
        // At nesting 0 this attribute is the entity's last, so a closing parenthesis may end it.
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


        if( !ts.IgnoreEnumsNotSet() || predefinedType != 0 )
        { ts.AddEnum("PredefinedType", predefinedType.ToString("G")); }

        if( ts.nesting == 0 )
        {
            // Attached data goes after all attributes and just before EntityEnd, and only once, at
            // the outermost level.
            TransferAttached(ts);

            ts.EntityEnd();
        }
    }
    #endregion
}
