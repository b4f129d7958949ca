/*
 * Holds a geometric representation item made of a symbol definition and a reference to a 2D
 * transformation operator. ReadStep fills both fields from a STEP record after the base class
 * attributes. DoDebug prints them, and GetTarget resolves the stored reference through the entity
 * database when asked.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
  // IFC2x3: Entity
  public class IfcDefinedSymbol : IfcGeometricRepresentationItem
  {
    #region IFC fields

    private IfcDefinedSymbolSelect definition;

    private IfcId target;
    #endregion

    #region DoDebug
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ++ds.nesting;
      base.DoDebug(ref ds);
      --ds.nesting;

      DebugSelect(definition, ref ds.firstAttrib);
      DebugIfcId(target, ref ds.firstAttrib);

      if (ds.nesting == 0)
      {
        Console.WriteLine(")");
      }
    }
    #endregion

    #region TypeString
    public override string TypeString() { return "IFCDEFINEDSYMBOL"; }
    #endregion

    #region Properties
    public IfcDefinedSymbolSelect Definition {
      get { return definition; }
    }

    public IfcId Target {
      get { return target; }
    }

    public IfcCartesianTransformationOperator2D GetTarget()
    {
      // Gives null when no target was read, and also when the referenced entity is not a 2D
      // transformation operator, because the as-cast yields null for any other type.
      return target != null ? ifcDB.GetEntity(target.DbId) as IfcCartesianTransformationOperator2D : null;
    }

    #endregion

    #region ReadStep
    public override void ReadStep(IfcReadStruct rs)
    {
      ++rs.reader.nesting;
      base.ReadStep(rs);
      --rs.reader.nesting;
      RStepDelimiter delimiter = RStepDelimiter.Komma;

      // IfcDefinedSymbolSelect
      IfcBase definitionEntity;

      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out definitionEntity))
      {
        definition = new IfcDefinedSymbolSelect(definitionEntity);
      }

      // Target is the last attribute, so at the outermost level it is read with the delimiter that
      // also takes the record's closing parenthesis.
      if (rs.reader.nesting == 0)
      {
        delimiter = RStepDelimiter.KommaParen;
      }

      ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref target);
    }
    #endregion
  }
}
