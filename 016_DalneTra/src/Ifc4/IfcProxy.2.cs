/*
 * Adds a required ProxyType enum and an optional Tag label to the base product. ReadStep reads
 * both in record order after the base attributes, DoDebug prints them, and TransferData sends them
 * to the sink. Nesting counters around each base call leave the closing of the record and the
 * entity begin and end to the outermost class.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
  public class IfcProxy : IfcProduct
  {
    private IfcObjectTypeEnum proxyType;
    private IfcLabel tag;


    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugEnum(proxyType.ToString("G"), ref ds.firstAttrib);
      IfcType.DebugType(tag, ref ds.firstAttrib);
      if (ds.nesting == 0) {
        Console.WriteLine(")");
      }
    }


    public override string TypeString()
    {
      return "IFCPROXY";
    }


    public IfcObjectTypeEnum ProxyType { get { return proxyType; } }
    public IfcLabel Tag { get { return tag; } }


    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      // Tag follows ProxyType, so the enum is always read with Komma.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string hstr)) {
        // An unmatched name leaves ProxyType at zero, which is skipped on transfer when the sink
        // ignores unset enums.
        Enum.TryParse(hstr, out proxyType);
      }
      // Tag is the last attribute, so only at the outermost level does its read switch to
      // KommaParen.
      if (rs.reader.nesting == 0) {
        delimiter = RStepDelimiter.KommaParen;
      }
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out hstr)) {
        tag = new IfcLabel(hstr);
      }
    }


    public override void TransferData(IfcTransfer ts)
    {
      if ((ts.nesting == 0) && (!ts.EntityBegin(TypeString())))
        return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      if (!ts.IgnoreEnumsNotSet() || (this.ProxyType != 0)) {
        ts.AddEnum("ProxyType", this.ProxyType.ToString("G"));
      }
      TypeTransferData(ts, tag, "Tag");
      // Attached data and the entity end are sent once, at the outermost level.
      if (ts.nesting == 0) {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }
  }
}
