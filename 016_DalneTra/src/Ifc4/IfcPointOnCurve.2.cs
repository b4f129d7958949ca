/*
 * Models a point given by a reference to a curve and a parameter value along it. ReadStep reads
 * the base attributes, then the curve reference, then the parameter. GetBasisCurve resolves the
 * stored reference through the entity database on demand.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;


namespace DalneTra.Ifc4
{
    public class IfcPointOnCurve: IfcPoint
    {
        private IfcId basisCurve;
        private IfcParameterValue pointParameter;
        #region Debug

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(basisCurve, ref ds.firstAttrib);
            IfcType.DebugType(pointParameter, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        #endregion
        public override string TypeString()
        {
            return "IFCPOINTONCURVE";
        }

        public IfcId BasisCurve
        {
            get { return basisCurve; }
        }

        /// <summary>
        /// Returns null when no reference was read, or when the entity found under the stored DbId
        /// is not an IfcCurve.
        /// </summary>
        public IfcCurve GetBasisCurve()
        {
            if (basisCurve != null)
                return ifcDB.GetEntity(basisCurve.DbId) as IfcCurve;
            return null;
        }

        public IfcParameterValue PointParameter
        {
            get { return pointParameter; }
        }
        #region Read
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            // The curve reference is never the last attribute, so it always ends at a comma; only
            // the parameter takes the closing delimiter at nesting 0.
            RStepDelimiter delimiter = RStepDelimiter.Komma;

            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter,
                ref basisCurve);

            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            string s;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out s))
                pointParameter = new IfcParameterValue(s);
        }
        #endregion
    }
}
