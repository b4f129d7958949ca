/*
 * Holds a loop as a list of oriented-edge ids, read from a parenthesized STEP list after the
 * IfcLoop attributes, and prints that list for debugging.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcEdgeLoop : IfcLoop
    {
		ListOf_IfcOrientedEdge_1_n edgeList;
		public ListOf_IfcOrientedEdge_1_n EdgeList { get { return edgeList; } }

		#region boilerplate

		public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
			// The list items keep their own first flag, so separators restart inside the
			// parentheses. The list is printed only when DebugListOpen returns true.
			bool first = true;
			if (DebugListOpen(EdgeList, ref ds.firstAttrib))
			{
				foreach (IfcId id in EdgeList) DebugIfcId(id, ref first);
				Console.Write(")");
			}
			if (ds.nesting == 0)
				Console.WriteLine(")");
        }
        public override string TypeString()
        {
            return "IFCEDGELOOP";
        }
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            // Read remaining attributes:
            RStepDelimiter d = RStepDelimiter.Komma;
			if (rs.reader.nesting == 0)
				d = RStepDelimiter.KommaParen;              // final comma instead of right paren
			// edgeList is created only when the list opens, so otherwise it stays null. Each item
			// is read with KommaParen, and the loop ends once ReadIfcId sets lastItem; items that
			// yield no id are not added.
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, d))
			{
				edgeList = new ListOf_IfcOrientedEdge_1_n();
				bool lastItem = false;
				while (!lastItem)
				{
					IfcId id;
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out id, ref lastItem))
						edgeList.Add(id);
				}
				// d is KommaParen here only when this is the outermost call.
				rs.reader.ReadListEnd(d);
			}		}

		#endregion boilerplate
	}

}
