/*
 * Describes a box by a corner reference and three positive dimensions, read after the base
 * attributes in the order corner, X, Y, Z. The corner is stored as an id and resolved to a point
 * through ifcDB on request.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcBoundingBox : IfcGeometricRepresentationItem
    {
        /// <summary>
        /// Id of the corner entity, not the point itself; GetCorner turns it into an object.
        /// </summary>
        private IfcId corner;
        private IfcPositiveLengthMeasure xDim;
        private IfcPositiveLengthMeasure yDim;
        private IfcPositiveLengthMeasure zDim;
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(corner, ref ds.firstAttrib);
            IfcType.DebugType(xDim, ref ds.firstAttrib);
            IfcType.DebugType(yDim, ref ds.firstAttrib);
            IfcType.DebugType(zDim, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCBOUNDINGBOX"; }
        public IfcId Corner { get { return corner; } }
        public IfcCartesianPoint GetCorner()
        {
            // Returns null when no corner id was read, and the as cast also yields null if the
            // entity found is not a Cartesian point.
            if (corner != null)
                return ifcDB.GetEntity(corner.DbId) as IfcCartesianPoint;
            return null;
        }
        public IfcPositiveLengthMeasure XDim { get { return xDim; } }
        public IfcPositiveLengthMeasure YDim { get { return yDim; } }
        public IfcPositiveLengthMeasure ZDim { get { return zDim; } }
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref corner);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out string dummy))
                this.xDim = new IfcPositiveLengthMeasure(dummy);

            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out dummy))
                this.yDim = new IfcPositiveLengthMeasure(dummy);

            // Z is the last attribute, so it closes the record when this box is read at top level.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out dummy))
                this.zDim = new IfcPositiveLengthMeasure(dummy);
        }

    }
}
