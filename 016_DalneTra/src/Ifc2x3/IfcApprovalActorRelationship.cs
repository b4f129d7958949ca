/*
 * Links an actor, given as a select value, to an approval and an actor role, both stored as entity
 * ids. ReadStep reads the three attributes in order and DoDebug prints them. The two Get methods
 * look the ids up in ifcDB when an IfcApproval or IfcActorRole object is needed.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  public class IfcApprovalActorRelationship : IfcEntity
  {

    #region IfcApprovalActorRelationship attributes
    IfcActorSelect actor;
    IfcId approval;
    IfcId role;
    #endregion

    #region DoDebug
  public override void DoDebug(ref DebugStruct ds)
  {
    // Nesting is raised so the base output is not closed before these attributes are printed.
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;
    DebugSelect(actor, ref ds.firstAttrib);
    DebugIfcId(approval, ref ds.firstAttrib);
    DebugIfcId(role, ref ds.firstAttrib);
    if (ds.nesting == 0)
      Console.WriteLine(")");
  }
    #endregion
    #region TypeString

    public override string TypeString()
    {
      return "IFCAPPROVALACTORRELATIONSHIP";
    }
    #endregion

    #region Attribute Accessors

    public IfcActorSelect Actor
    {
      get { return actor; }
    }
    public IfcId Approval
    {
      get { return approval; }
    }
    /// <summary>
    /// Returns null if the id is missing or ifcDB holds a different entity type under that DbId.
    /// </summary>
    public IfcApproval GetApproval()
    {
      if (approval != null)
        return (ifcDB.GetEntity(approval.DbId) as IfcApproval);
      return null;
    }
    public IfcId Role
    {
      get { return role; }
    }
    /// <summary>
    /// Same lookup as GetApproval, cast to IfcActorRole.
    /// </summary>
    public IfcActorRole GetRole()
    {
      if (role != null)
        return (ifcDB.GetEntity(role.DbId) as IfcActorRole);
      return null;
    }

    #endregion
    #region ReadStep
    public override void ReadStep(IfcReadStruct rs)
    {
      RStepDelimiter del = RStepDelimiter.Komma;
      IfcBase typeBase;
      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, del, out typeBase))
        actor = new IfcActorSelect(typeBase);
      ReadNextIfcId(rs, RStepOccurrence.Required, del, ref this.approval);
      // role is the last attribute, so at nesting zero it takes KommaParen.
      if (rs.reader.nesting == 0)
        del = RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, RStepOccurrence.Required, del, ref this.role);
    }
    #endregion
  }
}
