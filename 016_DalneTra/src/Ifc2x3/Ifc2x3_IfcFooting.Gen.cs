/*
 * Footing element class that adds one predefined type enum to the attributes of its building
 * element base. ReadStep reads that enum as the record's last attribute, and DoDebug prints it
 * after the base attributes. TransferData emits it inside an entity that is opened and closed only
 * at the outermost nesting level.
 */
namespace DalneTra.Ifc2x3
{
  using DalneTra.Core;
  using DalneTra.Ifc2x3.Enums;
  using DalneTra.Step;

  // ENTITIES

  /// <summary>
  /// IfcFooting
  /// </summary>
  public class IfcFooting : IfcBuildingElement
  {
    /// <summary>
    /// Stays at the enum default when the value is missing or does not match a member name.
    /// </summary>
    private IfcFootingTypeEnum predefinedType;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0)
      {
        System.Console.WriteLine(")");
      }
    }
    public override string TypeString()
    {
      return "IFCFOOTING";
    }

    public IfcFootingTypeEnum PredefinedType => predefinedType;

    // ReadStep DONE
    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      var delim = RStepDelimiter.Komma;
      // The enum is the only attribute added here, so it is also the last one. At nesting zero the
      // closing-parenthesis delimiter is therefore chosen before it is read.
      if (rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; } // last member is delimited by at least ')', maybe ');'
      string arg;
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out arg))
      {
        System.Enum.TryParse<IfcFootingTypeEnum>(arg, out predefinedType);
      }
    }

    // TypeString "IFCFOOTING"
    // TransferData DONE
    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0)
      {
        if (!ts.EntityBegin(TypeString())) { return; }
      }
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // Example: with IgnoreEnumsNotSet true and predefinedType still at its default, AddEnum is
      // skipped. Any other value, or the option set to false, writes the enum name.
      if (!ts.IgnoreEnumsNotSet() || predefinedType != default(IfcFootingTypeEnum))
      {
        ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      }
      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}
