/*
 * Links one relating constraint to a list of related constraints that a logical operator combines.
 * Constraint references are kept as IfcId values; GetRelatingConstraint resolves the single
 * reference through the entity database, and the list entries stay as ids. ReadStep reads name,
 * description, the relating id, the parenthesized list and the operator enum in that order.
 * DoDebug prints them in the same order.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;
using System.Collections.Generic;

#nullable disable
namespace DalneTra.Ifc2x3
{
  public class IfcConstraintAggregationRelationship : IfcEntity
  {
    private IfcLabel name;
    private IfcText description;
    private IfcId relatingConstraint;
    private ListOf_IfcConstraint_1_n relatedConstraints;
    private IfcLogicalOperatorEnum logicalAggregator;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ++ds.nesting;
      base.DoDebug(ref ds);
      --ds.nesting;
      IfcType.DebugType(this.name, ref ds.firstAttrib);
      IfcType.DebugType(this.description, ref ds.firstAttrib);
      DebugIfcId(this.relatingConstraint, ref ds.firstAttrib);
      // This flag is separate for the list items, kept apart from ds.firstAttrib, which tracks the
      // entity's own attributes.
      bool first = true;
      if (IfcEntity.DebugListOpen((IEnumerable<IfcId>) this.RelatedConstraints, ref ds.firstAttrib))
      {
        foreach (IfcId id in (IEnumerable<IfcId>) this.RelatedConstraints)
          DebugIfcId(id, ref first);
        Console.Write(")");
      }
      IfcEntity.DebugEnum(this.logicalAggregator.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting != 0)
        return;
      Console.WriteLine(")");
    }

    public override string TypeString() => "IFCCONSTRAINTAGGREGATIONRELATIONSHIP";

    public IfcLabel Name => this.name;

    public IfcText Description => this.description;

    public IfcId RelatingConstraint => this.relatingConstraint;

    /// <summary>
    /// Returns null when no id was read or when the stored id does not resolve to an IfcConstraint.
    /// </summary>
    public IfcConstraint GetRelatingConstraint()
    {
      return this.relatingConstraint != null ? this.ifcDB.GetEntity(this.relatingConstraint.DbId) as IfcConstraint : (IfcConstraint) null;
    }

    public ListOf_IfcConstraint_1_n RelatedConstraints => this.relatedConstraints;

    public IfcLogicalOperatorEnum LogicalAggregator => this.logicalAggregator;

    public override void ReadStep(IfcReadStruct rs)
    {
      RStepDelimiter Delimiter = RStepDelimiter.Komma;
      string Attribute;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, Delimiter, out Attribute))
        this.name = new IfcLabel(Attribute);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, Delimiter, out Attribute))
        this.description = new IfcText(Attribute);
      IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, Delimiter, ref this.relatingConstraint);
      // The list object is created only after its opening parenthesis is read. Each item is read
      // with KommaParen because it may end with a comma or with the list's closing parenthesis.
      // The loop stops once ReadIfcId sets Delimited, and items whose read returns false are not
      // added.
      if (rs.reader.ReadListBegin(RStepOccurrence.Required, Delimiter))
      {
        this.relatedConstraints = new ListOf_IfcConstraint_1_n();
        bool Delimited = false;
        while (!Delimited)
        {
          IfcId Value;
          if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out Value, ref Delimited))
            this.relatedConstraints.Add(Value);
        }
        // ReadListEnd takes the entity-level delimiter because the operator attribute still
        // follows the list.
        rs.reader.ReadListEnd(Delimiter);
      }
      if (rs.reader.nesting == 0)
        Delimiter = RStepDelimiter.KommaParen;
      // The operator enum ends the entity at nesting 0. If its text is unrecognised, Enum.TryParse
      // leaves logicalAggregator at its default value.
      if (!rs.reader.ReadNextEnum(RStepOccurrence.Required, Delimiter, out Attribute))
        return;
      Enum.TryParse<IfcLogicalOperatorEnum>(Attribute, out this.logicalAggregator);
    }
  }
}
