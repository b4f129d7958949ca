/*
 * Reads a loop given by a single vertex: the base loop attributes first, then one required
 * reference, which is stored as an IfcId. GetLoopVertex resolves that reference through the entity
 * database each time it is called, and DoDebug prints the reference after the base attributes.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcVertexLoop : IfcLoop
    {
        private IfcId loopVertex;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(loopVertex, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCVERTEXLOOP"; }
        public IfcId LoopVertex { get { return loopVertex; } }

        /// <summary>
        /// Returns null when no reference was read or when the entity found for its DbId is not an
        /// IfcVertex, because the as cast yields null.
        /// </summary>
        public IfcVertex GetLoopVertex()
        {
            return loopVertex != null
                ? ifcDB.GetEntity(loopVertex.DbId) as IfcVertex 
                : null;
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref loopVertex);
        }
    }
}
