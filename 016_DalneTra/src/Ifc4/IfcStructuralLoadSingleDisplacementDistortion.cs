/*
 * Adds one optional curvature value, Distortion, after the six displacement attributes of its
 * base. ReadStep and DoDebug first call the base with nesting raised, then handle Distortion.
 */
namespace DalneTra.Ifc4
{
	using System;
	using DalneTra.Core;

	// ENTITY IfcStructuralLoadSingleDisplacementDistortion   6741

	public class IfcStructuralLoadSingleDisplacementDistortion :
		IfcStructuralLoadSingleDisplacement
	{
		private IfcCurvatureMeasure distortion;

		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;

			IfcType.DebugType(distortion, ref ds.firstAttrib);

			if (ds.nesting == 0)
			{
				Console.WriteLine(")");
			}
		}

		public override string TypeString()
		{
			return "IFCSTRUCTURALLOADSINGLEDISPLACEMENTDISTORTION";
		}

		public IfcCurvatureMeasure Distortion
		{
			get { return distortion; }
		}

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			var del = Step.RStepDelimiter.Komma;

			// Distortion is this class's only attribute, so the delimiter is chosen at once:
			// KommaParen when read outermost.
			if (rs.reader.nesting == 0)
			{
				del = Step.RStepDelimiter.KommaParen;
			}

			if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, del, out string attrib))
			{
				distortion = new IfcCurvatureMeasure(attrib);
			}
		}
	}
} // namespace
