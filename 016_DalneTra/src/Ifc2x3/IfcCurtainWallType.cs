/*
 * Adds one enumerated predefined type to the building-element type it derives from. The value is
 * read after the base's attributes, printed after the base's debug output, and handed to the
 * transfer target after the base's data.
 */
using DalneTra.Ifc2x3.Enums; using DalneTra.Core; using DalneTra.Step; using System.Collections.Generic; using System; using System.Linq;
namespace DalneTra.Ifc2x3
{
  // https://standards.buildingsmart.org/IFC/RELEASE/IFC2x3/TC1/HTML/ifctypeproductresource/lexical/ifccurtainwalltype.htm
  // ENTITY IfcCurtainWallType    SUBTYPE OF (IfcBuildingElementType);
  //       PredefinedType : IfcCurtainWallTypeEnum;
  // END_ENTITY;
  public class IfcCurtainWallType : IfcBuildingElementType
  {
    private IfcCurtainWallTypeEnum predefinedType; // : IfcCurtainWallTypeEnum;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++; base.DoDebug(ref ds); ds.nesting--;
      IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCCURTAINWALLTYPE"; }// (17.9.2019) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
    public IfcCurtainWallTypeEnum PredefinedType { get { return predefinedType; } }
    public override void ReadStep(IfcReadStruct rs)
    {// $,$,$,$,$,$,$,$,$,.NOTDEFINED.
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
      string buf;
      // The Enum.TryParse overload used is case-sensitive, so buf must hold an exact member name.
      // A failed parse still writes the enum's zero value into predefinedType.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out buf)) Enum.TryParse(buf, out predefinedType);
    }

    /// <summary>
    /// If EntityBegin returns false, nothing is transferred. The nesting bump keeps the base from
    /// ending the entity, so TransferAttached and EntityEnd run once, at the outermost call, after
    /// the enum.
    /// </summary>
    public override void TransferData(IfcTransfer ts)
    {
      if (ts.nesting == 0) if (!ts.EntityBegin(TypeString())) return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // The value is skipped only when the target ignores unset enums and the value is NOTDEFINED.
      if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcCurtainWallTypeEnum.NOTDEFINED) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
      if (ts.nesting == 0) { TransferAttached(ts); ts.EntityEnd(); }
    }
  } // (typ == eType.IfcCurtainWallType) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
} // (17.9.2019) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
