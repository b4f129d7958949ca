/*
 * Liquid terminal type with a required predefined-type enum. ReadStep reads the enum last, after
 * the flow-terminal-type base attributes. TransferData writes it after the base data, inside the
 * entity record that only the outermost call opens and closes.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
	public class IfcLiquidTerminalType : IfcFlowTerminalType {
		private IfcLiquidTerminalTypeEnum predefinedType;
		
		public override void DoDebug(ref IfcEntity.DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0) 
				Console.WriteLine(")");
		}
		
		public override string TypeString() { 
			return "IFCLIQUIDTERMINALTYPE"; 
		}

		public IfcLiquidTerminalTypeEnum PredefinedType { 
			get { return predefinedType; }
		}

		public override void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter del = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				del = RStepDelimiter.KommaParen;
			// The enum is required here. Text that matches no member makes Enum.TryParse reset
			// predefinedType to the enum default.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Required, 
				del, out string s))
				Enum.TryParse(s, out predefinedType);
		}

		public override void TransferData(IfcTransfer ts) {
			if ((ts.nesting == 0) && !ts.EntityBegin(TypeString()))
				return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// Only when IgnoreEnumsNotSet is true and the value is not_set is the PredefinedType
			// entry left out; in every other case it is written using its member name.
			if (!ts.IgnoreEnumsNotSet() || (predefinedType != 
				IfcLiquidTerminalTypeEnum.not_set)) {
				ts.AddEnum("PredefinedType", 
					predefinedType.ToString("G"));
			}
			if (ts.nesting == 0) {
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}


	}
}
