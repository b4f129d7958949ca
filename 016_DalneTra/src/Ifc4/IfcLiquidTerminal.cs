/*
 * Liquid terminal flow element with one optional predefined-type enum. ReadStep parses the enum as
 * the last attribute. TransferData writes it after the base attributes, inside the entity opened
 * by the outermost call.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4 {
	public class IfcLiquidTerminal : IfcFlowTerminal {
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
			return "IFCLIQUIDTERMINAL"; 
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
			// If the attribute is absent, predefinedType keeps its earlier value. If the name
			// matches no member, Enum.TryParse sets it to the enum default.
			if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, 
				del, out string s))
				Enum.TryParse(s, out predefinedType);
		}

		public override void TransferData(IfcTransfer ts) {
			if ((ts.nesting == 0) && !ts.EntityBegin(TypeString()))
				return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// PredefinedType is written unless the transfer skips unset enums and the value is
			// not_set. For example, with IgnoreEnumsNotSet true and a not_set value, nothing is
			// added.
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
