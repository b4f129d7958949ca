/*
 * A point given by a reference to a basis surface and two parameter values, U then V; the surface
 * is resolved through the database on request.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    public class IfcPointOnSurface : IfcPoint
    {
        private IfcId basisSurface; public IfcId BasisSurface { get { return basisSurface; } }
        private IfcParameterValue pointParameterU; public IfcParameterValue PointParameterU { get { return pointParameterU; } }
        private IfcParameterValue pointParameterV; public IfcParameterValue PointParameterV { get { return pointParameterV; } }

        /// <summary>
        /// Resolves basisSurface.DbId through ifcDB; the result is null when no reference was read
        /// or when the entity is not an IfcSurface.
        /// </summary>
        public IfcSurface GetBasisSurface()
        {
            if (basisSurface != null) return (ifcDB.GetEntity(basisSurface.DbId) as IfcSurface);
            return null;
        }

        public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(basisSurface, ref ds.firstAttrib);
            IfcType.DebugType(pointParameterU, ref ds.firstAttrib);
            IfcType.DebugType(pointParameterV, ref ds.firstAttrib);
            if (ds.nesting == 0) System.Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCPOINTONSURFACE"; }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            Step.RStepDelimiter del = Step.RStepDelimiter.Komma;
            // The surface reference and U are always followed by V, so both use Komma.
            ReadNextIfcId(rs, Step.RStepOccurrence.Required, del, ref basisSurface);

            string valueAsString;
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, del, out valueAsString))
                pointParameterU = new IfcParameterValue(valueAsString);

            // Only V, the last attribute, takes KommaParen, and only when this class is the
            // outermost reader.
            if (rs.reader.nesting == 0) del = Step.RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, del, out valueAsString))
                pointParameterV = new IfcParameterValue(valueAsString);
        } // ReadStep

    }
}
