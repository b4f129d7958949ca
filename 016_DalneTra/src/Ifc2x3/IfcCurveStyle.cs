using DalneTra.Step; using System.Collections.Generic; using System; using System.Linq; using DalneTra.Core;
namespace DalneTra.Ifc2x3
{
  // https://standards.buildingsmart.org/IFC/RELEASE/IFC2x3/TC1/HTML/ifcpresentationappearanceresource/lexical/ifccurvestyle.htm
  // ENTITY IfcCurveStyle    SUBTYPE OF (IfcPresentationStyle);
  //       CurveFont : OPTIONAL IfcCurveFontOrScaledCurveFontSelect;
  //       CurveWidth : OPTIONAL IfcSizeSelect;
  //       CurveColour : OPTIONAL IfcColour;
  // END_ENTITY;
  public class IfcCurveStyle : IfcPresentationStyle
  {
    /// <summary>
    /// Each select stays null when its optional attribute is "$".
    /// </summary>
    private IfcCurveFontOrScaledCurveFontSelect curveFont; // : OPTIONAL IfcCurveFontOrScaledCurveFontSelect;
    private IfcSizeSelect curveWidth; // : OPTIONAL IfcSizeSelect;
    private IfcColour curveColour; // : OPTIONAL IfcColour;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++; base.DoDebug(ref ds); ds.nesting--;
      DebugSelect(curveFont, ref ds.firstAttrib);
      DebugSelect(curveWidth, ref ds.firstAttrib);
      DebugSelect(curveColour, ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }


    public override string TypeString() { return "IFCCURVESTYLE"; }// (17.9.2019) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
    public IfcCurveFontOrScaledCurveFontSelect CurveFont { get { return curveFont; } }
    public IfcSizeSelect CurveWidth { get { return curveWidth; } }
    public IfcColour CurveColour { get { return curveColour; } }
    public override void ReadStep(IfcReadStruct rs)
    {// $,$,$,$
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      IfcBase ifcBase;
      // An optional attribute may be either an entity reference or a typed value, so it is read
      // through the named-type reader.
      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out ifcBase)) curveFont = new IfcCurveFontOrScaledCurveFontSelect(ifcBase);
      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out ifcBase)) curveWidth = new IfcSizeSelect(ifcBase);
      // CurveColour is the last attribute, so it alone switches to the closing delimiter at the
      // top level.
      if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out ifcBase)) curveColour = new IfcColour(ifcBase);
    }
  } // (typ == eType.IfcCurveStyle) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
} // (17.9.2019) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
