/*
 * Links one classified constraint to a set of classification notations. The constraint is stored
 * as an IfcId that GetClassifiedConstraint resolves on request, and each set entry is wrapped as
 * an IfcClassificationNotationSelect. ReadStep reads the id and then the parenthesized set.
 * DoDebug prints the id, then the set items inside their own parentheses.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;
using System.Collections.Generic;

#nullable disable
namespace DalneTra.Ifc2x3
{
  public class IfcConstraintClassificationRelationship : IfcEntity
  {
    private IfcId classifiedConstraint;
    private SetOf_IfcClassificationNotationSelect_1_n relatedClassifications;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ++ds.nesting;
      base.DoDebug(ref ds);
      --ds.nesting;
      DebugIfcId(this.classifiedConstraint, ref ds.firstAttrib);
      // A separate first flag for the set items, so the item sequence is tracked apart from the
      // entity's attributes.
      bool first = true;
      if (IfcEntity.DebugListOpen((IEnumerable<IfcClassificationNotationSelect>) this.RelatedClassifications, ref ds.firstAttrib))
      {
        foreach (IfcClassificationNotationSelect classificationNotationSelect in (SetOf_IfcClassificationNotationSelect_1_n) this.RelatedClassifications)
          this.DebugSelect((IfcBase) classificationNotationSelect, ref first);
        Console.Write(")");
      }
      if (ds.nesting != 0)
        return;
      Console.WriteLine(")");
    }

    public override string TypeString() => "IFCCONSTRAINTCLASSIFICATIONRELATIONSHIP";

    public IfcId ClassifiedConstraint => this.classifiedConstraint;

    /// <summary>
    /// This yields null when classifiedConstraint was not read or when it names an entity that is
    /// not an IfcConstraint.
    /// </summary>
    public IfcConstraint GetClassifiedConstraint()
    {
      return this.classifiedConstraint != null ? this.ifcDB.GetEntity(this.classifiedConstraint.DbId) as IfcConstraint : (IfcConstraint) null;
    }

    public SetOf_IfcClassificationNotationSelect_1_n RelatedClassifications => this.relatedClassifications;

    public override void ReadStep(IfcReadStruct rs)
    {
      RStepDelimiter Delimiter = RStepDelimiter.Komma;
      IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, Delimiter, ref this.classifiedConstraint);
      // The set is the last attribute. Its delimiter is passed to ReadListEnd, not used for the
      // items, which always take KommaParen.
      if (rs.reader.nesting == 0)
        Delimiter = RStepDelimiter.KommaParen;
      // If no opening parenthesis is found, relatedClassifications stays null.
      if (!rs.reader.ReadListBegin(RStepOccurrence.Required, Delimiter))
        return;
      this.relatedClassifications = new SetOf_IfcClassificationNotationSelect_1_n();
      bool Delimited = false;
      while (!Delimited)
      {
        IfcBase ifcBase;
        // Each item may be an entity id or a named type. It is wrapped in the select, and items
        // whose read returns false are skipped.
        if (this.ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out ifcBase, ref Delimited))
          this.relatedClassifications.Add(new IfcClassificationNotationSelect(ifcBase));
      }
      rs.reader.ReadListEnd(Delimiter);
    }
  }
}
