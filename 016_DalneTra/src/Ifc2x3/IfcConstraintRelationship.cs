/*
 * Relates one constraint to a set of other constraints, with an optional name and description.
 * Every constraint reference is kept as an IfcId. GetRelatingConstraint resolves the single
 * relating one through the entity database, while the set entries stay unresolved. ReadStep reads
 * name, description, the relating id and the parenthesized set in order, and DoDebug prints them
 * in that order with the set in its own parentheses.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;
using System.Collections.Generic;

#nullable disable
namespace DalneTra.Ifc2x3
{
  public class IfcConstraintRelationship : IfcEntity
  {
    private IfcLabel name;
    private IfcText description;
    private IfcId relatingConstraint;
    private SetOf_IfcConstraint_1_n relatedConstraints;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ++ds.nesting;
      base.DoDebug(ref ds);
      --ds.nesting;
      IfcType.DebugType(this.name, ref ds.firstAttrib);
      IfcType.DebugType(this.description, ref ds.firstAttrib);
      DebugIfcId(this.relatingConstraint, ref ds.firstAttrib);
      // This flag tracks the set items separately from ds.firstAttrib.
      bool first = true;
      if (IfcEntity.DebugListOpen((IEnumerable<IfcId>) this.RelatedConstraints, ref ds.firstAttrib))
      {
        foreach (IfcId id in (SetOf_IfcConstraint_1_n) this.RelatedConstraints)
          DebugIfcId(id, ref first);
        Console.Write(")");
      }
      if (ds.nesting != 0)
        return;
      Console.WriteLine(")");
    }

    public override string TypeString() => "IFCCONSTRAINTRELATIONSHIP";

    public IfcLabel Name => this.name;

    public IfcText Description => this.description;

    public IfcId RelatingConstraint => this.relatingConstraint;

    /// <summary>
    /// The "as" cast makes this return null when the stored id points at an entity of another type,
    /// as well as when no id was read.
    /// </summary>
    public IfcConstraint GetRelatingConstraint()
    {
      return this.relatingConstraint != null ? this.ifcDB.GetEntity(this.relatingConstraint.DbId) as IfcConstraint : (IfcConstraint) null;
    }

    public SetOf_IfcConstraint_1_n RelatedConstraints => this.relatedConstraints;

    public override void ReadStep(IfcReadStruct rs)
    {
      RStepDelimiter Delimiter = RStepDelimiter.Komma;
      string Attribute;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, Delimiter, out Attribute))
        this.name = new IfcLabel(Attribute);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, Delimiter, out Attribute))
        this.description = new IfcText(Attribute);
      IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, Delimiter, ref this.relatingConstraint);
      // The set is the last attribute, so at nesting 0 the delimiter used after it may be the
      // closing parenthesis.
      if (rs.reader.nesting == 0)
        Delimiter = RStepDelimiter.KommaParen;
      // When no list opens, relatedConstraints stays null and the method ends.
      if (!rs.reader.ReadListBegin(RStepOccurrence.Required, Delimiter))
        return;
      this.relatedConstraints = new SetOf_IfcConstraint_1_n();
      bool Delimited = false;
      while (!Delimited)
      {
        IfcId Value;
        // Items end with a comma or the list's closing parenthesis. Delimited is set by ReadIfcId
        // and ends the loop, and failed reads add nothing.
        if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out Value, ref Delimited))
          this.relatedConstraints.Add(Value);
      }
      rs.reader.ReadListEnd(Delimiter);
    }
  }
}
