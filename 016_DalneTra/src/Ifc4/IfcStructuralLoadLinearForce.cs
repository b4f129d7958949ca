/*
 * Holds a linear force load as three optional force components and three optional moment
 * components, X, Y and Z in that order. ReadStep reads them after the base attributes in exactly
 * that sequence, and DoDebug prints them in the same sequence. The field order therefore has to
 * match the attribute order in the STEP record.
 */
namespace DalneTra.Ifc4
{
	using System;
	using DalneTra.Core;

	// ENTITY IfcStructuralLoadLinearForce   6735

	public class IfcStructuralLoadLinearForce : IfcStructuralLoadStatic
	{
		private IfcLinearForceMeasure linearForceX;
		private IfcLinearForceMeasure linearForceY;
		private IfcLinearForceMeasure linearForceZ;
		private IfcLinearMomentMeasure linearMomentX;
		private IfcLinearMomentMeasure linearMomentY;
		private IfcLinearMomentMeasure linearMomentZ;

		public override void DoDebug(ref DebugStruct ds)
		{
			// Nesting is raised around the base call so that only the outermost DoDebug writes the
			// closing parenthesis and newline.
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			IfcType.DebugType(linearForceX, ref ds.firstAttrib);
			IfcType.DebugType(linearForceY, ref ds.firstAttrib);
			IfcType.DebugType(linearForceZ, ref ds.firstAttrib);
			IfcType.DebugType(linearMomentX, ref ds.firstAttrib);
			IfcType.DebugType(linearMomentY, ref ds.firstAttrib);
			IfcType.DebugType(linearMomentZ, ref ds.firstAttrib);

			if (ds.nesting == 0)
			{
				Console.WriteLine(")");
			}
		}

		public override string TypeString()
		{
			return "IFCSTRUCTURALLOADLINEARFORCE";
		}

		public IfcLinearForceMeasure LinearForceX
		{
			get { return linearForceX; }
		}

		public IfcLinearForceMeasure LinearForceY
		{
			get { return linearForceY; }
		}

		public IfcLinearForceMeasure LinearForceZ
		{
			get { return linearForceZ; }
		}

		public IfcLinearMomentMeasure LinearMomentX
		{
			get { return linearMomentX; }
		}

		public IfcLinearMomentMeasure LinearMomentY
		{
			get { return linearMomentY; }
		}

		public IfcLinearMomentMeasure LinearMomentZ
		{
			get { return linearMomentZ; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			var del = Step.RStepDelimiter.Komma;

			// Each attribute is optional. When ReadNextAttrib returns false, the field keeps its
			// earlier value.
			if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, del, out string attrib))
			{
				linearForceX = new IfcLinearForceMeasure(attrib);
			}

			if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, del, out attrib))
			{
				linearForceY = new IfcLinearForceMeasure(attrib);
			}

			if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, del, out attrib))
			{
				linearForceZ = new IfcLinearForceMeasure(attrib);
			}

			if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, del, out attrib))
			{
				linearMomentX = new IfcLinearMomentMeasure(attrib);
			}

			if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, del, out attrib))
			{
				linearMomentY = new IfcLinearMomentMeasure(attrib);
			}

			// LinearMomentZ is the last attribute, so it reads with KommaParen when this is the
			// outermost class. Under a subclass, nesting is above 0 and Komma stays.
			if (rs.reader.nesting == 0)
			{
				del = Step.RStepDelimiter.KommaParen;
			}

			if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, del, out attrib))
			{
				linearMomentZ = new IfcLinearMomentMeasure(attrib);
			}
		}
	}
} // namespace
