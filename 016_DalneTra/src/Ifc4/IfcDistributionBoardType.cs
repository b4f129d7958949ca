/*
 * Type counterpart of the distribution board, with the same enumerated attribute read as required.
 * Data moves from the record through ReadStep into predefinedType and back out through
 * TransferData. Each step runs after the base class has handled its own attributes.
 */
namespace DalneTra.Ifc4;

public class IfcDistributionBoardType : IfcFlowControllerType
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

    public override string TypeString() => "IFCDISTRIBUTIONBOARDTYPE";

    public Enums.IfcDistributionBoardTypeEnum PredefinedType => predefinedType;
    #region Step reader / writer


    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        // Lowering the counter after the base call restores this call's level, so the check below
        // can tell whether this is the outermost read.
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


        // An unset value of 0 is dropped only when the transfer ignores unset enums.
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
