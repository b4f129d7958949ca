/*
 * Models a half-space solid bounded by a placement and a boundary curve, both stored as entity
 * references. ReadStep reads the base attributes, then position, then boundary. The Get methods
 * resolve each reference through the entity database when called, not at read time.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;


namespace DalneTra.Ifc4
{
    public class IfcPolygonalBoundedHalfSpace: IfcHalfSpaceSolid
    {
        private IfcId position;
        private IfcId polygonalBoundary;
        #region Debug

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(position, ref ds.firstAttrib);
            DebugIfcId(polygonalBoundary, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        #endregion
        public override string TypeString()
        {
            return "IFCPOLYGONALBOUNDEDHALFSPACE";
        }

        public IfcId Position
        {
            get { return position; }
        }

        /// <summary>
        /// Returns null when no position was read or the referenced entity is not an
        /// IfcAxis2Placement3D.
        /// </summary>
        public IfcAxis2Placement3D GetPosition()
        {
            if (position != null)
                return ifcDB.GetEntity(position.DbId) as IfcAxis2Placement3D;
            return null;
        }

        public IfcId PolygonalBoundary
        {
            get { return polygonalBoundary; }
        }

        /// <summary>
        /// Returns null when no boundary was read or the referenced entity is not an
        /// IfcBoundedCurve.
        /// </summary>
        public IfcBoundedCurve GetPolygonalBoundary()
        {
            if (polygonalBoundary != null)
                return ifcDB.GetEntity(polygonalBoundary.DbId) as IfcBoundedCurve;
            return null;
        }
        #region Read
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;

            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter,
                ref position);

            // Position is always followed by the boundary, so it ends at a comma; only the
            // boundary, the last attribute, takes the closing delimiter when nesting is 0.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;

            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter,
                ref polygonalBoundary);
        }
        #endregion
    }
}
