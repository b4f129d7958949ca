/*
 * Handles an electric time control occurrence: an optional predefined-type enum added to the flow
 * controller's attributes. Reading, debug printing and export each run the base first under a
 * raised nesting counter and then the enum, so the attribute order matches the record.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

// CLI Convention: C# naming
namespace DalneTra.Ifc4;

public class IfcElectricTimeControl : IfcFlowController
{
    private IfcElectricTimeControlTypeEnum predefinedType;
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        IfcEntity.DebugEnum(Enum.Format(typeof(IfcElectricTimeControlTypeEnum), value: predefinedType, format: "G"), ref ds.firstAttrib);
        if (ds.nesting == 0)
            Console.WriteLine(")");
    }
    public override string TypeString() => "IFCELECTRICTIMECONTROL";
	public IfcElectricTimeControlTypeEnum PredefinedType { get { return predefinedType; } }
	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		// At the outermost level this enum is the last attribute read and gets KommaParen; when a
		// subclass reads on after it, the delimiter stays Komma.
		RStepDelimiter delimiter = RStepDelimiter.Komma;
		if (rs.reader.nesting == 0)
			delimiter = RStepDelimiter.KommaParen;
		if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out string rawStr))
			Enum.TryParse<IfcElectricTimeControlTypeEnum>(rawStr, out predefinedType);
	}
	public override void TransferData(IfcTransfer ts)
	{
		if ((ts.nesting == 0) && !ts.EntityBegin(TypeString()))
			return;
		ts.nesting++;
		base.TransferData(ts);
		ts.nesting--;
		if (!ts.IgnoreEnumsNotSet() || (predefinedType != 0))
			ts.AddEnum("PredefinedType", Enum.Format(typeof(IfcElectricTimeControlTypeEnum), value: predefinedType, format: "G"));
		// TransferAttached and EntityEnd run once, after every level has added its attributes.
		if (ts.nesting == 0)
		{
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}
}
