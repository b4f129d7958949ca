using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// a segmented reference curve is a composite curve whose segments are positioned with respect to a 
    /// bounded base curve. Optionally the end of the curve is given by a placement.
    ///
    /// NOTE Angles of the tangents to the gradient curve are not allowed to be equal to +/- 90 degree. This would 
    /// mean that a point on the alignment curve can move infinitely along the gradient curve.
    /// </summary>
    public class IfcSegmentedReferenceCurve : IfcCompositeCurve
    {
        // attributes
        IfcId baseCurve = null;
        /// <summary>
        /// Optional attribute; stays null when the record leaves it unset, and GetEndPoint then
        /// returns null.
        /// </summary>
        IfcId endPoint = null;

        public override void DoDebug(ref DebugStruct ds)
        {
            // Raising the nesting level tells the base class it is printing inherited attributes
            // of a subtype, so it does not close the record itself.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(baseCurve, ref ds.firstAttrib);
            DebugIfcId(endPoint, ref ds.firstAttrib);

            // Only the outermost call closes the record, so a subclass can keep appending
            // attributes after this one.
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }

        }
          public override string TypeString()
        { return "IFCSEGMENTEDREFERENCECURVE"; }

        /// <summary>
        /// the (bounded) curve with respect to which the segments of this curve are positioned.
        /// </summary>
        public IfcId BaseCurve => baseCurve;
        public IfcBoundedCurve GetBaseCurve()
        {
            if (baseCurve != null)
            {
                // Yields null when the referenced entity is not a bounded curve, not only when the
                // reference is unset.
                return ifcDB.GetEntity(baseCurve.DbId) as IfcBoundedCurve;
            }
            return null;
        }
        /// <summary>
        /// optional placement defining the end point of the curve.
        /// </summary>
        public IfcId EndPoint => endPoint;
        public IfcPlacement GetEndPoint()
        {
            if (endPoint != null)
            {
                // Yields null when the referenced entity is not a placement.
                return ifcDB.GetEntity(endPoint.DbId) as IfcPlacement;
            }
            return null;
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            // The nesting counter lets the base read its attributes without expecting the closing
            // parenthesis, which only the last attribute of the most derived class consumes.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            // BaseCurve is never the last attribute here, so it always ends with a comma.
            RStepDelimiter end = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, end, ref baseCurve);
            if (rs.reader.nesting == 0)
            {
                // At nesting zero this is the most derived class, so EndPoint is the final
                // attribute and ends with the closing parenthesis.
                end = RStepDelimiter.KommaParen;
            }
            ReadNextIfcId(rs, RStepOccurrence.Optional, end, ref endPoint);
        }
    }
}
