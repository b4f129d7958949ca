/*
 * Reads, prints and resolves a revolved swept solid: first the base swept-area attributes, then a
 * required axis reference and a required revolution angle.
 */
using System;
using static DalneTra.Core.IfcEntity;
using DalneTra.Step;
using DalneTra.Core;
namespace DalneTra.Ifc4
{
	public class IfcRevolvedAreaSolid : IfcSweptAreaSolid
	{
		private IfcId axis;
		private IfcPlaneAngleMeasure angle;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug (ref ds);
			ds.nesting--;
			DebugIfcId(axis, ref ds.firstAttrib);
            IfcType.DebugType(angle, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

		public override string TypeString()
		{
			return "IFCREVOLVEDAREASOLID";
		}
		public IfcId Axis { get { return axis; } }
		public IfcAxis1Placement GetAxis()
		{
			// The stored id is resolved through ifcDB. The as cast yields null if the referenced
			// entity is not an IfcAxis1Placement, and a missing id returns null directly.
			if (axis != null)
				return ifcDB.GetEntity(axis.DbId) as IfcAxis1Placement;
			return null;
		}
		public IfcPlaneAngleMeasure Angle { get { return angle; } }
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref axis);
			// Angle is this class's last attribute, so it takes the closing delimiter only when no
			// subclass is reading around it.
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string value))
				angle = new IfcPlaneAngleMeasure(value);
		}
	}
}
