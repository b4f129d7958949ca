/*
 * Describes a surface trimmed by parameter bounds: a reference to the basis surface, the corner
 * parameters u1, v1, u2 and v2, and two sense flags. The basis surface is stored only as an IfcId
 * and resolved on demand through ifcDB, while the other six values are parsed as plain attributes.
 * Debug printing and reading both run the bounded-surface base first with nesting raised, then
 * process the seven attributes in the same order.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcRectangularTrimmedSurface : IfcBoundedSurface
    {
        /// <summary>
        /// Only the id of the referenced entity is kept; GetBasisSurface turns it into an object
        /// when asked.
        /// </summary>
        private IfcId basisSurface;
        private IfcParameterValue u1;
        private IfcParameterValue v1;
        private IfcParameterValue u2;
        private IfcParameterValue v2;
        private IfcBoolean usense;
        private IfcBoolean vsense;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++; // IfcSurface
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(basisSurface, ref ds.firstAttrib);
            DebugType(u1, ref ds.firstAttrib);
            DebugType(v1, ref ds.firstAttrib);
            DebugType(u2, ref ds.firstAttrib);
            DebugType(v2, ref ds.firstAttrib);
            DebugType(usense, ref ds.firstAttrib);
            DebugType(vsense, ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")"); // IfcRoot
        }

        public override string TypeString()
        {
            return "IFCRECTANGULARTRIMMEDSURFACE";
        }

        public IfcId BasisSurface { get { return basisSurface; } }
        /// <summary>
        /// Returns null when no id was read, or when the lookup gives back nothing that is an
        /// IfcSurface, because the as cast yields null then.
        /// </summary>
        public IfcSurface GetBasisSurface()
        {
            if (basisSurface != null)
                return ifcDB.GetEntity(basisSurface.DbId) as IfcSurface;
            return null;
        }
        public IfcParameterValue U1 { get { return u1; } }
        public IfcParameterValue V1 { get { return v1; } }
        public IfcParameterValue U2 { get { return u2; } }
        public IfcParameterValue V2 { get { return v2; } }
        public IfcBoolean Usense { get { return usense; } }
        public IfcBoolean Vsense { get { return vsense; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++; // IfcBoundedSurface
            base.ReadStep(rs);
            rs.reader.nesting--;

            var d = RStepDelimiter.Komma;
            // The reference comes first; the parameters follow in the order u1, v1, u2, v2,
            // pairing each u with its v rather than grouping the u values.
            ReadNextIfcId(rs, RStepOccurrence.Required, d, ref basisSurface);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d,
                out string value))
            {
                u1 = new IfcParameterValue(value);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d,
                out value))
            {
                v1 = new IfcParameterValue(value);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d,
                out value))
            {
                u2 = new IfcParameterValue(value);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d,
                out value))
            {
                v2 = new IfcParameterValue(value);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d,
                out value))
            {
                usense = new IfcBoolean(value);
            }
            // Only the last flag, vsense, closes the record at nesting 0.
            if (rs.reader.nesting == 0) d = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d,
                out value))
            {
                vsense = new IfcBoolean(value);
            }
        }
    }
}
