/*
 * Models a point given by a reference to a surface and two parameter values, U and V. ReadStep
 * reads the base attributes, then the surface reference, U and V in that order. Only V, the last,
 * may end at the closing parenthesis. GetBasisSurface looks up the stored reference in the entity
 * database when called.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;


namespace DalneTra.Ifc4
{
    public class IfcPointOnSurface: IfcPoint
    {
        private IfcId basisSurface;
        private IfcParameterValue pointParameterU;
        private IfcParameterValue pointParameterV;
        #region Debug

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(basisSurface, ref ds.firstAttrib);
            IfcType.DebugType(pointParameterU, ref ds.firstAttrib);
            IfcType.DebugType(pointParameterV, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        #endregion
        public override string TypeString()
        {
            return "IFCPOINTONSURFACE";
        }

        public IfcId BasisSurface
        {
            get { return basisSurface; }
        }

        /// <summary>
        /// Yields null if no surface reference was read or the entity under its DbId is not an
        /// IfcSurface.
        /// </summary>
        public IfcSurface GetBasisSurface()
        {
            if (basisSurface != null)
                return ifcDB.GetEntity(basisSurface.DbId) as IfcSurface;
            return null;
        }

        public IfcParameterValue PointParameterU
        {
            get { return pointParameterU; }
        }

        public IfcParameterValue PointParameterV
        {
            get { return pointParameterV; }
        }
        #region Read
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;

            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter,
                ref basisSurface);

            // s is reused for both parameters. If either read fails, the matching field is left
            // unchanged.
            string s;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out s))
                pointParameterU = new IfcParameterValue(s);

            // The delimiter is switched only after U, so U always ends at a comma, while V ends at
            // the closing parenthesis when this is the outermost read.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out s))
                pointParameterV = new IfcParameterValue(s);

        }
        #endregion
    }
}
