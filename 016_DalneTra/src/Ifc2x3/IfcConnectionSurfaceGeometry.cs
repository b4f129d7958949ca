/*
 * Holds a connection geometry made of a required surface on the relating element and an optional
 * surface on the related element, each wrapped as an IfcSurfaceOrFaceSurface select. ReadStep and
 * DoDebug handle the base attributes first with the nesting counter raised, then these two. Only
 * the outermost call closes the record.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

#nullable disable
namespace DalneTra.Ifc2x3
{
  public class IfcConnectionSurfaceGeometry : IfcConnectionGeometry
  {
    private IfcSurfaceOrFaceSurface surfaceOnRelatingElement;
    private IfcSurfaceOrFaceSurface surfaceOnRelatedElement;

    /// <summary>
    /// The nesting bump keeps the base from closing the output, so these two surfaces print inside
    /// the same record.
    /// </summary>
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ++ds.nesting;
      base.DoDebug(ref ds);
      --ds.nesting;
      this.DebugSelect((IfcBase) this.surfaceOnRelatingElement, ref ds.firstAttrib);
      this.DebugSelect((IfcBase) this.surfaceOnRelatedElement, ref ds.firstAttrib);
      if (ds.nesting != 0)
        return;
      Console.WriteLine(")");
    }

    public override string TypeString() => "IFCCONNECTIONSURFACEGEOMETRY";

    public IfcSurfaceOrFaceSurface SurfaceOnRelatingElement => this.surfaceOnRelatingElement;

    public IfcSurfaceOrFaceSurface SurfaceOnRelatedElement => this.surfaceOnRelatedElement;

    public override void ReadStep(IfcReadStruct rs)
    {
      ++rs.reader.nesting;
      base.ReadStep(rs);
      --rs.reader.nesting;
      RStepDelimiter Delimiter = RStepDelimiter.Komma;
      IfcBase returnValue;
      if (this.ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, Delimiter, out returnValue))
        this.surfaceOnRelatingElement = new IfcSurfaceOrFaceSurface(returnValue);
      // The related surface is the last attribute. At nesting 0 the closing parenthesis is
      // accepted as its delimiter.
      if (rs.reader.nesting == 0)
        Delimiter = RStepDelimiter.KommaParen;
      if (!this.ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, Delimiter, out returnValue))
        return;
      this.surfaceOnRelatedElement = new IfcSurfaceOrFaceSurface(returnValue);
    }
  }
}
