/*
 * Extends the flow-controller type with one enumerated predefined type. The value is read after
 * all base attributes, printed after the base's debug output, and added to the transfer after the
 * base's data.
 */
using DalneTra.Ifc2x3.Enums; using DalneTra.Core; using DalneTra.Step; using System.Collections.Generic; using System; using System.Linq;
namespace DalneTra.Ifc2x3
{
  // https://standards.buildingsmart.org/IFC/RELEASE/IFC2x3/TC1/HTML/ifcelectricalelement/lexical/ifcdampertype.htm
  // ENTITY IfcDamperType    SUBTYPE OF (IfcFlowControllerType);
  //       PredefinedType : IfcDamperTypeEnum;
  // END_ENTITY;
  public class IfcDamperType : IfcFlowControllerType
  {
    private IfcDamperTypeEnum predefinedType; // : IfcDamperTypeEnum;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++; base.DoDebug(ref ds); ds.nesting--;
      IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCDAMPERTYPE"; }// (17.9.2019) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
    public IfcDamperTypeEnum PredefinedType { get { return predefinedType; } }
    public override void ReadStep(IfcReadStruct rs)
    {// $,$,$,$,$,$,$,$,.DAMPER.
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
      string buf;
      // The enum is the only own attribute, so it is also the last and takes KommaParen at nesting
      // 0. A failed Enum.TryParse leaves the enum's zero value in predefinedType.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out buf)) Enum.TryParse(buf, out predefinedType);
    }

    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0) if (!ts.EntityBegin(TypeString())) return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // When IgnoreEnumsNotSet returns true, a NOTDEFINED value is left out. In every other case
      // PredefinedType is added before TransferAttached and EntityEnd close the entity at the
      // outermost call.
      if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcDamperTypeEnum.NOTDEFINED) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      if (ts.nesting == 0) { TransferAttached(ts); ts.EntityEnd(); }
    }
  } // (typ == eType.IfcDamperType) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
} // (17.9.2019) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
