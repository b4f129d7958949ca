/*
 * Represents a path as a required list of oriented-edge references. ReadStep parses the list into
 * edgeList after the base attributes, and DoDebug prints it as a parenthesised list.
 */
using DalneTra.Core;
using DalneTra.Step;
namespace DalneTra.Ifc4;
public class IfcPath : IfcTopologicalRepresentationItem
{
	private ListOf_IfcOrientedEdge_1_n? edgeList;
	public override void DoDebug(ref DebugStruct ds)
	{
		ds.nesting++;
		base.DoDebug(ref ds);
		ds.nesting--;
		// This local flag tracks separators between list elements, while ds.firstAttrib treats the
		// whole list as one attribute.
		bool firstAttrib = true;
		if(DebugListOpen(EdgeList, ref ds.firstAttrib))
		{
			foreach(IfcId? element in EdgeList!) { DebugIfcId(element, ref firstAttrib); }
			Console.Write(")");
		}
		if(ds.nesting == 0)
		{
			Console.WriteLine(")");
		}
	}
	public override string TypeString()
	{
		return "IFCPATH";
	}
	/// <summary>
	/// List of one or more IfcOrientedEdge.
	/// </summary>
	public ListOf_IfcOrientedEdge_1_n? EdgeList
	{
		get { return edgeList; }
	}
	public override void ReadStep(IfcReadStruct rs)
	{
		rs.reader!.nesting++;
		base.ReadStep(rs);
		rs.reader!.nesting--;
		RStepDelimiter kommaReplacement = RStepDelimiter.Komma;
		if(rs.reader!.nesting == 0)
		{
			kommaReplacement = RStepDelimiter.KommaParen;
		}
		if(rs.reader!.ReadListBegin(RStepOccurrence.Required, kommaReplacement))
		{
			edgeList = [];
			bool listRunning = false;
			// The loop ends only when ReadIfcId sets listRunning to true; reads that return false
			// add nothing to edgeList.
			while(!listRunning)
			{
				if(ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId? id, ref listRunning))
				{
					edgeList.Add(id!);
				}
			}
			rs.reader!.ReadListEnd(kommaReplacement);
		}
	}
}
