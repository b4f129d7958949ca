/*
 * Holds the ordered list of oriented-edge references that form a loop. The list is read as a STEP
 * list after the inherited attributes and printed as a nested parenthesised group in debug output.
 * EdgeList exposes the stored ids, not resolved entities.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
  public class IfcEdgeLoop : IfcLoop
  {
    ListOf_IfcOrientedEdge_1_n edgeList;

    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      // A separate flag for the list items lets the first edge id start the inner list fresh,
      // independent of the entity-level attribute flag.
      bool firstAttrib = true;
      if (DebugListOpen(EdgeList, ref ds.firstAttrib))
      {
        foreach (IfcId id in EdgeList)
          DebugIfcId(id, ref firstAttrib);
        Console.Write(")");
      }
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCEDGELOOP"; }

    public ListOf_IfcOrientedEdge_1_n EdgeList { get { return edgeList; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter lastType = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0) lastType = RStepDelimiter.KommaParen;
      // edgeList is assigned only here. If the list does not begin, the field stays null and
      // EdgeList returns null.
      if (rs.reader.ReadListBegin(RStepOccurrence.Required, lastType))
      {
        edgeList = new ListOf_IfcOrientedEdge_1_n();
        bool finish = false;

        while (!finish)
        {
          IfcId id;
          // An id is appended only when ReadIfcId succeeds. The loop runs until ReadIfcId sets
          // finish, then ReadListEnd consumes the delimiter chosen from the nesting level.
          if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out id, ref finish))
          {
            edgeList.Add(id);
          }
        }
        rs.reader.ReadListEnd(lastType);
      }
    }
  }
}
