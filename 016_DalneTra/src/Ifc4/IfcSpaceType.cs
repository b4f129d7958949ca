/*
 * Reads, dumps and transfers a space type entity that adds a required enum and then an optional
 * label after the inherited attributes, in the same order in all three methods. Nesting is raised
 * around every base call, so only the outermost object finishes the entity.
 */
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
  public class IfcSpaceType : IfcSpatialStructureElementType
  {
    IfcSpaceTypeEnum predefinedType;
    IfcLabel? longName;

    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      IfcType.DebugType(longName, ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCSPACETYPE"; }
    public IfcSpaceTypeEnum PredefinedType { get { return predefinedType; } }
    public IfcLabel? LongName { get { return longName; } }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      RStepDelimiter delim = RStepDelimiter.Komma;
      string rStr;
      // The enum is never the last attribute here, so it always ends with a plain comma, whatever
      // the nesting.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out rStr)) Enum.TryParse(rStr, out predefinedType);

      if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
      // Only the label, which is the last attribute, takes the closing-parenthesis delimiter at
      // top level. When the label is absent, longName stays null.
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out rStr)) longName = new IfcLabel(rStr);
    }

    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      if (!ts.IgnoreEnumsNotSet() || predefinedType != 0) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      IfcBase.TypeTransferData(ts, longName, "LongName");
      if (ts.nesting == 0) { TransferAttached(ts); ts.EntityEnd(); }
    }
  }
}
