/*
 * Stores a required ordered list of references to oriented edges. The list is read after the
 * inherited attributes of the topological item and printed as a parenthesised list of references.
 */
namespace DalneTra.Ifc2x3
{
    public class IfcPath : IfcTopologicalRepresentationItem
    {
        
        private ListOf_IfcOrientedEdge_1_n edgeList;  // required
        
        public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // first starts true so that DebugIfcId treats the first reference in the list as the
            // first.
            var first = true;
            if (DebugListOpen(EdgeList, ref ds.firstAttrib))
            {
                foreach (var item in EdgeList)
                {
                    DebugIfcId(item, ref first);
                }
                System.Console.Write(")");
            }
            
            if (ds.nesting == 0)
            {
                System.Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCPATH";
        }

        public ListOf_IfcOrientedEdge_1_n EdgeList { get { return edgeList; } /* required : LIST[1:?] OF IfcOrientedEdge */ }

        public override void ReadStep(Core.IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
            {
                delimiter = Step.RStepDelimiter.KommaParen;
            }
            // The edge list is the last attribute, so the delimiter after it is KommaParen at the
            // outermost level. Each element is read with KommaParen until ReadIfcId sets end, and
            // elements it does not report as read are skipped. The field stays null if
            // ReadListBegin returns false.
            if (rs.reader.ReadListBegin(Step.RStepOccurrence.Required, delimiter))
            {
                edgeList = new ListOf_IfcOrientedEdge_1_n();
                bool end = false;
                while (!end)
                {
                    IfcId item;
                    var ret = ReadIfcId(rs, Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out item, ref end);
                    if (ret)
                    {
                        edgeList.Add(item);
                    }
                }
                rs.reader.ReadListEnd(delimiter);
            }
        }
    }
}
