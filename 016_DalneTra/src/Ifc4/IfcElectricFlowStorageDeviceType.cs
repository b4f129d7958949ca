/*
 * Reads, debug-prints and exports an electric flow storage device type, whose one own attribute is
 * a predefined-type enum. Each of the three methods raises a nesting counter, lets the base class
 * handle the inherited attributes, lowers the counter, then handles the enum, so inherited values
 * come first. A counter back at zero marks the outermost call, and only that call closes the
 * record.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

// CLI Convention: C# naming
namespace DalneTra.Ifc4;

public class IfcElectricFlowStorageDeviceType : IfcFlowStorageDeviceType
{
    /// <summary>
    /// Stays 0, the enum default, until a parse succeeds; TransferData treats 0 as unset.
    /// </summary>
    private IfcElectricFlowStorageDeviceTypeEnum predefinedType;
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        IfcEntity.DebugEnum(Enum.Format(typeof(IfcElectricFlowStorageDeviceTypeEnum), value: predefinedType, format: "G"), ref ds.firstAttrib);
        if (ds.nesting == 0)
            Console.WriteLine(")");
    }
    public override string TypeString() => "IFCELECTRICFLOWSTORAGEDEVICETYPE";
	public IfcElectricFlowStorageDeviceTypeEnum PredefinedType { get { return predefinedType; } }
	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting++;
		base.ReadStep(rs);
		rs.reader.nesting--;
		RStepDelimiter delimiter = RStepDelimiter.Komma;
		if (rs.reader.nesting == 0)
			delimiter = RStepDelimiter.KommaParen;
		if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string rawStr))
			Enum.TryParse<IfcElectricFlowStorageDeviceTypeEnum>(rawStr, out predefinedType);
	}
	public override void TransferData(IfcTransfer ts)
	{
		if ((ts.nesting == 0) && !ts.EntityBegin(TypeString()))
			return;
		ts.nesting++;
		base.TransferData(ts);
		ts.nesting--;
		if (!ts.IgnoreEnumsNotSet() || (predefinedType != 0))
			ts.AddEnum("PredefinedType", Enum.Format(typeof(IfcElectricFlowStorageDeviceTypeEnum), value: predefinedType, format: "G"));
		if (ts.nesting == 0)
		{
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}
}
