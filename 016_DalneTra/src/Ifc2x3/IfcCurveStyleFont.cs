/*
 * Holds an optional label and a list of references to curve-style font patterns. The base is
 * IfcEntity, so ReadStep reads no base attributes. It reads the label first, then the list, which
 * is the last attribute and so closes with KommaParen at nesting 0. DoDebug prints both in the
 * same order.
 */
using DalneTra.Step; using System.Collections.Generic; using System; using System.Linq; using DalneTra.Core;
namespace DalneTra.Ifc2x3
{
  // https://standards.buildingsmart.org/IFC/RELEASE/IFC2x3/TC1/HTML/ifcpresentationappearanceresource/lexical/ifccurvestylefont.htm
  // ENTITY IfcCurveStyleFont;
  //       Name : OPTIONAL IfcLabel;
  //       PatternList : LIST [1 : ?] OF IfcCurveStyleFontPattern;
  // END_ENTITY;
  public class IfcCurveStyleFont : IfcEntity
  {
    private IfcLabel name; // : OPTIONAL IfcLabel;
    /// <summary>
    /// Each element is an IfcId, not a resolved pattern entity; this class has no Get method that
    /// looks them up in ifcDB.
    /// </summary>
    private ListOf_IfcCurveStyleFontPattern_1_n patternList; // : LIST [1 : ?] OF IfcCurveStyleFontPattern;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++; base.DoDebug(ref ds); ds.nesting--;
      IfcType.DebugType(name, ref ds.firstAttrib);
      bool firstItem = true;
      if (IfcEntity.DebugListOpen(PatternList, ref ds.firstAttrib)) { foreach (IfcId p in PatternList) DebugIfcId(p, ref firstItem); Console.Write(")"); }
      if (ds.nesting == 0) Console.WriteLine(")");
    }


    public override string TypeString() { return "IFCCURVESTYLEFONT"; }// (17.9.2019) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
    public IfcLabel Name { get { return name; } }
    public ListOf_IfcCurveStyleFontPattern_1_n PatternList { get { return patternList; } }
    public override void ReadStep(IfcReadStruct rs)
    {// $,(#)
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      string buf;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out buf)) name = new IfcLabel(buf);
      if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
      if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
      {
        patternList = new ListOf_IfcCurveStyleFontPattern_1_n();
        bool end = false;
        // The loop adds one id for each item that ReadIfcId returns true for, and stops once
        // ReadIfcId sets end. ReadListEnd then consumes the list's closing with the delimiter
        // chosen above.
        while (!end) { IfcId t; if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out t, ref end)) patternList.Add(t); }
        rs.reader.ReadListEnd(delimiter);
      }
    }
  } // (typ == eType.IfcCurveStyleFont) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
} // (17.9.2019) cs2spf template! DO NOT REMOVE/CHANGE THIS LINE!
