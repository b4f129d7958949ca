/*
 * Models a window type with required type and partitioning enums, an optional parameter-precedence
 * boolean and an optional user-defined partitioning label, placed after the attributes inherited
 * from IfcBuiltElementType. Each operation handles the base first with nesting raised, and closes
 * the record, the debug line or the transfer entity only when called at the outermost level.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;


namespace DalneTra.Ifc4
{
  public class IfcWindowType : IfcBuiltElementType  // 6.7.14.2. IfcElementType.
  {
    IfcWindowTypeEnum               predefinedType;    // = NOTDEFINED : IfcWindowTypeEnum;
    IfcWindowTypePartitioningEnum   partitioningType;    // = USERDEFINED : IfcWindowTypePartitioningEnum;
    IfcBoolean                      parameterTakesPrecedence;     //  : OPTIONAL IfcBoolean;
    IfcLabel                        userDefinedPartitioningType;     //  : OPTIONAL IfcLabel;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      // Nesting is raised so the base debug output does not print the closing parenthesis before
      // these four attributes.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcEntity.DebugEnum((predefinedType     ).ToString("G"), ref ds.firstAttrib);
      IfcEntity.DebugEnum((partitioningType   ).ToString("G"), ref ds.firstAttrib);
      IfcType.DebugType(parameterTakesPrecedence, ref ds.firstAttrib);
      IfcType.DebugType(userDefinedPartitioningType, ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString()  {    return   "IFCWINDOWTYPE";   }

    public IfcWindowTypeEnum PredefinedType { get { return predefinedType; } }
    public IfcWindowTypePartitioningEnum PartitioningType { get { return partitioningType; } }
    public IfcBoolean ParameterTakesPrecedence { get { return parameterTakesPrecedence; } }
    public IfcLabel UserDefinedPartitioningType { get { return userDefinedPartitioningType; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      // The enums are required and the last two attributes optional; an optional read that returns
      // nothing leaves its field null.
      RStepDelimiter   notLast = RStepDelimiter.Komma;

      // IfcWindowTypeEnum            
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, notLast, out string sbuf))
        System.Enum.TryParse(sbuf, out predefinedType);

      // IfcWindowTypePartitioningEnum   
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, notLast, out    sbuf))
        System.Enum.TryParse(sbuf, out partitioningType);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, notLast, out    sbuf))
        parameterTakesPrecedence   = new    IfcBoolean  (sbuf);
      // The label is the last attribute, so only a top-level read expects the closing parenthesis
      // after it.
      if (rs.reader.nesting == 0) notLast = RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, notLast, out    sbuf))
        userDefinedPartitioningType = new    IfcLabel  (sbuf);
    }

    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
        return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // Under IgnoreEnumsNotSet a not_set value is dropped; otherwise both enums are always added
      // by name.
      if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcWindowTypeEnum.not_set) ts.AddEnum("PredefinedType", (predefinedType).ToString("G"));
      if (!ts.IgnoreEnumsNotSet() || partitioningType != IfcWindowTypePartitioningEnum.not_set) ts.AddEnum("PartitioningType", (partitioningType).ToString("G"));
      IfcBase.TypeTransferData(ts, parameterTakesPrecedence, "ParameterTakesPrecedence");
      IfcBase.TypeTransferData(ts, userDefinedPartitioningType, "UserDefinedPartitioningType");
      // Only the outermost call adds attached data and ends the entity, so a subclass calling this
      // as its base can add its own attributes before the entity ends.
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}
