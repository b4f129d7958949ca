/*
 * Holds an element's optional tag and supplies it to the reading, debug output and export of
 * subclasses.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

// CLI Convention: C# naming
namespace DalneTra.Ifc4;

public class IfcElement : IfcProduct
{
    private IfcIdentifier tag;
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        IfcType.DebugType(tag, ref ds.firstAttrib);
        if (ds.nesting == 0)
            Console.WriteLine(" ... ");
    }
    public override string TypeString() => "IFCELEMENT";
	public IfcIdentifier Tag { get { return tag; } }
	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		RStepDelimiter delimiter = RStepDelimiter.Komma;
		if (rs.reader.nesting == 0)
			delimiter = RStepDelimiter.KommaParen;
		// If the reader reports no value, tag keeps whatever it held before.
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string rawStr))
			tag = new(rawStr);
	}
	public override void TransferData(IfcTransfer ts)
	{
		// Called directly at nesting 0, it exports nothing; Tag is written only from a subclass's
		// TransferData, which raises the counter and opens the entity.
		if (ts.nesting == 0)
			return;
		base.TransferData(ts);
		IfcBase.TypeTransferData(ts, tag, "Tag");
	}
}
