/*
 * Holds a profile derived from a parent profile by a 2D transformation operator, with an optional
 * label. ReadStep reads the three attributes in STEP order after the base profile's attributes.
 * GetParentProfile and GetOperator turn the stored ids into entities through the database, and
 * each returns null when its id is missing or the entity has another type.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
  // IFC2x3: Entity
  public class IfcDerivedProfileDef : IfcProfileDef
  {
    #region IFC fields

    private IfcId parentProfile;

    private IfcId @operator;

    private IfcLabel label;
    #endregion

    #region DoDebug
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ++ds.nesting;
      base.DoDebug(ref ds);
      --ds.nesting;

      DebugIfcId(parentProfile, ref ds.firstAttrib);
      DebugIfcId(@operator, ref ds.firstAttrib);
      IfcType.DebugType(label, ref ds.firstAttrib);

      if (ds.nesting == 0)
      {
        Console.WriteLine(")");
      }
    }
    #endregion

    #region TypeString
    public override string TypeString() { return "IFCDERIVEDPROFILEDEF"; }
    #endregion

    #region Properties
    public IfcId ParentProfile {
      get { return parentProfile; }
    }

    public IfcProfileDef GetParentProfile()
    {
      return parentProfile != null ? ifcDB.GetEntity(parentProfile.DbId) as IfcProfileDef : null;
    }

    public IfcId Operator {
      get { return @operator; }
    }

    public IfcCartesianTransformationOperator2D GetOperator()
    {
      return @operator != null ? ifcDB.GetEntity(@operator.DbId) as IfcCartesianTransformationOperator2D : null;
    }

    public IfcLabel Label {
      get { return label; }
    }
    #endregion

    #region ReadStep
    public override void ReadStep(IfcReadStruct rs)
    {
      // Nesting is raised for the base read so the base class ends its last attribute with a plain
      // comma instead of closing the record.
      ++rs.reader.nesting;
      base.ReadStep(rs);
      --rs.reader.nesting;
      RStepDelimiter delimiter = RStepDelimiter.Komma;

      ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref parentProfile);

      ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref @operator);

      // Only the outermost class reads its final attribute with the comma-or-parenthesis
      // delimiter. For example, a top-level record ends its label at the closing parenthesis.
      if (rs.reader.nesting == 0)
      {
        delimiter = RStepDelimiter.KommaParen;
      }

      // The label is optional, so when no value is read the field stays null.
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string l))
      {
        label = new IfcLabel(l);
      }
    }
    #endregion
  }
}
