/*
 * Heat exchanger occurrence carrying one optional PredefinedType enum. ReadStep parses the
 * inherited attributes and then the enum; TransferData writes the enum after the base attributes,
 * and only the outermost call opens the entity, adds attached data and closes it.
 */
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4;

public class IfcHeatExchanger : IfcEnergyConversionDevice
{
	private IfcHeatExchangerTypeEnum predefinedType;

	public override void DoDebug(ref IfcEntity.DebugStruct ds)
	{
		ds.nesting += 1;
		base.DoDebug(ref ds);
		ds.nesting -= 1;
		IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
		if (ds.nesting == 0)
			Console.WriteLine(")");
	}

	public override string TypeString()
	{
		return "IFCHEATEXCHANGER";
	}

	public IfcHeatExchangerTypeEnum PredefinedType { get { return predefinedType; } }

	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader.nesting += 1;
		base.ReadStep(rs);
		rs.reader.nesting -= 1;
		RStepDelimiter delim = RStepDelimiter.Komma;
		if (rs.reader.nesting == 0)
			delim = RStepDelimiter.KommaParen;
		if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delim, out string s))
			Enum.TryParse(s, out predefinedType);
	}

	public override void TransferData(IfcTransfer ts)
	{
		if ((ts.nesting == 0) && (!ts.EntityBegin(TypeString())))
			return;
		ts.nesting += 1;
		base.TransferData(ts);
		ts.nesting -= 1;
		// An enum still at zero is skipped when the transfer ignores unset enums; otherwise it is
		// always written.
		if ((!ts.IgnoreEnumsNotSet()) || (predefinedType != 0))
			ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
		if (ts.nesting == 0)
		{
			TransferAttached(ts);
			ts.EntityEnd();
		}
	}
}
