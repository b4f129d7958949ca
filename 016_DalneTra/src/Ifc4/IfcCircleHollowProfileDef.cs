/*
 * Hollow circular profile that adds a wall thickness after the circle profile's radius. Nesting is
 * raised around the base calls, so the base reads radius with a plain comma and this class reads
 * the wall thickness as the final attribute.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
	public class IfcCircleHollowProfileDef : IfcCircleProfileDef
	{
		private IfcPositiveLengthMeasure wallThickness; // : IfcPositiveLengthMeasure;

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			IfcType.DebugType(wallThickness, ref ds.firstAttrib);
			if (ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString() { return "IFCCIRCLEHOLLOWPROFILEDEF"; }

		public IfcPositiveLengthMeasure WallThickness { get { return wallThickness; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			// Without this increment, IfcCircleProfileDef would treat radius as the last attribute
			// and pick KommaParen at nesting zero.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string val))
			{
				wallThickness = new IfcPositiveLengthMeasure(val);
			}
		}
	} // class IfcCircleHollowProfileDef
} // namespace DalneTra.Ifc4
