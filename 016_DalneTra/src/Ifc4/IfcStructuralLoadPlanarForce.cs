/*
 * Holds a planar force load as three optional force components X, Y and Z. They are read after the
 * base attributes and printed by DoDebug in the same order. The nesting counter ensures that only
 * the outermost class prints the closing parenthesis or reads its last attribute with KommaParen.
 */
namespace DalneTra.Ifc4
{
	using System;
	using DalneTra.Core;

	// ENTITY IfcStructuralLoadPlanarForce   6736

	public class IfcStructuralLoadPlanarForce : IfcStructuralLoadStatic
	{
		private IfcPlanarForceMeasure planarForceX;
		private IfcPlanarForceMeasure planarForceY;
		private IfcPlanarForceMeasure planarForceZ;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			IfcType.DebugType(planarForceX, ref ds.firstAttrib);
			IfcType.DebugType(planarForceY, ref ds.firstAttrib);
			IfcType.DebugType(planarForceZ, ref ds.firstAttrib);

			if (ds.nesting == 0)
			{
				Console.WriteLine(")");
			}
		}

		public override string TypeString()
		{
			return "IFCSTRUCTURALLOADPLANARFORCE";
		}

		public IfcPlanarForceMeasure PlanarForceX
		{
			get { return planarForceX; }
		}

		public IfcPlanarForceMeasure PlanarForceY
		{
			get { return planarForceY; }
		}

		public IfcPlanarForceMeasure PlanarForceZ
		{
			get { return planarForceZ; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			var del = Step.RStepDelimiter.Komma;

			if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, del, out string attrib))
			{
				planarForceX = new IfcPlanarForceMeasure(attrib);
			}

			if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, del, out attrib))
			{
				planarForceY = new IfcPlanarForceMeasure(attrib);
			}

			// Example: when this class is read directly, nesting is 0 here, so PlanarForceZ uses
			// KommaParen. Inside a subclass's ReadStep, nesting is 1 and Komma stays.
			if (rs.reader.nesting == 0)
			{
				del = Step.RStepDelimiter.KommaParen;
			}

			if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, del, out attrib))
			{
				planarForceZ = new IfcPlanarForceMeasure(attrib);
			}
		}
	}
} // namespace
