/*
 * Extends the single force load with one optional warping moment, read and printed after the six
 * force and torque attributes of its base.
 */
namespace DalneTra.Ifc4
{
	using System;
	using DalneTra.Core;

	// ENTITY IfcStructuralLoadSingleForceWarping   6743

	public class IfcStructuralLoadSingleForceWarping : IfcStructuralLoadSingleForce
	{
		private IfcWarpingMomentMeasure warpingMoment;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			IfcType.DebugType(warpingMoment, ref ds.firstAttrib);

			if (ds.nesting == 0)
			{
				Console.WriteLine(")");
			}
		}

		public override string TypeString()
		{
			return "IFCSTRUCTURALLOADSINGLEFORCEWARPING";
		}

		public IfcWarpingMomentMeasure WarpingMoment
		{
			get { return warpingMoment; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			// The raised nesting makes the base read MomentZ with Komma, which leaves the record
			// open for WarpingMoment.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			var del = Step.RStepDelimiter.Komma;

			// WarpingMoment is the only attribute of its own, so it takes KommaParen whenever this
			// class is read outermost.
			if (rs.reader.nesting == 0)
			{
				del = Step.RStepDelimiter.KommaParen;
			}

			if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, del, out string attrib))
			{
				warpingMoment = new IfcWarpingMomentMeasure(attrib);
			}
		}
	}
} // namespace
