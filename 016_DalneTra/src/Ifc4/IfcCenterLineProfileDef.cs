/*
 * Adds one thickness value to the open profile definition. ReadStep reads it from STEP after all
 * inherited attributes, and DoDebug prints it after them. Both methods raise the nesting counter
 * around the base call, so only the outermost call finishes the entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
	public class IfcCenterLineProfileDef : IfcArbitraryOpenProfileDef
	{
		private IfcPositiveLengthMeasure thickness; // : IfcPositiveLengthMeasure -> IfcLengthMeasure;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(thickness, ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString() { return "IFCCENTERLINEPROFILEDEF"; }

		public IfcPositiveLengthMeasure Thickness { get { return thickness; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			// Thickness is the last attribute. At nesting zero it gets KommaParen; when a subclass
			// is reading, nesting is above zero and Komma stays for the attributes that follow.
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string val))
			{
				thickness = new IfcPositiveLengthMeasure(val);
			}
		}
	} // class IfcCenterLineProfileDef
} // namespace DalneTra.Ifc4
