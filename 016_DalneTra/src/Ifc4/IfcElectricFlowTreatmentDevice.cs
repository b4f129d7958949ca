/*
 * Handles an electric flow treatment device occurrence with one optional predefined-type enum,
 * which follows the inherited attributes. Reading, debug printing and export all raise a nesting
 * counter around the base call. As a result, only the outermost level switches to the
 * record-closing delimiter, ends the debug line and begins and ends the exported entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

// CLI Convention: C# naming
namespace DalneTra.Ifc4;

public class IfcElectricFlowTreatmentDevice : IfcFlowTreatmentDevice
{
    private IfcElectricFlowTreatmentDeviceTypeEnum predefinedType;
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        IfcEntity.DebugEnum(Enum.Format(typeof(IfcElectricFlowTreatmentDeviceTypeEnum), value: predefinedType, format: "G"), ref ds.firstAttrib);
        if (ds.nesting == 0)
            Console.WriteLine(")");
    }
    public override string TypeString() => "IFCELECTRICFLOWTREATMENTDEVICE";
	public IfcElectricFlowTreatmentDeviceTypeEnum PredefinedType { get { return predefinedType; } }
	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		RStepDelimiter delimiter = RStepDelimiter.Komma;
		if (rs.reader.nesting == 0)
			delimiter = RStepDelimiter.KommaParen;
		// Optional here, unlike the type entity's Required read; a missing value leaves the field
		// as it was, and a token TryParse rejects sets it to 0.
		if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out string rawStr))
			Enum.TryParse<IfcElectricFlowTreatmentDeviceTypeEnum>(rawStr, out predefinedType);
	}
	public override void TransferData(IfcTransfer ts)
	{
		if ((ts.nesting == 0) && !ts.EntityBegin(TypeString()))
			return;
		ts.nesting++;
		base.TransferData(ts);
		ts.nesting--;
		if (!ts.IgnoreEnumsNotSet() || (predefinedType != 0))
			ts.AddEnum("PredefinedType", Enum.Format(typeof(IfcElectricFlowTreatmentDeviceTypeEnum), value: predefinedType, format: "G"));
		if (ts.nesting == 0)
		{
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}
}
