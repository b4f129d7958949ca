/*
 * Extends IfcLightSource with a position given as an IfcCartesianPoint id, a radius and three
 * attenuation factors, all required. ReadStep reads them after the base attributes, and DoDebug
 * prints them in the same order. GetPosition resolves the point through ifcDB. IfcLightSourceSpot
 * builds on this class and reads its own attributes after these.
 */
using System;

namespace DalneTra.Ifc2x3
{
	public class IfcLightSourcePositional : IfcLightSource
	{
		private IfcId position;
		private IfcPositiveLengthMeasure radius;
		private IfcReal constantAttenuation;
		private IfcReal distanceAttenuation;
		private IfcReal quadricAttenuation;
		public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
		{
			// Increase nesting
			ds.nesting++;
			base.DoDebug(ref ds);
			// Decrease nesting
			ds.nesting--;

			DebugIfcId( position, ref ds.firstAttrib);
			DalneTra.Core.IfcType.DebugType ( radius, ref ds.firstAttrib);
			DalneTra.Core.IfcType.DebugType ( constantAttenuation, ref ds.firstAttrib);
			DalneTra.Core.IfcType.DebugType ( distanceAttenuation, ref ds.firstAttrib);
			DalneTra.Core.IfcType.DebugType ( quadricAttenuation, ref ds.firstAttrib);
			if (ds.nesting == 0) { Console.WriteLine( ")");}
		}

		public override string TypeString()
		{
			return "IFCLIGHTSOURCEPOSITIONAL";
		}

		// IfcCartesianPoint
		public IfcId Position
		{
			get { return position; }
		}
		/// <summary>
		/// Returns null when no position id is stored or when the entity is not an
		/// IfcCartesianPoint.
		/// </summary>
		public IfcCartesianPoint GetPosition()
		{
			if (position != null) { return ifcDB.GetEntity(position.DbId) as IfcCartesianPoint;}
			return null;
		}

		// IfcPositiveLengthMeasure
		public IfcPositiveLengthMeasure Radius
		{
			get { return radius; }
		}

		// IfcReal
		public IfcReal ConstantAttenuation
		{
			get { return constantAttenuation; }
		}

		// IfcReal
		public IfcReal DistanceAttenuation
		{
			get { return distanceAttenuation; }
		}

		// IfcReal
		public IfcReal QuadricAttenuation
		{
			get { return quadricAttenuation; }
		}

		public override void ReadStep(DalneTra.Core.IfcReadStruct rs)
		{
			// Nesting is raised so the base's last attribute uses Komma. When Spot calls this
			// method nesting is already 1, so it returns to 1 after the base call.
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;

			DalneTra.Step.RStepDelimiter delimiter = DalneTra.Step.RStepDelimiter.Komma;
			ReadNextIfcId( rs, DalneTra.Step.RStepOccurrence.Required, delimiter, ref position);
			if (rs.reader.ReadNextAttrib( DalneTra.Step.RStepOccurrence.Required, delimiter, out string attrib))
			{
				radius = new IfcPositiveLengthMeasure(attrib);
			}
			if (rs.reader.ReadNextAttrib( DalneTra.Step.RStepOccurrence.Required, delimiter, out attrib))
			{
				constantAttenuation = new IfcReal(attrib);
			}
			if (rs.reader.ReadNextAttrib( DalneTra.Step.RStepOccurrence.Required, delimiter, out attrib))
			{
				distanceAttenuation = new IfcReal(attrib);
			}
			// When this class is read directly, nesting is 0 and quadricAttenuation takes
			// KommaParen. When it is read from IfcLightSourceSpot, nesting is 1 and it uses Komma,
			// because orientation and the angles still follow.
			if (rs.reader.nesting == 0) { delimiter = DalneTra.Step.RStepDelimiter.KommaParen;}
			if (rs.reader.ReadNextAttrib( DalneTra.Step.RStepOccurrence.Required, delimiter, out attrib))
			{
				quadricAttenuation = new IfcReal(attrib);
			}
		}
	}
}
