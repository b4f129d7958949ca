/*
 * Extends IfcGroup with asset data: an identifier, four cost-value references, owner and user
 * selects, a responsible person and an incorporation date. ReadStep reads the group attributes
 * through the base class and then these nine in STEP order. DoDebug prints them in the same order.
 * Each Get method resolves one id through ifcDB, returning null if the id is missing or the entity
 * has another type. TransferData passes on the identifier and the two selects, plus the base data
 * and, at the outermost level, the attached data.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
  public class IfcAsset : IfcGroup
  {

    #region IfcAsset attributes
    IfcIdentifier assetID;
    IfcId originalValue;
    IfcId currentValue;
    IfcId totalReplacementCost;
    IfcActorSelect owner;
    IfcActorSelect user;
    IfcId responsiblePerson;
    IfcId incorporationDate;
    IfcId depreciatedValue;
    #endregion

    #region DoDebug
  public override void DoDebug(ref DebugStruct ds)
  {
    // The base attributes print first with nesting raised, so the record is closed only after all
    // nine asset attributes.
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;
    IfcType.DebugType(assetID, ref ds.firstAttrib);
    DebugIfcId(originalValue, ref ds.firstAttrib);
    DebugIfcId(currentValue, ref ds.firstAttrib);
    DebugIfcId(totalReplacementCost, ref ds.firstAttrib);
    DebugSelect(owner, ref ds.firstAttrib);
    DebugSelect(user, ref ds.firstAttrib);
    DebugIfcId(responsiblePerson, ref ds.firstAttrib);
    DebugIfcId(incorporationDate, ref ds.firstAttrib);
    DebugIfcId(depreciatedValue, ref ds.firstAttrib);
    // Only the outermost call ends the line.
    if (ds.nesting == 0)
      Console.WriteLine(")");
  }
    #endregion
    #region TypeString

    public override string TypeString()
    {
      return "IFCASSET";
    }
    #endregion

    #region Attribute Accessors

    public IfcIdentifier AssetID
    {
      get { return assetID; }
    }
    public IfcId OriginalValue
    {
      get { return originalValue; }
    }
    /// <summary>
    /// All four cost getters use the same lookup: ifcDB.GetEntity by DbId, then an as cast to
    /// IfcCostValue.
    /// </summary>
    public IfcCostValue GetOriginalValue()
    {
      if (originalValue != null)
        return (ifcDB.GetEntity(originalValue.DbId) as IfcCostValue);
      return null;
    }
    public IfcId CurrentValue
    {
      get { return currentValue; }
    }
    public IfcCostValue GetCurrentValue()
    {
      if (currentValue != null)
        return (ifcDB.GetEntity(currentValue.DbId) as IfcCostValue);
      return null;
    }
    public IfcId TotalReplacementCost
    {
      get { return totalReplacementCost; }
    }
    public IfcCostValue GetTotalReplacementCost()
    {
      if (totalReplacementCost != null)
        return (ifcDB.GetEntity(totalReplacementCost.DbId) as IfcCostValue);
      return null;
    }
    public IfcActorSelect Owner
    {
      get { return owner; }
    }
    public IfcActorSelect User
    {
      get { return user; }
    }
    public IfcId ResponsiblePerson
    {
      get { return responsiblePerson; }
    }
    /// <summary>
    /// Returns null unless the entity stored under the id is an IfcPerson.
    /// </summary>
    public IfcPerson GetResponsiblePerson()
    {
      if (responsiblePerson != null)
        return (ifcDB.GetEntity(responsiblePerson.DbId) as IfcPerson);
      return null;
    }
    public IfcId IncorporationDate
    {
      get { return incorporationDate; }
    }
    /// <summary>
    /// Returns null unless the entity stored under the id is an IfcCalendarDate.
    /// </summary>
    public IfcCalendarDate GetIncorporationDate()
    {
      if (incorporationDate != null)
        return (ifcDB.GetEntity(incorporationDate.DbId) as IfcCalendarDate);
      return null;
    }
    public IfcId DepreciatedValue
    {
      get { return depreciatedValue; }
    }
    public IfcCostValue GetDepreciatedValue()
    {
      if (depreciatedValue != null)
        return (ifcDB.GetEntity(depreciatedValue.DbId) as IfcCostValue);
      return null;
    }

    #endregion
    #region ReadStep
    public override void ReadStep(IfcReadStruct rs)
    {
      // Nesting is raised so IfcGroup's ReadStep reads its last attribute with a comma; the asset
      // attributes follow it.
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter del = RStepDelimiter.Komma;
      string nextAttrib;
      // The identifier is set only when the reader returns a value, even though it is marked
      // Required.
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out nextAttrib))
        assetID = new IfcIdentifier(nextAttrib);
      ReadNextIfcId(rs, RStepOccurrence.Required, del, ref this.originalValue);
      ReadNextIfcId(rs, RStepOccurrence.Required, del, ref this.currentValue);
      ReadNextIfcId(rs, RStepOccurrence.Required, del, ref this.totalReplacementCost);
      IfcBase typeBase;
      // Owner and user may each be an entity id or a typed value. The same typeBase variable is
      // reused, and each select is created only when its own read succeeds.
      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, del, out typeBase))
        owner = new IfcActorSelect(typeBase);
      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, del, out typeBase))
        user = new IfcActorSelect(typeBase);
      ReadNextIfcId(rs, RStepOccurrence.Required, del, ref this.responsiblePerson);
      ReadNextIfcId(rs, RStepOccurrence.Required, del, ref this.incorporationDate);
      // depreciatedValue is the last attribute, so at nesting zero it is read with KommaParen.
      if (rs.reader.nesting == 0)
        del = RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, RStepOccurrence.Required, del, ref this.depreciatedValue);
    }
    #endregion
    #region TransferData
   public override void TransferData(IfcTransfer ts)
    {
      // At the outermost level the entity is opened first, and nothing is transferred if
      // EntityBegin returns false. A call with nesting above zero skips this step and the closing
      // steps.
      if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
        return;
      // The base transfer runs with nesting above zero, the same state a subclass call puts this
      // method in.
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // Only AssetID, Owner and User are passed here; the IfcId references are not handed to ts by
      // this method.
      IfcBase.TypeTransferData(ts, assetID, "AssetID");
      IfcBase.SelectTransferData(ts, owner, "Owner");
      IfcBase.SelectTransferData(ts, user, "User");
      // Only the outermost call transfers attached data and then ends the entity, so EntityEnd
      // comes after all attributes, base ones included.
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
    #endregion
  }
}
