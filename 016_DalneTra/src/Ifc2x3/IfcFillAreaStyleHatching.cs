/*
 * Hatching fill description with five attributes: a curve style reference, a hatch line distance
 * select, two optional point references and an angle. ReadStep reads them in STEP order after the
 * inherited attributes, and DoDebug prints them in that order. The Get methods turn the stored ids
 * into entities through ifcDB.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 
{
	public class IfcFillAreaStyleHatching : IfcGeometricRepresentationItem					// entity definition
	{
		/// <summary>
		/// The IfcId fields hold only references. The matching Get method looks up the entity when
		/// it is needed.
		/// </summary>
		private IfcId hatchLineAppearance;												// attribute 'HatchLineAppearance'
		private IfcHatchLineDistanceSelect startOfNextHatchLine;						// attribute 'StartOfNextHatchLine'
		private IfcId pointOfReferenceHatchLine;										// attribute 'PointOfReferenceHatchLine'
		private IfcId patternStart;														// attribute 'PatternStart'
		private IfcPlaneAngleMeasure hatchLineAngle;									// attribute 'HatchLineAngle'

		public override void DoDebug(ref IfcEntity.DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug (ref ds);
			ds.nesting--;
			DebugIfcId(hatchLineAppearance, ref ds.firstAttrib);
			DebugSelect(startOfNextHatchLine, ref ds.firstAttrib);
			DebugIfcId(pointOfReferenceHatchLine, ref ds.firstAttrib);
			DebugIfcId(patternStart, ref ds.firstAttrib);
			IfcType.DebugType(hatchLineAngle, ref ds.firstAttrib);
			if(ds.nesting == 0) Console.WriteLine(")");
		}

		public override string TypeString()
		{
			return ("IFCFILLAREASTYLEHATCHING");
		}

		public IfcId HatchLineAppearance { get { return hatchLineAppearance; } }

		public IfcCurveStyle GetHatchLineAppearance()
		{
			// Returns null when no id was read, or when the stored entity is not an IfcCurveStyle,
			// because of the as cast.
			if(hatchLineAppearance != null) return ifcDB.GetEntity(hatchLineAppearance.DbId) as IfcCurveStyle;
			return null;
		}

		public IfcHatchLineDistanceSelect StartOfNextHatchLine { get { return startOfNextHatchLine; } }

		public IfcId PointOfReferenceHatchLine { get { return pointOfReferenceHatchLine; } }

		public IfcCartesianPoint GetPointOfReferenceHatchLine()
		{
			// Same lookup for the optional reference point. Null is expected when the attribute
			// was absent.
			if(pointOfReferenceHatchLine != null) return ifcDB.GetEntity(pointOfReferenceHatchLine.DbId) as IfcCartesianPoint;
			return null;
		}

		public IfcId PatternStart { get { return patternStart; } }

		public IfcCartesianPoint GetPatternStart()
		{
			if(patternStart != null) return ifcDB.GetEntity(patternStart.DbId) as IfcCartesianPoint;
			return null;
		}

		public IfcPlaneAngleMeasure HatchLineAngle { get { return hatchLineAngle; } }

		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep (rs);
			rs.reader.nesting--;
			RStepDelimiter delim = RStepDelimiter.Komma;
			IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref hatchLineAppearance);
			IfcBase e;
			// This attribute may be an entity reference or an inline named-type value. It
			// therefore uses the combined reader and wraps the result in the select.
			if(ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out e)) startOfNextHatchLine = new IfcHatchLineDistanceSelect(e);
			IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref pointOfReferenceHatchLine);
			IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref patternStart);
			// The delimiter switches only before the angle, which is the last attribute, and only
			// for the outermost class.
			if(rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
		string item;
			if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out item)) hatchLineAngle = new IfcPlaneAngleMeasure(item);
		}
	}
}
