using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
  /// <summary>
  /// https://standards.buildingsmart.org/IFC/RELEASE/IFC4/ADD2_TC1/HTML/schema/ifcstructuralelementsdomain/lexical/ifcconnectionsurfacegeometry.htm
  /// Attributes:
  ///    ? SurfaceOnRelatingElement           : IfcSurfaceOrFaceSurface; <b>The surface extent along the (3D) surface geometry of the relating element to which this connection is made.</b>
  ///    ? SurfaceOnRelatedElement            : optional IfcSurfaceOrFaceSurface; <b>The surface extent along the (3D) surface geometry of the related element of this connection.</b> If not given, the surface of the relating element is assumed to be congruent with the related element. <blockquote>If this attribute is given, then it is assumed that the surfaces are superimposed over each other. That requires a three dimensional shape representation of the surface. The provision of the related surface is e.g. needed to describe offsets of two surfaces.</blockquote> NOTE: It is assumed that the surface on the relating element will always refer to a surface defined by a consistent orientation.
  /// Inherited from IfcConnectionGeometry
  /// </summary>
  public class IfcConnectionSurfaceGeometry : IfcConnectionGeometry
  {
    private IfcSurfaceOrFaceSurface surfaceOnRelatingElement; // [1:1] <b>The surface extent along the (3D) surface geometry of the relating element to which this connection is made.</b>
    private IfcSurfaceOrFaceSurface surfaceOnRelatedElement; // [0:1] <b>The surface extent along the (3D) surface geometry of the related element of this connection.</b> If not given, the surface of the relating element is assumed to be congruent with the related element. <blockquote>If this attribute is given, then it is assumed that the surfaces are superimposed over each other. That requires a three dimensional shape representation of the surface. The provision of the related surface is e.g. needed to describe offsets of two surfaces.</blockquote> NOTE: It is assumed that the surface on the relating element will always refer to a surface defined by a consistent orientation.

    /// <summary>
    /// Both surfaces are printed, and the related surface may be unset.
    /// </summary>
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      DebugSelect(surfaceOnRelatingElement, ref ds.firstAttrib);
      DebugSelect(surfaceOnRelatedElement, ref ds.firstAttrib);

      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString()
    {
      return "IFCCONNECTIONSURFACEGEOMETRY";
    }


    public IfcSurfaceOrFaceSurface SurfaceOnRelatingElement { get => surfaceOnRelatingElement;}
    public IfcSurfaceOrFaceSurface SurfaceOnRelatedElement { get => surfaceOnRelatedElement;}

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      // The relating surface is never the last attribute, so it always uses a comma.
      RStepDelimiter delim = RStepDelimiter.Komma;

      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out IfcBase selection))
      {
        surfaceOnRelatingElement = new IfcSurfaceOrFaceSurface(selection);
      }

      // The switch comes after the first read, because only the second surface can close the
      // record.
      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;

      // The related surface is optional. Either an entity reference or a named type is accepted.
      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delim, out selection))
      {
        surfaceOnRelatedElement = new IfcSurfaceOrFaceSurface(selection);
      }
    }
  }
}
