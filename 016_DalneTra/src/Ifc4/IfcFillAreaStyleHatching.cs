/*
 * Models a hatching fill style with five attributes: a required curve-style reference, a required
 * hatch-line distance select, two optional point references and a required angle. ReadStep fills
 * the fields in that order after the supertype's attributes, and DoDebug prints them in the same
 * order. The Get methods turn stored ids into entities through the shared ifcDB lookup.
 */
using DalneTra.Core;
using System;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    // EXPRESS specification:
    // *
    // ENTITY IfcFillAreaStyleHatching
    // SUBTYPE OF(IfcGeometricRepresentationItem);
    // HatchLineAppearance : IfcCurveStyle;
    // StartOfNextHatchLine : IfcHatchLineDistanceSelect;
    // PointOfReferenceHatchLine : OPTIONAL IfcCartesianPoint;
    // PatternStart : OPTIONAL IfcCartesianPoint;
    // HatchLineAngle : IfcPlaneAngleMeasure;
    // END_ENTITY;

    public class IfcFillAreaStyleHatching : IfcGeometricRepresentationItem
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Reference attributes are printed as ids, and the select goes through DebugSelect
            // because it may hold either an entity or a typed value.
            DebugIfcId(this.HatchLineAppearance, ref ds.firstAttrib);
            DebugSelect(StartOfNextHatchLine, ref ds.firstAttrib);
            DebugIfcId(this.PointOfReferenceHatchLine, ref ds.firstAttrib);
            DebugIfcId(this.PatternStart, ref ds.firstAttrib);
            IfcType.DebugType(HatchLineAngle, ref ds.firstAttrib);
            if (ds.nesting == 0) System.Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCFILLAREASTYLEHATCHING"; }

        IfcId hatchLineAppearance;
        public IfcId HatchLineAppearance
        {
            get { return hatchLineAppearance; }
        }
        /// <summary>
        /// Resolves the stored id through ifcDB. It returns null when the id was never read, or
        /// when the entity found is not an IfcCurveStyle, because the as cast yields null on a type
        /// mismatch.
        /// </summary>
        public IfcCurveStyle GetHatchLineAppearance()
        {
            if (hatchLineAppearance != null)
                return ifcDB.GetEntity(hatchLineAppearance.DbId) as IfcCurveStyle;
            return null;
        }

        IfcHatchLineDistanceSelect startOfNextHatchLine;
        public IfcHatchLineDistanceSelect StartOfNextHatchLine
        {
            get { return startOfNextHatchLine; }
        }

        IfcId pointOfReferenceHatchLine;
        public IfcId PointOfReferenceHatchLine
        {
            get { return pointOfReferenceHatchLine; }
        }
        /// <summary>
        /// This uses the same lookup with an IfcCartesianPoint cast. Null is an expected result,
        /// because the attribute is optional.
        /// </summary>
        public IfcCartesianPoint GetPointOfReferenceHatchLine()
        {
            if (pointOfReferenceHatchLine != null)
                return ifcDB.GetEntity(pointOfReferenceHatchLine.DbId) as IfcCartesianPoint;
            return null;
        }

        IfcId patternStart;
        public IfcId PatternStart
        {
            get { return patternStart; }
        }
        /// <summary>
        /// Returns null when no pattern start was read or the referenced entity is not a point.
        /// </summary>
        public IfcCartesianPoint GetPatternStart()
        {
            if (patternStart != null)
                return ifcDB.GetEntity(patternStart.DbId) as IfcCartesianPoint;
            return null;
        }

        IfcPlaneAngleMeasure hatchLineAngle;
        public IfcPlaneAngleMeasure HatchLineAngle
        {
            get { return hatchLineAngle; }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref hatchLineAppearance);
            // The select may be an entity reference or a typed value, so it is read generically
            // and then wrapped. If the read returns false, startOfNextHatchLine stays unset.
            if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out IfcBase abstractSelect))
                startOfNextHatchLine = new IfcHatchLineDistanceSelect(abstractSelect);
            // The field is passed by ref, so the helper stores the id straight into it.
            ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref pointOfReferenceHatchLine);
            ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref patternStart);
            // The angle is the record's final attribute. Only here, and only at the outermost
            // level, does the delimiter change.
            if (rs.reader.nesting == 0)
                delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out string step_attrib))
                hatchLineAngle = new IfcPlaneAngleMeasure(step_attrib);
        }

    }
}
