/*
 * Distribution-chamber occurrence adding one optional enumerated attribute to the
 * distribution-flow-element base. ReadStep parses the attribute after the base attributes, and
 * TransferData sends it after the base data. The nesting counter keeps the record's begin and end
 * for the outermost call.
 */
namespace DalneTra.Ifc4;

public class IfcDistributionChamberElement : IfcDistributionFlowElement
{
    private Enums.IfcDistributionChamberElementTypeEnum predefinedType;


    public override void DoDebug(ref DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        // Decrementing here, before this class's own attribute prints, lets the zero check below
        // identify the outermost caller.
        ds.nesting--;

        DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
        if( ds.nesting == 0 ) { Console.WriteLine(")"); }
    }

    public override string TypeString() => "IFCDISTRIBUTIONCHAMBERELEMENT";

    public Enums.IfcDistributionChamberElementTypeEnum PredefinedType => predefinedType;
    #region Step reader / writer


    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;


        var delimiter = Step.RStepDelimiter.Komma;
        if( rs.reader.nesting == 0 ) delimiter = Step.RStepDelimiter.KommaParen;


        // If no value is parsed, predefinedType stays at 0, which TransferData skips when unset
        // enums are ignored.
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
            TransferAttached(ts);

            ts.EntityEnd();
        }
    }
    #endregion
}
