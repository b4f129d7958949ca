/*
 * Stores a pair of segment lengths: a visible one as a plain length measure and an invisible one
 * as a positive length measure. ReadStep reads both as text values in record order with no base
 * attributes before them, and DoDebug prints them in the same order.
 */
using DalneTra.Step; using System.Collections.Generic; using System; using System.Linq; using DalneTra.Core;
namespace DalneTra.Ifc2x3
{
  // https://standards.buildingsmart.org/IFC/RELEASE/IFC2x3/TC1/HTML/ifcpresentationappearanceresource/lexical/ifccurvestylefontpattern.htm
  // ENTITY IfcCurveStyleFontPattern;
  //       VisibleSegmentLength : IfcLengthMeasure;
  //       InvisibleSegmentLength : IfcPositiveLengthMeasure;
  // END_ENTITY;
  public class IfcCurveStyleFontPattern : IfcEntity
  {
    private IfcLengthMeasure visibleSegmentLength; // : IfcLengthMeasure;
    private IfcPositiveLengthMeasure invisibleSegmentLength; // : IfcPositiveLengthMeasure;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++; base.DoDebug(ref ds); ds.nesting--;
      IfcType.DebugType(visibleSegmentLength, ref ds.firstAttrib);
      IfcType.DebugType(invisibleSegmentLength, ref ds.firstAttrib);
      if (ds.nesting == 0) Console.WriteLine(")");
    }


    public override string TypeString() { return "IFCCURVESTYLEFONTPATTERN"; }// (17.9.2019) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
    public IfcLengthMeasure VisibleSegmentLength { get { return visibleSegmentLength; } }
    public IfcPositiveLengthMeasure InvisibleSegmentLength { get { return invisibleSegmentLength; } }
    public override void ReadStep(IfcReadStruct rs)
    {// $,$
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      string buf;
      // Both attributes are required, yet each field is set only when ReadNextAttrib returns true.
      // Example at nesting 0: visibleSegmentLength is read with Komma, and invisibleSegmentLength,
      // the last, is read with KommaParen.
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out buf)) visibleSegmentLength = new IfcLengthMeasure(buf);
      if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out buf)) invisibleSegmentLength = new IfcPositiveLengthMeasure(buf);
    }
  } // (typ == eType.IfcCurveStyleFontPattern) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
} // (17.9.2019) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
