using DalneTra.Core;
using DalneTra.Step;
using System;
using System.Linq;

namespace DalneTra.Ifc2x3
{
    /// <summary>
    /// Definition from IAI: 
    /// A IfcEdgeLoop is a IfcLoop that bounds a surface through a list of ordered, topologically connected IfcOrientedEdge entities.
    /// </summary>
	public class IfcEdgeLoop : IfcLoop
	{
		/// <summary>
		/// EdgeList
		/// </summary>
		private ListOf_IfcOrientedEdge_1_n edgeList;

		/// <summary>
		/// Direct view of all attributes in the entity instance.
		/// Polymorphic implementation in subclasses.
		/// </summary>
		/// <param name="ds">Recursion management structure.</param>
		public override void DoDebug(ref DebugStruct ds)
		{
			ds.nesting++;
			base.DoDebug(ref ds);
			ds.nesting--;
			bool firstitem = true;
			if (DebugListOpen(EdgeList, ref ds.firstAttrib))
			{
				// Each edge is held as an id reference rather than as a resolved object.
				foreach (IfcId id in EdgeList)
					DebugIfcId(id, ref firstitem);
				Console.Write(")");
			}
			if (ds.nesting == 0)
				Console.WriteLine(")");
		}

		/// <summary>
		/// Needed to match string provided in STEP file with constant values defined for del DB
		/// </summary>
		/// <returns></returns>
		public override String TypeString()
		{
			return "IFCEDGELOOP";
		}

		/// <summary>
		/// <a href="http://www.buildingsmart-tech.org/ifc/IFC2x3/TC1/html/ifctopologyresource/lexical/ifcedgeloop.htm#IfcEdgeLoop-edgelist" target="_blank">View definition <sup>IfcEdgeLoop.EdgeList </sup>
		/// </a>
		/// </summary>
		public ListOf_IfcOrientedEdge_1_n EdgeList
		{
			get
			{
				return edgeList;
			}
		}

		/// <summary>
		/// Populates class instance based on description line in the Part21 file.
		/// </summary>
		/// <param name="rs">Reads the line from the Part21 file using enumuerator like methods.</param>
		public override void ReadStep(IfcReadStruct rs)
		{
			rs.reader.nesting++;
			base.ReadStep(rs);
			rs.reader.nesting--;
			RStepDelimiter delimiter = RStepDelimiter.Komma;
			// EdgeList is the only attribute added here, so at the top level the list is followed
			// by the closing parenthesis.
			if (rs.reader.nesting == 0)
				delimiter = RStepDelimiter.KommaParen;
			if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
			{
				// A new list replaces any earlier one on every read.
				edgeList = new ListOf_IfcOrientedEdge_1_n();
				bool lastitem = false;
				while (!lastitem)
				{
					IfcId val;
					// List items are always separated by commas and ended by a parenthesis; the
					// loop stops when the reader flags the last item.
					if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out val, ref lastitem))
						edgeList.Add(val);
				}
				
				rs.reader.ReadListEnd(delimiter);
			}
		}
	};
}
