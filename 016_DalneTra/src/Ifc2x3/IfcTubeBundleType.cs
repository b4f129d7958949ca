/*
 * Reads, prints and exports the predefined type enum of a tube bundle type after the attributes of
 * its base class. ReadStep, DoDebug and TransferData each call the base first with nesting raised,
 * so only the outermost call closes the record or begins and ends the exported entity.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
	public class IfcTubeBundleType : IfcEnergyConversionDeviceType
	{
		private IfcTubeBundleTypeEnum predefinedType;

		#region Debug

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}
		#endregion

		public override string TypeString() { return "IFCTUBEBUNDLETYPE"; }

		public IfcTubeBundleTypeEnum PredefinedType { get { return predefinedType; } }

		#region ReadStep

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter del = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				del = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, del, out string val))
				Enum.TryParse(val, out predefinedType);
		}
		#endregion

		#region TransferData

		public override void TransferData(IfcTransfer ts)
		{
			if (ts.nesting == 0)
				if (!ts.EntityBegin(TypeString()))
					return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// When IgnoreEnumsNotSet returns true, a value still at the enum's default is left
			// out; otherwise the name is always added.
			if (!ts.IgnoreEnumsNotSet() || predefinedType != default(IfcTubeBundleTypeEnum))
				ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			if (ts.nesting == 0)
			{
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
		#endregion
	}
}
