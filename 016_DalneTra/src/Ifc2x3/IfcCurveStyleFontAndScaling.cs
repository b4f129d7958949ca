/*
 * Pairs an optional label and a curve-style font selection with a positive scaling ratio. The base
 * is IfcEntity, so ReadStep reads only these three, in record order, and DoDebug prints them in
 * that order.
 */
using DalneTra.Step; using System.Collections.Generic; using System; using System.Linq; using DalneTra.Core;
namespace DalneTra.Ifc2x3
{
  // https://standards.buildingsmart.org/IFC/RELEASE/IFC2x3/TC1/HTML/ifcpresentationappearanceresource/lexical/ifccurvestylefontandscaling.htm
  // ENTITY IfcCurveStyleFontAndScaling;
  //       Name : OPTIONAL IfcLabel;
  //       CurveFont : IfcCurveStyleFontSelect;
  //       CurveFontScaling : IfcPositiveRatioMeasure;
  // END_ENTITY;
  public class IfcCurveStyleFontAndScaling : IfcEntity
  {
    private IfcLabel name; // : OPTIONAL IfcLabel;
    /// <summary>
    /// Holds a select wrapper built around the IfcBase returned by ReadNextIfcIdOrNamedType, rather
    /// than a plain id.
    /// </summary>
    private IfcCurveStyleFontSelect curveFont; // : IfcCurveStyleFontSelect;
    private IfcPositiveRatioMeasure curveFontScaling; // : IfcPositiveRatioMeasure;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++; base.DoDebug(ref ds); ds.nesting--;
      IfcType.DebugType(name, ref ds.firstAttrib);
      DebugSelect(curveFont, ref ds.firstAttrib);
      IfcType.DebugType(curveFontScaling, ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }


    public override string TypeString() { return "IFCCURVESTYLEFONTANDSCALING"; }// (17.9.2019) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
    public IfcLabel Name { get { return name; } }
    public IfcCurveStyleFontSelect CurveFont { get { return curveFont; } }
    public IfcPositiveRatioMeasure CurveFontScaling { get { return curveFontScaling; } }
    public override void ReadStep(IfcReadStruct rs)
    {// $,$,$
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      string buf;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out buf)) name = new IfcLabel(buf);
      IfcBase ifcBase;
      // curveFont is built only when the read returns true; otherwise it keeps its default. The
      // delimiter switches after it because curveFontScaling is the last attribute, which
      // therefore takes KommaParen at nesting 0.
      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter, out ifcBase)) curveFont = new IfcCurveStyleFontSelect(ifcBase);
      if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out buf)) curveFontScaling = new IfcPositiveRatioMeasure(buf);
    }
  } // (typ == eType.IfcCurveStyleFontAndScaling) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
} // (17.9.2019) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
