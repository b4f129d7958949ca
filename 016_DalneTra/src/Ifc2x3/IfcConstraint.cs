/*
 * Holds a constraint's name, description, grade enum, source, creating actor, creation time and
 * user-defined grade. ReadStep starts directly with these seven attributes and calls no base
 * reader. A subclass that raises the nesting counter before calling it makes the last attribute
 * end with a comma instead of the closing parenthesis. The actor and the time are kept as select
 * wrappers around whatever id or named type was read.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

#nullable disable
namespace DalneTra.Ifc2x3
{
  public class IfcConstraint : IfcEntity
  {
    private IfcLabel name;
    private IfcText description;
    private IfcConstraintEnum constraintGrade;
    private IfcLabel constraintSource;
    private IfcActorSelect creatingActor;
    private IfcDateTimeSelect creationTime;
    private IfcLabel userDefinedGrade;

    /// <summary>
    /// At nesting 0 this writes " ... " rather than a closing parenthesis. Subclasses raise
    /// nesting, so they print their own ending instead.
    /// </summary>
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ++ds.nesting;
      base.DoDebug(ref ds);
      --ds.nesting;
      IfcType.DebugType(this.name, ref ds.firstAttrib);
      IfcType.DebugType(this.description, ref ds.firstAttrib);
      IfcEntity.DebugEnum(this.constraintGrade.ToString("G"), ref ds.firstAttrib);
      IfcType.DebugType(this.constraintSource, ref ds.firstAttrib);
      this.DebugSelect((IfcBase) this.creatingActor, ref ds.firstAttrib);
      this.DebugSelect((IfcBase) this.creationTime, ref ds.firstAttrib);
      IfcType.DebugType(this.userDefinedGrade, ref ds.firstAttrib);
      if (ds.nesting != 0)
        return;
      Console.WriteLine(" ... ");
    }

    public override string TypeString() => "IFCCONSTRAINT";

    public IfcLabel Name => this.name;

    public IfcText Description => this.description;

    public IfcConstraintEnum ConstraintGrade => this.constraintGrade;

    public IfcLabel ConstraintSource => this.constraintSource;

    public IfcActorSelect CreatingActor => this.creatingActor;

    public IfcDateTimeSelect CreationTime => this.creationTime;

    public IfcLabel UserDefinedGrade => this.userDefinedGrade;

    public override void ReadStep(IfcReadStruct rs)
    {
      RStepDelimiter Delimiter = RStepDelimiter.Komma;
      string Attribute;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, Delimiter, out Attribute))
        this.name = new IfcLabel(Attribute);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, Delimiter, out Attribute))
        this.description = new IfcText(Attribute);
      // If the text matches no member, Enum.TryParse sets constraintGrade to the enum's default
      // value and nothing is reported.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, Delimiter, out Attribute))
        Enum.TryParse<IfcConstraintEnum>(Attribute, out this.constraintGrade);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, Delimiter, out Attribute))
        this.constraintSource = new IfcLabel(Attribute);
      IfcBase returnValue;
      // Both selects are optional. When nothing is read, creatingActor and creationTime stay null.
      if (this.ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, Delimiter, out returnValue))
        this.creatingActor = new IfcActorSelect(returnValue);
      if (this.ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, Delimiter, out returnValue))
        this.creationTime = new IfcDateTimeSelect(returnValue);
      // userDefinedGrade is this type's last attribute. When a subclass is reading, nesting is
      // above 0 and more attributes follow, so only a comma may end it.
      if (rs.reader.nesting == 0)
        Delimiter = RStepDelimiter.KommaParen;
      if (!rs.reader.ReadNextAttrib(RStepOccurrence.Optional, Delimiter, out Attribute))
        return;
      this.userDefinedGrade = new IfcLabel(Attribute);
    }
  }
}
