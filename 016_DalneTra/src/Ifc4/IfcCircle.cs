/*
 * Circle curve that extends the conic with a radius. The radius is the last attribute both when
 * reading from STEP and when printing debug output.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
	public class IfcCircle : IfcConic
	{
		private IfcPositiveLengthMeasure radius; // : IfcPositiveLengthMeasure;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(radius, ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString() { return "IFCCIRCLE"; }

		public IfcPositiveLengthMeasure Radius { get { return radius; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			// Radius closes the attribute list only when no subclass is reading. So KommaParen is
			// chosen at nesting zero and Komma otherwise, which leaves room for a subclass's own
			// attributes.
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string val))
			{
				radius = new IfcPositiveLengthMeasure(val);
			}
		}
	} // class IfcCircle
} // namespace DalneTra.Ifc4
