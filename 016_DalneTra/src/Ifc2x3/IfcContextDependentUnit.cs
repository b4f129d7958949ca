/*
 * Extends IfcNamedUnit with a required name label. ReadStep reads the name after the base unit
 * attributes, and DoDebug prints it after them before closing the record at nesting 0.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

#nullable disable
namespace DalneTra.Ifc2x3
{
  public class IfcContextDependentUnit : IfcNamedUnit
  {
    private IfcLabel name;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ++ds.nesting;
      base.DoDebug(ref ds);
      --ds.nesting;
      IfcType.DebugType(this.name, ref ds.firstAttrib);
      if (ds.nesting != 0)
        return;
      Console.WriteLine(")");
    }

    public override string TypeString() => "IFCCONTEXTDEPENDENTUNIT";

    public IfcLabel Name => this.name;

    public override void ReadStep(IfcReadStruct rs)
    {
      ++rs.reader.nesting;
      base.ReadStep(rs);
      --rs.reader.nesting;
      // The name is this type's only attribute and also its last. At nesting 0 it may therefore
      // end with the closing parenthesis.
      RStepDelimiter Delimiter = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0)
        Delimiter = RStepDelimiter.KommaParen;
      string Attribute;
      if (!rs.reader.ReadNextAttrib(RStepOccurrence.Required, Delimiter, out Attribute))
        return;
      this.name = new IfcLabel(Attribute);
    }
  }
}
