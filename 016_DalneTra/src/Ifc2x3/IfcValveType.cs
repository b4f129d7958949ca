/*
 * Adds a predefined valve type enum to the flow controller type: ReadStep parses it as the final
 * attribute, DoDebug prints its name, and TransferData exports it after the base attributes.
 * Nesting counters raised around each base call leave the closing steps to the outermost call.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
	public class IfcValveType : IfcFlowControllerType
	{
		private IfcValveTypeEnum predefinedType;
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

		public override string TypeString() { return "IFCVALVETYPE"; }

		public IfcValveTypeEnum PredefinedType { get { return predefinedType; } }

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
			if(ts.nesting == 0)
				if (!ts.EntityBegin(TypeString()))
					return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// When IgnoreEnumsNotSet returns true, a default value is treated as unset and not
			// added; in every other case the name from ToString("G") is added.
			if (!ts.IgnoreEnumsNotSet() || predefinedType != default(IfcValveTypeEnum))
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
