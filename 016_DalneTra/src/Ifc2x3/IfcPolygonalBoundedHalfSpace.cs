/*
 * A half space bounded by a polygon, kept as two entity references, a 3D position and a boundary
 * curve, each resolved through the database on request.
 */
namespace DalneTra.Ifc2x3
{
    public class IfcPolygonalBoundedHalfSpace : IfcHalfSpaceSolid
    {
        private IfcId position; public IfcId Position { get { return position; } }
        private IfcId polygonalBoundary; public IfcId PolygonalBoundary { get { return polygonalBoundary; } }


        /// <summary>
        /// Returns null when position was not read or when the entity found is not an
        /// IfcAxis2Placement3D.
        /// </summary>
        public IfcAxis2Placement3D GetPosition()
        {
            if (position != null) return (ifcDB.GetEntity(position.DbId) as IfcAxis2Placement3D);
            return null;
        }
        /// <summary>
        /// Returns null when no boundary was read or when the referenced entity is not an
        /// IfcBoundedCurve.
        /// </summary>
        public IfcBoundedCurve GetPolygonalBoundary()
        {
            if (polygonalBoundary != null)
                return (ifcDB.GetEntity(polygonalBoundary.DbId) as IfcBoundedCurve);
            return null;
        }

        public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(position, ref ds.firstAttrib);
            DebugIfcId(polygonalBoundary, ref ds.firstAttrib);
            if (ds.nesting == 0) System.Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCPOLYGONALBOUNDEDHALFSPACE"; }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            Step.RStepDelimiter del = Step.RStepDelimiter.Komma;
            // position is always followed by the boundary, so it always uses Komma.
            ReadNextIfcId(rs, Step.RStepOccurrence.Required, del, ref position);

            // Only the boundary, the last attribute, takes KommaParen, and only when this class is
            // the outermost reader.
            if (rs.reader.nesting == 0) del = Step.RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, Step.RStepOccurrence.Required, del, ref polygonalBoundary);
        }
    }
}
