/*
 * Relates two approvals, related and relating, and adds an optional text and a label. ReadStep
 * reads the two ids and the two strings in that order, and DoDebug prints them after the base
 * attributes. The two Get methods resolve the ids through ifcDB into IfcApproval objects,
 * returning null for a missing id or a different entity type.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  public class IfcApprovalRelationship : IfcEntity
  {

    #region IfcApprovalRelationship attributes
    IfcId relatedApproval;
    IfcId relatingApproval;
    IfcText description; // nullable
    IfcLabel name;
    #endregion

    #region DoDebug
  public override void DoDebug(ref DebugStruct ds)
  {
    // With nesting raised, the base DoDebug leaves the line open for these attributes.
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;
    DebugIfcId(relatedApproval, ref ds.firstAttrib);
    DebugIfcId(relatingApproval, ref ds.firstAttrib);
    IfcType.DebugType(description, ref ds.firstAttrib);
    IfcType.DebugType(name, ref ds.firstAttrib);
    // Only the outermost call closes the printed record.
    if (ds.nesting == 0)
      Console.WriteLine(")");
  }
    #endregion
    #region TypeString

    public override string TypeString()
    {
      return "IFCAPPROVALRELATIONSHIP";
    }
    #endregion

    #region Attribute Accessors

    public IfcId RelatedApproval
    {
      get { return relatedApproval; }
    }
    public IfcApproval GetRelatedApproval()
    {
      if (relatedApproval != null)
        return (ifcDB.GetEntity(relatedApproval.DbId) as IfcApproval);
      return null;
    }
    public IfcId RelatingApproval
    {
      get { return relatingApproval; }
    }
    public IfcApproval GetRelatingApproval()
    {
      if (relatingApproval != null)
        return (ifcDB.GetEntity(relatingApproval.DbId) as IfcApproval);
      return null;
    }
    public IfcText Description
    {
      get { return description; }
    }
    public IfcLabel Name
    {
      get { return name; }
    }

    #endregion
    #region ReadStep
    public override void ReadStep(IfcReadStruct rs)
    {
      RStepDelimiter del = RStepDelimiter.Komma;
      // Both approval ids are Required. ReadNextIfcId writes them straight into the fields by ref.
      ReadNextIfcId(rs, RStepOccurrence.Required, del, ref this.relatedApproval);
      ReadNextIfcId(rs, RStepOccurrence.Required, del, ref this.relatingApproval);
      string nextAttrib;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out nextAttrib))
        description = new IfcText(nextAttrib);
      // name is the final attribute, so at nesting zero it is read with KommaParen.
      if (rs.reader.nesting == 0)
        del = RStepDelimiter.KommaParen;
      // The label is written only when the reader returns a value, so name can remain null.
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out nextAttrib))
        name = new IfcLabel(nextAttrib);
    }
    #endregion
  }
}
