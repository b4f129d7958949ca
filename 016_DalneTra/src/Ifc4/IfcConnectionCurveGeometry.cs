using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
  /// <summary>
  /// https://standards.buildingsmart.org/IFC/RELEASE/IFC4/ADD2_TC1/HTML/schema/ifcstructuralelementsdomain/lexical/ifcconnectioncurvegeometry.htm
  /// Attributes:
  ///    ? CurveOnRelatingElement             : IfcCurveOrEdgeCurve; <b>The curve extent along the (3D) curved geometry of the relating element to which this connection is made.</b>
  ///    ? CurveOnRelatedElement              : optional IfcCurveOrEdgeCurve; <b>The curve extent along the (3D) curved geometry of the related element of this connection.</b> If not given, the curve of the relating element is assumed to be congruent with the related element. <blockquote>If this attribute is given, then it is assumed that the curves are superimposed to each other. That requires a three dimensional space of the curve. The provision of the related curve is e.g. needed to describe offsets of two curves.</blockquote> NOTE: It is assumed that the curve on the relating element always refers to a curve length defined by a consistent orientation.
  ///  Inherited from IfcConnectionGeometry
  /// </summary>
  public class IfcConnectionCurveGeometry : IfcConnectionGeometry
  {
    private IfcCurveOrEdgeCurve curveOnRelatingElement; // [1:1] <b>The curve extent along the (3D) curved geometry of the relating element to which this connection is made.</b>
    private IfcCurveOrEdgeCurve curveOnRelatedElement; // [0:1] <b>The curve extent along the (3D) curved geometry of the related element of this connection.</b> If not given, the curve of the relating element is assumed to be congruent with the related element. <blockquote>If this attribute is given, then it is assumed that the curves are superimposed to each other. That requires a three dimensional space of the curve. The provision of the related curve is e.g. needed to describe offsets of two curves.</blockquote> NOTE: It is assumed that the curve on the relating element always refers to a curve length defined by a consistent orientation.

    /// <summary>
    /// Both curves are printed. The related curve may be unset, because it is optional.
    /// </summary>
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      DebugSelect(curveOnRelatingElement, ref ds.firstAttrib);
      DebugSelect(curveOnRelatedElement, ref ds.firstAttrib);

      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString()
    {
      return "IFCCONNECTIONCURVEGEOMETRY";
    }


    public IfcCurveOrEdgeCurve CurveOnRelatingElement { get => curveOnRelatingElement;}
    public IfcCurveOrEdgeCurve CurveOnRelatedElement { get => curveOnRelatedElement;}

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      // The relating curve is never the last attribute, so it always uses a plain comma.
      RStepDelimiter delim = RStepDelimiter.Komma;

      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out IfcBase selection))
      {
        curveOnRelatingElement = new IfcCurveOrEdgeCurve(selection);
      }

      // Only the second curve can close the record, so the delimiter switches after the first
      // read.
      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;

      // The related curve is optional. When it is omitted, curveOnRelatedElement keeps its
      // previous value.
      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delim, out selection))
      {
        curveOnRelatedElement = new IfcCurveOrEdgeCurve(selection);
      }
    }
  }
}
