/*
 * Holds a single-point force load: three optional force components and three optional torque
 * components, X to Z. ReadStep reads them after the base attributes, and DoDebug prints them in
 * the same order. IfcStructuralLoadSingleForceWarping extends this class with one more attribute,
 * which moves the KommaParen delimiter from MomentZ to that subclass.
 */
namespace DalneTra.Ifc4
{
	using System;
	using DalneTra.Core;

	// ENTITY IfcStructuralLoadSingleForce   6742

	public class IfcStructuralLoadSingleForce : IfcStructuralLoadStatic
	{
		private IfcForceMeasure forceX;
		private IfcForceMeasure forceY;
		private IfcForceMeasure forceZ;
		private IfcTorqueMeasure momentX;
		private IfcTorqueMeasure momentY;
		private IfcTorqueMeasure momentZ;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			IfcType.DebugType(forceX, ref ds.firstAttrib);
			IfcType.DebugType(forceY, ref ds.firstAttrib);
			IfcType.DebugType(forceZ, ref ds.firstAttrib);
			IfcType.DebugType(momentX, ref ds.firstAttrib);
			IfcType.DebugType(momentY, ref ds.firstAttrib);
			IfcType.DebugType(momentZ, ref ds.firstAttrib);

			if (ds.nesting == 0)
			{
				Console.WriteLine(")");
			}
		}

		public override string TypeString()
		{
			return "IFCSTRUCTURALLOADSINGLEFORCE";
		}

		public IfcForceMeasure ForceX
		{
			get { return forceX; }
		}

		public IfcForceMeasure ForceY
		{
			get { return forceY; }
		}

		public IfcForceMeasure ForceZ
		{
			get { return forceZ; }
		}

		public IfcTorqueMeasure MomentX
		{
			get { return momentX; }
		}

		public IfcTorqueMeasure MomentY
		{
			get { return momentY; }
		}

		public IfcTorqueMeasure MomentZ
		{
			get { return momentZ; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			var del = Step.RStepDelimiter.Komma;

			// An absent value leaves the field as it was. The six reads run in record order.
			if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, del, out string attrib))
			{
				forceX = new IfcForceMeasure(attrib);
			}

			if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, del, out attrib))
			{
				forceY = new IfcForceMeasure(attrib);
			}

			if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, del, out attrib))
			{
				forceZ = new IfcForceMeasure(attrib);
			}

			if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, del, out attrib))
			{
				momentX = new IfcTorqueMeasure(attrib);
			}

			if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, del, out attrib))
			{
				momentY = new IfcTorqueMeasure(attrib);
			}

			// Example: reading a warping load, its ReadStep sets nesting to 1 before calling here,
			// so MomentZ uses Komma. Reading a plain single force leaves nesting at 0, so MomentZ
			// uses KommaParen.
			if (rs.reader.nesting == 0)
			{
				del = Step.RStepDelimiter.KommaParen;
			}

			if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, del, out attrib))
			{
				momentZ = new IfcTorqueMeasure(attrib);
			}
		}
	}
} // namespace
