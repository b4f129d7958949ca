/*
 * A point given by a reference to a basis curve and a parameter value on it; the curve is resolved
 * through the database on request.
 */
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    public class IfcPointOnCurve : IfcPoint
    {
        private IfcId basisCurve; public IfcId BasisCurve { get { return basisCurve; } }
        private IfcParameterValue pointParameter; public IfcParameterValue PointParameter { get { return pointParameter; } }

        /// <summary>
        /// Returns null when no curve reference was read or when the entity found is not an
        /// IfcCurve.
        /// </summary>
        public IfcCurve GetBasisCurve()
        {
            if (basisCurve != null) return (ifcDB.GetEntity(basisCurve.DbId) as IfcCurve);
            return null;
        }

        public override void DoDebug(ref DalneTra.Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(basisCurve, ref ds.firstAttrib);
            IfcType.DebugType(pointParameter, ref ds.firstAttrib);
            if (ds.nesting == 0) System.Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCPOINTONCURVE"; }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            Step.RStepDelimiter del = Step.RStepDelimiter.Komma;
            // The curve reference always comes before the parameter, so it always uses Komma.
            ReadNextIfcId(rs, Step.RStepOccurrence.Required, del, ref basisCurve);
            // Only the parameter can end the entity, so the switch comes after the curve
            // reference.
            if (rs.reader.nesting == 0) del = Step.RStepDelimiter.KommaParen;
            string valueAsString;
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, del, out valueAsString))
                pointParameter = new IfcParameterValue(valueAsString);
        } // ReadStep
    }
}
