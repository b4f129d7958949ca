using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
  /// <summary>
  /// https://standards.buildingsmart.org/IFC/RELEASE/IFC4/ADD2_TC1/HTML/schema/ifcconstraintresource/lexical/ifcconstraint.htm
  /// 
  /// Attributes:
  ///    ? Name                          : IfcLabel; <b>Name of the constraint.</b>
  ///    ? Description                   :            optional IfcText; <b>Textual description of the constraint.</b>
  ///    ? ConstraintGrade               : IfcConstraintEnum;  a term indicating the importance of the constraint in a standard manner (HARD, SOFT, ....); it indicates its grading, ...
  ///    ? ConstraintSource              : optional IfcLabel; <b>Derivation of the constraint by a certain actor.</b> The Constraint grade may 'SOURCE'
  ///    ? CreatingActor                 : optional IfcActorSelect; <b>Actor that created the instance of IfcConstraint.</b>
  ///    ? CreationTime                  : optional IfcDateTime; <b>Reference to date and time of the constraint.</b>
  ///    ? UserDefinedGrade              : optional IfcLabel; <b>Name of the constraint grade that is not a member of IfcConstraintEnum. NOTE: attribute is required if "UserDefined" is specified as the constrainst grade.</b>
  /// </summary>
  public class IfcConstraint : IfcEntity
  {
    private IfcLabel name; // [1:1] <b>Name of the constraint.</b>
    private IfcText description; // [0:1] <b>Textual description of the constraint.</b>
    private IfcConstraintEnum constraintGrade; // [1:1]  a term indicating the importance of the constraint in a standard manner (HARD, SOFT, ....); it indicates its grading, ...
    private IfcLabel constraintSource; // [0:1] <b>Derivation of the constraint by a certain actor.</b> The Constraint grade may 'SOURCE'
    private IfcActorSelect creatingActor; // [0:1] <b>Actor that created the instance of IfcConstraint.</b>
    private IfcDateTime creationTime; // [0:1] <b>Reference to date and time of the constraint.</b>
    private IfcLabel userDefinedGrade; // [0:1] <b>Name of the constraint grade that is not a member of IfcConstraintEnum. NOTE: attribute is required if "UserDefined" is specified as the constrainst grade.</b>

    /// <summary>
    /// The seven attributes are printed in schema order, after the base.
    /// </summary>
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      IfcType.DebugType(name, ref ds.firstAttrib);
      IfcType.DebugType(description, ref ds.firstAttrib);
      DebugEnum(constraintGrade.ToString("G"), ref ds.firstAttrib);
      IfcType.DebugType(constraintSource, ref ds.firstAttrib);
      DebugSelect(creatingActor, ref ds.firstAttrib);
      IfcType.DebugType(creationTime, ref ds.firstAttrib);
      IfcType.DebugType(userDefinedGrade, ref ds.firstAttrib);

      if (ds.nesting == 0)
        Console.WriteLine(" ... ");
    }

    public override string TypeString()
    {
      return "IFCCONSTRAINT";
    }


    public IfcLabel Name { get => name;}
    public IfcText Description { get => description;}
    public IfcConstraintEnum ConstraintGrade { get => constraintGrade;}
    public IfcLabel ConstraintSource { get => constraintSource;}
    public IfcActorSelect CreatingActor { get => creatingActor;}
    public IfcDateTime CreationTime { get => creationTime;}
    public IfcLabel UserDefinedGrade { get => userDefinedGrade;}

    /// <summary>
    /// This class does not call base.ReadStep or change nesting, so Name is the first value it
    /// reads.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      RStepDelimiter delim = RStepDelimiter.Komma;

      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out string attrib))
      {
        name = new IfcLabel(attrib);
      }

      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attrib))
      {
        description = new IfcText(attrib);
      }

      // ConstraintGrade is required. An unrecognised string leaves the grade at its default value
      // 0.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out string enumString))
      {
        Enum.TryParse(enumString, out constraintGrade);
      }

      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attrib))
      {
        constraintSource = new IfcLabel(attrib);
      }

      // CreatingActor can be an entity reference or a named type, and it is wrapped in the
      // IfcActorSelect select.
      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delim, out IfcBase selection))
      {
        creatingActor = new IfcActorSelect(selection);
      }

      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attrib))
      {
        creationTime = new IfcDateTime(attrib);
      }

      // UserDefinedGrade is the last attribute. At nesting 0 it closes the parameter list.
      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;

      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attrib))
      {
        userDefinedGrade = new IfcLabel(attrib);
      }
    }
  }
}
