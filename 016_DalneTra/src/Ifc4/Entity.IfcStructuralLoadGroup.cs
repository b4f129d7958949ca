/*
 * Describes a structural load group by three required enumerated attributes, then an optional
 * ratio coefficient and an optional label, all following the attributes of its group base class.
 * ReadStep parses them in that order from a STEP record, DoDebug prints them to the console, and
 * TransferData hands them to a transfer target by attribute name. Each method raises a shared
 * nesting counter around the base call so that only the outermost, most-derived call opens or
 * closes the entity or the printed line.
 */
using System;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
  public class IfcStructuralLoadGroup : IfcGroup
  {
    private IfcLoadGroupTypeEnum predefinedType;
    private IfcActionTypeEnum actionType;
    private IfcActionSourceTypeEnum actionSource;
    private IfcRatioMeasure coefficient;
    private IfcLabel purpose;

    public override void DoDebug( ref Core.IfcEntity.DebugStruct ds )
    {
      ds.nesting++;
      base.DoDebug( ref ds );
      ds.nesting--;
      // The G format prints each enum by its member name, in the same order the attributes are
      // read.
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      DebugEnum(actionType.ToString("G"), ref ds.firstAttrib);
      DebugEnum(actionSource.ToString("G"), ref ds.firstAttrib);
      Core.IfcType.DebugType(coefficient, ref ds.firstAttrib);
      Core.IfcType.DebugType(purpose, ref ds.firstAttrib);
      // end of attributes
      if (ds.nesting == 0) System.Console.WriteLine(")");
    }

    public override string TypeString()
    {
      return @"IFCSTRUCTURALLOADGROUP";
    }

    public IfcLoadGroupTypeEnum PredefinedType
    {
      get { return predefinedType; }
    }

    public IfcActionTypeEnum ActionType
    {
      get { return actionType; }
    }

    public IfcActionSourceTypeEnum ActionSource
    {
      get { return actionSource; }
    }

    public IfcRatioMeasure Coefficient
    {
      get { return coefficient; }
    }

    public IfcLabel Purpose
    {
      get { return purpose; }
    }

    // read in-attributes, if any
    public override void ReadStep( Core.IfcReadStruct rs )
    {
      rs.reader.nesting++;
      base.ReadStep( rs );
      rs.reader.nesting--;
      // Every attribute except Purpose is followed by a comma in the record, so Komma is used
      // until the last one.
      Step.RStepDelimiter closingDelimiter = Step.RStepDelimiter.Komma;
      if (rs.reader.ReadNextEnum(Step.RStepOccurrence.Required, closingDelimiter, out string value))
      {
        // If the token is no member name, TryParse stores the default value 0, which TransferData
        // treats as not set when unset enums are ignored.
        Enum.TryParse<IfcLoadGroupTypeEnum>(value, out predefinedType);
      }
      if (rs.reader.ReadNextEnum(Step.RStepOccurrence.Required, closingDelimiter, out value))
      {
        Enum.TryParse<IfcActionTypeEnum>(value, out actionType);
      }
      if (rs.reader.ReadNextEnum(Step.RStepOccurrence.Required, closingDelimiter, out value))
      {
        Enum.TryParse<IfcActionSourceTypeEnum>(value, out actionSource);
      }
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, closingDelimiter, out value))
      {
        coefficient = new IfcRatioMeasure(value);
      }
      // Purpose closes the record only in the outermost reader call; called from a deriving class,
      // more attributes follow after a comma.
      if (rs.reader.nesting == 0)
        closingDelimiter = Step.RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, closingDelimiter, out value))
      {
        purpose = new IfcLabel(value);
      }
    }
    // TransferData declared in base class
    public override void TransferData( Core.IfcTransfer ts )
    {
      // At top level the entity is opened first; if EntityBegin declines it, nothing is
      // transferred, not even the inherited attributes.
      if (ts.nesting == 0)
        if (!ts.EntityBegin(TypeString()))
          return;
      ts.nesting++;
      base.TransferData( ts );
      ts.nesting--;
      // If the target keeps unset enums, every enum is written even when it is 0; otherwise a 0
      // value is skipped.
      if (!ts.IgnoreEnumsNotSet() || (predefinedType != 0)) // 0 is ENUM NOTSET by default
        ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      if (!ts.IgnoreEnumsNotSet() || (actionType != 0)) // 0 is ENUM NOTSET by default
        ts.AddEnum("ActionType", actionType.ToString("G"));
      if (!ts.IgnoreEnumsNotSet() || (actionSource != 0)) // 0 is ENUM NOTSET by default
        ts.AddEnum("ActionSource", actionSource.ToString("G"));
      TypeTransferData(ts, coefficient, "Coefficient");
      TypeTransferData(ts, purpose, "Purpose");
      // Attached data and the entity end are written once, by the outermost call, after all
      // inherited and own attributes.
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}
