/*
 * Models a window style type product with two required enums, for construction and operation, and
 * two required booleans. Reading, debug output and transfer each run the inherited part first with
 * nesting raised, then handle these four attributes in field order, and finish the record only at
 * the outermost level.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;


namespace DalneTra.Ifc4
{
  public class IfcWindowStyle : IfcTypeProduct  // 6.7.14.2. IfcElementType.
  {
    IfcWindowStyleConstructionEnum   constructionType;    // = NOTDEFINED : IfcWindowStyleConstructionEnum;
    IfcWindowStyleOperationEnum      operationType;    // = NOTDEFINED : IfcWindowStyleOperationEnum;
    IfcBoolean                       parameterTakesPrecedence;     //  : IfcBoolean;
    IfcBoolean                       sizeable;     //  : IfcBoolean;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcEntity.DebugEnum((constructionType   ).ToString("G"), ref ds.firstAttrib);
      IfcEntity.DebugEnum((operationType      ).ToString("G"), ref ds.firstAttrib);
      IfcType.DebugType(parameterTakesPrecedence, ref ds.firstAttrib);
      IfcType.DebugType(sizeable, ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString()  {    return   "IFCWINDOWSTYLE";   }

    public IfcWindowStyleConstructionEnum ConstructionType { get { return constructionType; } }
    public IfcWindowStyleOperationEnum OperationType { get { return operationType; } }
    public IfcBoolean ParameterTakesPrecedence { get { return parameterTakesPrecedence; } }
    public IfcBoolean Sizeable { get { return sizeable; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      // Both enums are required. An unmatched token leaves the field at the enum's default,
      // because TryParse writes the default on failure.
      RStepDelimiter   notLast = RStepDelimiter.Komma;

      // IfcWindowStyleConstructionEnum  
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, notLast, out string sbuf))
        System.Enum.TryParse(sbuf, out constructionType);

      // IfcWindowStyleOperationEnum      
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, notLast, out    sbuf))
        System.Enum.TryParse(sbuf, out operationType);
      // A boolean is created only when the reader returns a string; otherwise the field stays
      // null.
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, notLast, out    sbuf))
        parameterTakesPrecedence   = new    IfcBoolean  (sbuf);
      // sizeable is the last attribute, so it closes the record only when this is the top-level
      // entity.
      if (rs.reader.nesting == 0) notLast = RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, notLast, out    sbuf))
        sizeable                   = new    IfcBoolean  (sbuf);
    }

    public override void TransferData(IfcTransfer ts)
    {
      // Top-level transfers open an entity with this type string; if the entity is refused,
      // nothing is transferred.
      if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
        return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // Enums equal to not_set are left out only when IgnoreEnumsNotSet is true.
      if (!ts.IgnoreEnumsNotSet() || constructionType != IfcWindowStyleConstructionEnum.not_set) ts.AddEnum("ConstructionType", (constructionType).ToString("G"));
      if (!ts.IgnoreEnumsNotSet() || operationType != IfcWindowStyleOperationEnum.not_set) ts.AddEnum("OperationType", (operationType).ToString("G"));
      IfcBase.TypeTransferData(ts, parameterTakesPrecedence, "ParameterTakesPrecedence");
      IfcBase.TypeTransferData(ts, sizeable, "Sizeable");
      if (ts.nesting == 0)
      {
        // Attached data is transferred after all attributes and before EntityEnd, and only at top
        // level.
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}
