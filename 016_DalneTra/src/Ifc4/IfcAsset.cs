/*
 * An asset group with an identifier, four cost value references, owner and user actor selects, a
 * responsible person reference and an incorporation date, all optional. ReadStep reads them after
 * the inherited group attributes, and DoDebug prints them in the same sequence. The Get methods
 * resolve the IfcId fields through ifcDB. TransferData writes the entity through an IfcTransfer:
 * the outermost call opens and closes the entity, while nested calls from subtypes only add
 * attributes.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;
using System;
using System.Text.Json;

namespace DalneTra.Ifc4
{
  public class IfcAsset : IfcGroup
	{
    private IfcIdentifier identification;
    private IfcId originalValue;  // IfcCostValue
    private IfcId currentValue;  // IfcCostValue
    private IfcId totalReplacementCost;  // IfcCostValue
    private IfcActorSelect owner;
    private IfcActorSelect user;
    private IfcId responsiblePerson;  // IfcPerson
    private IfcDate incorporationDate;
    private IfcId depreciatedValue;  // IfcCostValue

    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(identification, ref ds.firstAttrib);
      DebugIfcId(originalValue, ref ds.firstAttrib);
      DebugIfcId(currentValue, ref ds.firstAttrib);
      DebugIfcId(totalReplacementCost, ref ds.firstAttrib);
      DebugSelect(owner, ref ds.firstAttrib);
      DebugSelect(user, ref ds.firstAttrib);
      DebugIfcId(responsiblePerson, ref ds.firstAttrib);
      IfcType.DebugType(incorporationDate, ref ds.firstAttrib);
      DebugIfcId(depreciatedValue, ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }
    public override string TypeString() { return "IFCASSET"; }

    public IfcIdentifier Identification { get { return identification; } }
    public IfcId OriginalValue { get { return originalValue; } }
    /// <summary>
    /// Each Get method here follows one pattern: it returns null when the id is unset, otherwise
    /// the ifcDB entity cast with as, which is also null when the entity has another type.
    /// </summary>
    public IfcCostValue GetOriginalValue()
    {
      if (originalValue is not null)
      {
        IfcEntity e = ifcDB.GetEntity(originalValue.DbId);
        return e as IfcCostValue;
      }
      return null;
    }
    public IfcId CurrentValue { get { return currentValue; } }
    public IfcCostValue GetCurrentValue()
    {
      if (currentValue is not null)
      {
        IfcEntity e = ifcDB.GetEntity(currentValue.DbId);
        return e as IfcCostValue;
      }
      return null;
    }
    public IfcId TotalReplacementCost { get { return totalReplacementCost; } }
    public IfcCostValue GetTotalReplacementCost()
    {
      if (totalReplacementCost is not null)
      {
        IfcEntity e = ifcDB.GetEntity(totalReplacementCost.DbId);
        return e as IfcCostValue;
      }
      return null;
    }
    public IfcActorSelect Owner { get { return owner; } }
    public IfcActorSelect User { get { return user; } }
    public IfcId ResponsiblePerson { get { return responsiblePerson; } }
    public IfcPerson GetResponsiblePerson()
    {
      if (responsiblePerson is not null)
      {
        IfcEntity e = ifcDB.GetEntity(responsiblePerson.DbId);
        return e as IfcPerson;
      }
      return null;
    }
    public IfcDate IncorporationDate { get { return incorporationDate; } }
    public IfcId DepreciatedValue { get { return depreciatedValue; } }
    public IfcCostValue GetDepreciatedValue()
    {
      if (depreciatedValue is not null)
      {
        IfcEntity e = ifcDB.GetEntity(depreciatedValue.DbId);
        return e as IfcCostValue;
      }
      return null;
    }

    /// <summary>
    /// Every attribute is optional, so a missing value leaves its field null. Reference fields are
    /// filled by ReadNextIfcId through ref, and text values only when ReadNextAttrib returns true.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter c = RStepDelimiter.Komma;
      string str;

      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, c, out str))
        identification = new IfcIdentifier(str);
      ReadNextIfcId(rs, RStepOccurrence.Optional, c, ref originalValue);
      ReadNextIfcId(rs, RStepOccurrence.Optional, c, ref currentValue);
      ReadNextIfcId(rs, RStepOccurrence.Optional, c, ref totalReplacementCost);
      // ib is reused for owner and user, and each is wrapped only after a successful read.
      IfcBase ib;
      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, c, out ib))
        owner = new IfcActorSelect(ib);
      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, c, out ib))
        user = new IfcActorSelect(ib);
      ReadNextIfcId(rs, RStepOccurrence.Optional, c, ref responsiblePerson);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, c, out str))
        incorporationDate = new IfcDate(str);
      // depreciatedValue is the record's final attribute, so only it gets KommaParen when this is
      // the outermost read.
      if (rs.reader.nesting == 0) c = RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, RStepOccurrence.Optional, c, ref depreciatedValue);
    }

    /// <summary>
    /// At nesting 0 the entity is opened first, and if EntityBegin returns false nothing is
    /// written. Nested calls from subtypes skip the opening and closing, so each entity gets one
    /// begin and one end.
    /// </summary>
    public override void TransferData(IfcTransfer ts)
    {
      if ((ts.nesting == 0) && (!ts.EntityBegin(TypeString()))) return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // Writes the identifier, the two actor selects and the incorporation date under their
      // attribute names, after the base attributes.
      IfcBase.TypeTransferData(ts, identification, "Identification");
      IfcBase.SelectTransferData(ts, owner, "Owner");
      IfcBase.SelectTransferData(ts, user, "User");
      IfcBase.TypeTransferData(ts, incorporationDate, "IncorporationDate");
      // Only the outermost call adds the attached data and ends the entity.
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}
