/*
 * Ties a set of property references to one approval. ReadStep reads the property list element by
 * element and then the approval id. DoDebug prints the list in parentheses, followed by the
 * approval id. GetApproval resolves the id through ifcDB; the property set keeps raw ids and has
 * no resolver here.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  public class IfcApprovalPropertyRelationship : IfcEntity
  {

    #region IfcApprovalPropertyRelationship attributes
    SetOf_IfcProperty_1_n approvedProperties;
    IfcId approval;
    #endregion

    #region DoDebug
  public override void DoDebug(ref DebugStruct ds)
  {
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;
    // A separate first flag separates list elements from each other, while ds.firstAttrib still
    // controls the separator before the list.
    bool first = true;
    if (DebugListOpen(ApprovedProperties, ref ds.firstAttrib))
    {
      foreach (IfcId ff in ApprovedProperties)
      {
        DebugIfcId(ff, ref first);
      }
      Console.Write(")");
    }
    DebugIfcId(approval, ref ds.firstAttrib);
    if (ds.nesting == 0)
      Console.WriteLine(")");
  }
    #endregion
    #region TypeString

    public override string TypeString()
    {
      return "IFCAPPROVALPROPERTYRELATIONSHIP";
    }
    #endregion

    #region Attribute Accessors

    public SetOf_IfcProperty_1_n ApprovedProperties
    {
      get { return approvedProperties; }
    }
    public IfcId Approval
    {
      get { return approval; }
    }
    /// <summary>
    /// Returns null for a missing id or an entity that is not an IfcApproval.
    /// </summary>
    public IfcApproval GetApproval()
    {
      if (approval != null)
        return (ifcDB.GetEntity(approval.DbId) as IfcApproval);
      return null;
    }

    #endregion
    #region ReadStep
    public override void ReadStep(IfcReadStruct rs)
    {
      RStepDelimiter del = RStepDelimiter.Komma;
      // When the list does not open, approvedProperties stays null.
      if (rs.reader.ReadListBegin(RStepOccurrence.Required, del))
      {
        approvedProperties = new SetOf_IfcProperty_1_n();
        bool last = false;
        while (!last)
        {
          IfcId id;
          // The loop ends once ReadIfcId sets last; an element is kept only when the call returns
          // true.
          if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out id, ref last))
            approvedProperties.Add(id);
        }
        rs.reader.ReadListEnd(del);
      }
      // The approval id is the last attribute, so at nesting zero its delimiter becomes
      // KommaParen.
      if (rs.reader.nesting == 0)
        del = RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, RStepOccurrence.Required, del, ref this.approval);
    }
    #endregion
  }
}
