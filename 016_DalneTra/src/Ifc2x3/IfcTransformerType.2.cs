/*
 * Adds a predefined type enum to an energy conversion device type. The value is read from STEP
 * text after the base attributes, printed by DoDebug and passed on by TransferData.
 */
namespace DalneTra.Ifc2x3 {
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

	public class IfcTransformerType : IfcEnergyConversionDeviceType {
		private IfcTransformerTypeEnum predefinedType;

		public override  void DoDebug(ref DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(')');
		}

		public override  string TypeString() { return "IFCTRANSFORMERTYPE"; }

		public IfcTransformerTypeEnum PredefinedType { get { return predefinedType; } }


		public override  void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			// The enum is the only attribute added here, so it is read last. At nesting 0 it may
			// end with the closing parenthesis; when a subclass has raised nesting to 1 or more,
			// it must end with a comma.
			if(rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			string s;
			if(rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out s)) Enum.TryParse<IfcTransformerTypeEnum>(s, out predefinedType);
		}

		public override  void TransferData(IfcTransfer ts) {
			if(ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// The enum is skipped only when ts asks to ignore unset enums and the value is still
			// 0, as it is after a failed TryParse.
			if(!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			if(ts.nesting == 0) {
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}
}
