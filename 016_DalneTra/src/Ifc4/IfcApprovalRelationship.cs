/*
 * Links one relating approval to a set of related approvals, both stored as IfcId references into
 * ifcDB rather than as objects. ReadStep reads the inherited attributes first, then the required
 * reference and the required list, and GetRelatingApproval resolves the reference on demand.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;
using System.ComponentModel.Design.Serialization;

namespace DalneTra.Ifc4
{
  public class IfcApprovalRelationship : IfcResourceLevelRelationship
	{
    IfcId relatingApproval;  // IfcApproval
    SetOf_IfcApproval_1_n relatedApprovals;  // IfcApproval

    /// <summary>
    /// Lists the related approvals in parentheses after the relating approval. The flag firstItem
    /// restarts the comma separation inside the list.
    /// </summary>
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(relatingApproval, ref ds.firstAttrib);
      bool firstItem = true;
      if (DebugListOpen(RelatedApprovals, ref ds.firstAttrib))
      {
        foreach (var id in relatedApprovals)
          DebugIfcId(id, ref firstItem);
        Console.Write(")");
      }
      if (ds.nesting == 0) Console.WriteLine(")");
    }
    public override string TypeString() { return "IFCAPPROVALRELATIONSHIP"; }

    public IfcId RelatingApproval { get { return relatingApproval; } }
    /// <summary>
    /// Looks the id up in ifcDB and casts it with as, so it returns null both when no id was read
    /// and when the entity is not an IfcApproval.
    /// </summary>
    public IfcApproval GetRelatingApproval()
    {
      if (relatingApproval is not null)
      {
        Core.IfcEntity e = ifcDB.GetEntity(relatingApproval.DbId);
        return e as IfcApproval;
      }
      return null;
    }
    public SetOf_IfcApproval_1_n RelatedApprovals { get { return relatedApprovals; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter c = RStepDelimiter.Komma;
      ReadNextIfcId(rs, RStepOccurrence.Required, c, ref relatingApproval);
      // The list is the last attribute, so it is closed with KommaParen at nesting 0 and with
      // Komma when a subtype is reading this class.
      if (rs.reader.nesting == 0) c = RStepDelimiter.KommaParen;
      if (rs.reader.ReadListBegin(RStepOccurrence.Required, c))
      {
        // The set is created only when a list begins, so otherwise relatedApprovals stays null.
        // The loop adds each id ReadIfcId returns and ends once ReadIfcId sets more to true.
        relatedApprovals = new SetOf_IfcApproval_1_n();
        bool more = false;
        while (!more)
        {
          if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId id, ref more))
            relatedApprovals.Add(id);
        }
        rs.reader.ReadListEnd(c);
      }
    }
  }
}
