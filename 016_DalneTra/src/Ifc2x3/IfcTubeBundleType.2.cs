/*
 * Adds a predefined tube bundle type enum to an energy conversion device type. The value is read
 * after the base attributes, printed by DoDebug and passed on by TransferData.
 */
namespace DalneTra.Ifc2x3 {
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

	public class IfcTubeBundleType : IfcEnergyConversionDeviceType {
		private IfcTubeBundleTypeEnum predefinedType;

		public override  void DoDebug(ref DebugStruct ds) {
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(')');
		}

		public override  string TypeString() { return "IFCTUBEBUNDLETYPE"; }

		public IfcTubeBundleTypeEnum PredefinedType { get { return predefinedType; } }


		public override  void ReadStep(IfcReadStruct rs) {
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			// The enum is the only and last attribute here. At nesting 0 it may close the entity
			// with the parenthesis; under a subclass it ends with a comma.
			if(rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
			string s;
			// If parsing fails, predefinedType stays 0.
			if(rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out s)) Enum.TryParse<IfcTubeBundleTypeEnum>(s, out predefinedType);
		}

		public override  void TransferData(IfcTransfer ts) {
			if(ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
			ts.nesting++;
			base.TransferData(ts);
			ts.nesting--;
			// The enum is left out only when ts ignores unset enums and the value is 0.
			if(!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
			if(ts.nesting == 0) {
				TransferAttached(ts);
				ts.EntityEnd();
			}
		}
	}
}
