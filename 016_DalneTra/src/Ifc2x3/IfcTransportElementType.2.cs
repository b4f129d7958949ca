/*
 * Adds a predefined transport element type enum to an element type. The value is read after the
 * base attributes, printed by DoDebug and passed on by TransferData.
 */
namespace DalneTra.Ifc2x3 {
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

	public class IfcTransportElementType : IfcElementType {
		private IfcTransportElementTypeEnum predefinedType;

		public override  void DoDebug(ref DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(')');
		}

		public override  string TypeString() { return "IFCTRANSPORTELEMENTTYPE"; }

		public IfcTransportElementTypeEnum PredefinedType { get { return predefinedType; } }


		public override  void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			// As the sole and last attribute here, the enum ends with a comma or the closing
			// parenthesis at nesting 0, and with a comma when a subclass has raised nesting.
			if(rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			string s;
			if(rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out s)) Enum.TryParse<IfcTransportElementTypeEnum>(s, out predefinedType);
		}

		public override  void TransferData(IfcTransfer ts) {
			if(ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// The enum is added unless unset enums are ignored and the value is 0, which is the
			// default Enum.TryParse leaves after failing.
			if(!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			if(ts.nesting == 0) {
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}
}
