/*
 * Adds a required rounding radius to the rectangle profile's attributes. The radius is read as the
 * record's final value and printed after the base profile fields.
 */
using System;
using static DalneTra.Core.IfcEntity;
using DalneTra.Step;
using DalneTra.Core;
namespace DalneTra.Ifc4
{
	public class IfcRoundedRectangleProfileDef : IfcRectangleProfileDef
	{
		private IfcPositiveLengthMeasure roundingRadius;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug (ref ds);
			ds.nesting--;
            IfcType.DebugType(roundingRadius, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");

        }

        public override string TypeString()
		{
			return "IFCROUNDEDRECTANGLEPROFILEDEF";
		}
		public IfcPositiveLengthMeasure RoundingRadius { get { return roundingRadius; } }
		public override void ReadStep(IfcReadStruct rs)
		{
			// The base reads its dimensions at raised nesting with plain commas. Only the radius
			// takes the closing delimiter, and only at top level.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string value))
				roundingRadius = new IfcPositiveLengthMeasure(value);
		}
	}
}
