/*
 * Holds an element type's optional label and contributes it to the reading, debug output and
 * export of subclasses.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

// CLI Convention: C# naming
namespace DalneTra.Ifc4;

public class IfcElementType : IfcTypeProduct
{
    /// <summary>
    /// Stays at its default until ReadStep finds a value.
    /// </summary>
    private IfcLabel elementType;
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        IfcType.DebugType(elementType, ref ds.firstAttrib);
        if (ds.nesting == 0)
            Console.WriteLine(" ... ");
    }
    public override string TypeString() => "IFCELEMENTTYPE";
	public IfcLabel ElementType { get { return elementType; } }
	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		RStepDelimiter delimiter = RStepDelimiter.Komma;
		if (rs.reader.nesting == 0)
			delimiter = RStepDelimiter.KommaParen;
		if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string rawStr))
			elementType = new(rawStr);
	}
	public override void TransferData(IfcTransfer ts)
	{
		// At nesting 0 nothing is exported; ElementType is written only as part of a subclass's
		// TransferData, which opens and closes the entity itself.
		if (ts.nesting == 0)
			return;
		base.TransferData(ts);
		IfcBase.TypeTransferData(ts, elementType, "ElementType");
	}
}
