/*
 * Extends IfcDistributionControlElementType with a required predefined type enum. ReadStep reads
 * the enum after the base attributes with nesting raised. DoDebug prints it last. TransferData
 * opens the record at nesting 0, lets the base add its attributes, then adds PredefinedType.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

#nullable disable
namespace DalneTra.Ifc2x3
{
  public class IfcControllerType : IfcDistributionControlElementType
  {
    private IfcControllerTypeEnum predefinedType;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ++ds.nesting;
      base.DoDebug(ref ds);
      --ds.nesting;
      IfcEntity.DebugEnum(this.predefinedType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting != 0)
        return;
      Console.WriteLine(")");
    }

    public override string TypeString() => "IFCCONTROLLERTYPE";

    public IfcControllerTypeEnum PredefinedType => this.predefinedType;

    public override void ReadStep(IfcReadStruct rs)
    {
      ++rs.reader.nesting;
      base.ReadStep(rs);
      --rs.reader.nesting;
      RStepDelimiter Delimiter = RStepDelimiter.Komma;
      // The enum is the only and last attribute here. At nesting 0 its delimiter may be the
      // closing parenthesis.
      if (rs.reader.nesting == 0)
        Delimiter = RStepDelimiter.KommaParen;
      string Attribute;
      if (!rs.reader.ReadNextEnum(RStepOccurrence.Required, Delimiter, out Attribute))
        return;
      // Text matching no IfcControllerTypeEnum member leaves predefinedType at the enum's default
      // value after Enum.TryParse.
      Enum.TryParse<IfcControllerTypeEnum>(Attribute, out this.predefinedType);
    }

    public override void TransferData(IfcTransfer ts)
    {
      // If EntityBegin refuses the outermost record, nothing is transferred.
      if (ts.nesting == 0 && !ts.EntityBegin(this.TypeString()))
        return;
      ++ts.nesting;
      base.TransferData(ts);
      --ts.nesting;
      // For example, with IgnoreEnumsNotSet true and predefinedType NOTDEFINED, the enum is
      // skipped. With any other value, or when unset enums are kept, "PredefinedType" is added
      // with the enum's name.
      if (!ts.IgnoreEnumsNotSet() || this.predefinedType != IfcControllerTypeEnum.NOTDEFINED)
        ts.AddEnum("PredefinedType", this.predefinedType.ToString("G"));
      if (ts.nesting != 0)
        return;
      this.TransferAttached(ts);
      ts.EntityEnd();
    }
  }
}
