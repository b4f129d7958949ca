/*
 * Reads a vertex tied to a point: the inherited vertex attributes come first, then one required
 * geometry reference kept as an IfcId. GetVertexGeometry resolves that reference lazily through
 * ifcDB, and DoDebug prints it after the base output.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcVertexPoint : IfcVertex
    {
        private IfcId vertexGeometry;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(vertexGeometry, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCVERTEXPOINT"; }
        public IfcId VertexGeometry { get { return vertexGeometry; } }

        /// <summary>
        /// Gives null when nothing was read or the entity looked up by DbId is not an IfcPoint, so
        /// callers must check the result.
        /// </summary>
        public IfcPoint GetVertexGeometry()
        {
            return vertexGeometry != null
                ? ifcDB.GetEntity(vertexGeometry.DbId) as IfcPoint
                : null;
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delim = RStepDelimiter.Komma;
            // The geometry reference ends the record only when this class is the outermost reader,
            // so only then is KommaParen used.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref vertexGeometry);
        }
    }
}
