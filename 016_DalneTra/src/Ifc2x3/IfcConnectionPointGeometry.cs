/*
 * Holds a connection geometry made of a required point on the relating element and an optional
 * point on the related element, each wrapped as an IfcPointOrVertexPoint select. ReadStep and
 * DoDebug first let the base class handle its attributes with the nesting counter raised, then
 * handle these two points. Only the outermost call closes the record.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

#nullable disable
namespace DalneTra.Ifc2x3
{
  public class IfcConnectionPointGeometry : IfcConnectionGeometry
  {
    private IfcPointOrVertexPoint pointOnRelatingElement;
    private IfcPointOrVertexPoint pointOnRelatedElement;

    /// <summary>
    /// Raising ds.nesting around the base call stops the base from printing the closing
    /// parenthesis. Only the outermost DoDebug, at nesting 0, ends the line.
    /// </summary>
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ++ds.nesting;
      base.DoDebug(ref ds);
      --ds.nesting;
      this.DebugSelect((IfcBase) this.pointOnRelatingElement, ref ds.firstAttrib);
      this.DebugSelect((IfcBase) this.pointOnRelatedElement, ref ds.firstAttrib);
      if (ds.nesting != 0)
        return;
      Console.WriteLine(")");
    }

    public override string TypeString() => "IFCCONNECTIONPOINTGEOMETRY";

    public IfcPointOrVertexPoint PointOnRelatingElement => this.pointOnRelatingElement;

    public IfcPointOrVertexPoint PointOnRelatedElement => this.pointOnRelatedElement;

    public override void ReadStep(IfcReadStruct rs)
    {
      ++rs.reader.nesting;
      base.ReadStep(rs);
      --rs.reader.nesting;
      RStepDelimiter Delimiter = RStepDelimiter.Komma;
      IfcBase returnValue;
      if (this.ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, Delimiter, out returnValue))
        this.pointOnRelatingElement = new IfcPointOrVertexPoint(returnValue);
      // The related point is the last attribute. When this is the outermost type, its delimiter
      // may be the closing parenthesis as well as a comma.
      if (rs.reader.nesting == 0)
        Delimiter = RStepDelimiter.KommaParen;
      if (!this.ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, Delimiter, out returnValue))
        return;
      this.pointOnRelatedElement = new IfcPointOrVertexPoint(returnValue);
    }
  }
}
