/*
 * Handles the type-level counterpart of the electric flow treatment device, storing one required
 * predefined-type enum after the inherited attributes. ReadStep, DoDebug and TransferData each
 * delegate to the base with the nesting counter raised and then add the enum. Whichever call sees
 * the counter at zero owns the record boundaries.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

// CLI Convention: C# naming
namespace DalneTra.Ifc4;

public class IfcElectricFlowTreatmentDeviceType : IfcFlowTreatmentDeviceType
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
    public override string TypeString() => "IFCELECTRICFLOWTREATMENTDEVICETYPE";
	public IfcElectricFlowTreatmentDeviceTypeEnum PredefinedType { get { return predefinedType; } }
	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		RStepDelimiter delimiter = RStepDelimiter.Komma;
		if (rs.reader.nesting == 0)
			delimiter = RStepDelimiter.KommaParen;
		if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string rawStr))
			Enum.TryParse<IfcElectricFlowTreatmentDeviceTypeEnum>(rawStr, out predefinedType);
	}
	public override void TransferData(IfcTransfer ts)
	{
		// Only the outermost call opens the entity; if EntityBegin refuses it, nothing is
		// exported, not even the base attributes.
		if ((ts.nesting == 0) && !ts.EntityBegin(TypeString()))
			return;
		ts.nesting++;
		base.TransferData(ts);
		ts.nesting--;
		// A value of 0 is skipped only when IgnoreEnumsNotSet returns true.
		if (!ts.IgnoreEnumsNotSet() || (predefinedType != 0))
			ts.AddEnum("PredefinedType", Enum.Format(typeof(IfcElectricFlowTreatmentDeviceTypeEnum), value: predefinedType, format: "G"));
		if (ts.nesting == 0)
		{
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}
}
