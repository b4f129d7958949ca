/*
 * Adds a reference to another edge and a boolean orientation to the inherited edge, and reads,
 * prints and resolves them after the IfcEdge attributes.
 */
namespace DalneTra.Ifc2x3
{
    public class IfcOrientedEdge : IfcEdge
    {
        
        private IfcId edgeElement;  // required
        
        private IfcBoolean orientation;  // required
        
        public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(edgeElement, ref ds.firstAttrib);
            Core.IfcType.DebugType(orientation, ref ds.firstAttrib);
            
            if (ds.nesting == 0)
            {
                System.Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCORIENTEDEDGE";
        }

        public IfcId EdgeElement { get { return edgeElement; } /* required : IfcEdge */ }

        /// <summary>
        /// Resolves the stored reference through ifcDB and returns null if none was read or if the
        /// entity found is not an IfcEdge.
        /// </summary>
        public IfcEdge GetEdgeElement()
        {
            if (edgeElement != null) {
                return ifcDB.GetEntity(edgeElement.DbId) as IfcEdge;
            }
            return null;
        }

        public IfcBoolean Orientation { get { return orientation; } /* required : IfcBoolean */ }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            // The base edge attributes come first in the record. Raising nesting keeps the base
            // from treating its last attribute as the end, so only Orientation, the final
            // attribute here, can take KommaParen.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;
            ReadNextIfcId(rs, Step.RStepOccurrence.Required, delimiter, ref edgeElement);
            if (rs.reader.nesting == 0)
            {
                delimiter = Step.RStepDelimiter.KommaParen;
            }
            string s;
            if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out s))
            {
                orientation = new IfcBoolean(s);
            }
        }
    }
}
