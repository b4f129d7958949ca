/*
 * A face boundary holding a reference to a loop entity and an orientation flag, read after the
 * topological representation item base. The loop stays an id until GetBound resolves it through
 * the entity database. IfcFaceOuterBound reuses all of this unchanged.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcFaceBound : IfcTopologicalRepresentationItem
    {
        private IfcId bound;
        private IfcBoolean orientation;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // The loop prints as its id, not as the loop's own attributes.
            DebugIfcId(bound, ref ds.firstAttrib);
            IfcType.DebugType(orientation, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCFACEBOUND";
        }

        public IfcId Bound
        {
            get { return bound; }
        }

        /// <summary>
        /// Null when no loop id was read, or when the stored id resolves to something other than an
        /// IfcLoop.
        /// </summary>
        public IfcLoop GetBound()
        {
            if (bound != null)
            {
                return ifcDB.GetEntity(bound.DbId) as IfcLoop;
            }
            return null;
        }

        public IfcBoolean Orientation
        {
            get { return orientation; }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // The loop id never ends the record because the orientation follows it.
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref bound);
            // The orientation closes the record only at nesting 0. Read through IfcFaceOuterBound,
            // nesting is still 0 because that subclass does not raise it.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            string attrValue;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out attrValue))
            {
                orientation = new IfcBoolean(attrValue);
            }
        }
    }
}
