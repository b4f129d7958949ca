/*
 * Holds an ordered list of references to oriented edges, read after the topological base
 * attributes. ReadStep fills the list element by element, and DoDebug prints it after the base
 * values. EdgeList returns raw ids, not resolved edges.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcPath : IfcTopologicalRepresentationItem
    {
        // ENTITY attributes
        ListOf_IfcOrientedEdge_1_n edgeList;
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            bool first = true;
            if (DebugListOpen(EdgeList, ref ds.firstAttrib))
            {
                foreach (IfcId ifcId in EdgeList)
                {
                    DebugIfcId(ifcId, ref first);
                }
                Console.Write(")");
            }
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString() { return "IFCPATH"; }

        public ListOf_IfcOrientedEdge_1_n EdgeList { get { return edgeList; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            /*
            (*
               ENTITY IfcPath 
               SUBTYPE OF (IfcTopologicalRepresentationItem);
                  EdgeList                            : LIST [1:?] OF IfcOrientedEdge;
               WHERE
                  WR1 : IfcPathHeadToTail(SELF);
            END_ENTITY; (* IfcPath *)
            *)
            */
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // The list is the only attribute of its own, so the delimiter after it, consumed by
            // ReadListEnd, becomes KommaParen only at nesting zero.
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }
            // When the required list is present, a new collection replaces the field. Elements are
            // read with KommaParen until ReadIfcId sets isLast, and only ids actually read are
            // added.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                edgeList = new ListOf_IfcOrientedEdge_1_n();
                bool isLast = false;
                while (!isLast)
                {
                    if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId? ifcId, ref isLast))
                    {
                        edgeList.Add(ifcId!);
                    }
                }
                rs.reader.ReadListEnd(delimiter);
            }
        }
    }
}
