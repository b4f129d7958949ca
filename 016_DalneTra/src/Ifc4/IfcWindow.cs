/*
 * Represents a window element whose own attributes are two optional overall sizes, a type enum, a
 * partitioning enum and a user-defined partitioning label, which follow the inherited attributes
 * in a STEP record. ReadStep, DoDebug and TransferData each call the base class first with nesting
 * raised, so inherited attributes are handled before these. Only the outermost call closes the
 * record, prints the closing parenthesis or ends the transfer entity.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;


namespace DalneTra.Ifc4
{
  public class IfcWindow : IfcBuiltElement  // 6.7.14.1. IfcBuiltElement.
  {
    IfcPositiveLengthMeasure        overallHeight;     //  : OPTIONAL IfcPositiveLengthMeasure;
    IfcPositiveLengthMeasure        overallWidth;     //  : OPTIONAL IfcPositiveLengthMeasure;
    IfcWindowTypeEnum               predefinedType;    // = NOTDEFINED : IfcWindowTypeEnum;
    IfcWindowTypePartitioningEnum   partitioningType;  // = USERDEFINED : OPTIONAL IfcWindowTypePartitioningEnum;
    IfcLabel                        userDefinedPartitioningType;     //  : OPTIONAL IfcLabel;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(overallHeight, ref ds.firstAttrib);
      IfcType.DebugType(overallWidth, ref ds.firstAttrib);
      // ToString("G") writes the member name, or the number if no member has that value.
      IfcEntity.DebugEnum((predefinedType     ).ToString("G"), ref ds.firstAttrib);
      IfcEntity.DebugEnum((partitioningType   ).ToString("G"), ref ds.firstAttrib);
      IfcType.DebugType(userDefinedPartitioningType, ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString()  {    return   "IFCWINDOW";   }

    public IfcPositiveLengthMeasure OverallHeight { get { return overallHeight; } }
    public IfcPositiveLengthMeasure OverallWidth { get { return overallWidth; } }
    public IfcWindowTypeEnum PredefinedType { get { return predefinedType; } }
    public IfcWindowTypePartitioningEnum PartitioningType { get { return partitioningType; } }
    public IfcLabel UserDefinedPartitioningType { get { return userDefinedPartitioningType; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      // Raising nesting tells the base reader that more attributes follow, so its last attribute
      // expects a comma and not the closing parenthesis.
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      // notLast stays Komma for the first four reads. Both enums are read as optional, so an
      // absent one keeps its current value, and a token that TryParse can't match case-sensitively
      // sets the enum's default value.
      RStepDelimiter   notLast = RStepDelimiter.Komma;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, notLast, out string sbuf))
        overallHeight              = new    IfcPositiveLengthMeasure  (sbuf);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, notLast, out    sbuf))
        overallWidth               = new    IfcPositiveLengthMeasure  (sbuf);

      // IfcWindowTypeEnum        

      if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, notLast, out    sbuf))
        System.Enum.TryParse(sbuf, out predefinedType);

      // IfcWindowTypePartitioningEnum
      if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, notLast, out    sbuf))
        System.Enum.TryParse(sbuf, out partitioningType);
      // The closing parenthesis is expected only at nesting 0. IfcWindowStandardCase also reaches
      // this point at nesting 0, because it adds no attributes.
      if (rs.reader.nesting == 0) notLast = RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, notLast, out    sbuf))
        userDefinedPartitioningType = new    IfcLabel  (sbuf);
    }

    public override void TransferData(IfcTransfer ts)
    {
      // If EntityBegin refuses the entity at top level, nothing is transferred, inherited
      // attributes included.
      if (ts.nesting == 0 && !ts.EntityBegin(TypeString()))
        return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      IfcBase.TypeTransferData(ts, overallHeight, "OverallHeight");
      IfcBase.TypeTransferData(ts, overallWidth, "OverallWidth");
      // An enum still at not_set is skipped only when unset enums are ignored; otherwise its name
      // is always added.
      if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcWindowTypeEnum.not_set) ts.AddEnum("PredefinedType", (predefinedType).ToString("G"));
      if (!ts.IgnoreEnumsNotSet() || partitioningType != IfcWindowTypePartitioningEnum.not_set) ts.AddEnum("PartitioningType", (partitioningType).ToString("G"));
      IfcBase.TypeTransferData(ts, userDefinedPartitioningType, "UserDefinedPartitioningType");
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}
