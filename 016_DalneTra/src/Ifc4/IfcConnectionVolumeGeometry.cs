using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
  /// <summary>
  /// https://standards.buildingsmart.org/IFC/RELEASE/IFC4/ADD2_TC1/HTML/schema/ifcstructuralelementsdomain/lexical/ifcconnectionvolumegeometry.htm
  /// Attributes:
  ///    ? VolumeOnRelatingElement            : IfcSolidOrShell; <b>the volume extent along the (3D) geometry of the relating element to which this connection is made.</b>
  ///    ? VolumeOnRelatedElement             : optional IfcSolidOrShell; <b>the volume extent along the (3D) geometry of the related element of this connection.</b> If not given the volume of the relating element is assumed to be congruent with the related element. <blockquote>If this attribute is given, then it is assumed that the volumes are superimposed over each other. That requires a three dimensional shape representation of the surface. The provision of the related volume is e.g. needed to describe offsets of two volumes.</blockquote> NOTE: One can choose the dimensions along x (measureMeasured along the x axis of a particular coordinate system), y, and z of the shape representation such that they are compatible with the use as analytical model where x may be taken as a measure along the structural element's axis (or width for a wall element).
  ///  Inherited from IfcConnectionGeometry
  /// </summary>
  public class IfcConnectionVolumeGeometry : IfcConnectionGeometry
  {
    private IfcSolidOrShell volumeOnRelatingElement; // [1:1] <b>the volume extent along the (3D) geometry of the relating element to which this connection is made.</b>
    private IfcSolidOrShell volumeOnRelatedElement; // [0:1] <b>the volume extent along the (3D) geometry of the related element of this connection.</b> If not given the volume of the relating element is assumed to be congruent with the related element. <blockquote>If this attribute is given, then it is assumed that the volumes are superimposed over each other. That requires a three dimensional shape representation of the surface. The provision of the related volume is e.g. needed to describe offsets of two volumes.</blockquote> NOTE: One can choose the dimensions along x (measureMeasured along the x axis of a particular coordinate system), y, and z of the shape representation such that they are compatible with the use as analytical model where x may be taken as a measure along the structural element's axis (or width for a wall element).

    /// <summary>
    /// Both volumes are printed, and the related volume may be unset because it is optional.
    /// </summary>
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      DebugSelect(volumeOnRelatingElement, ref ds.firstAttrib);
      DebugSelect(volumeOnRelatedElement, ref ds.firstAttrib);

      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString()
    {
      return "IFCCONNECTIONVOLUMEGEOMETRY";
    }


    public IfcSolidOrShell VolumeOnRelatingElement { get => volumeOnRelatingElement;}
    public IfcSolidOrShell VolumeOnRelatedElement { get => volumeOnRelatedElement;}

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      // The relating volume is always followed by another attribute, so it uses a comma.
      RStepDelimiter delim = RStepDelimiter.Komma;

      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out IfcBase selection))
      {
        volumeOnRelatingElement = new IfcSolidOrShell(selection);
      }

      // The delimiter switch must stay between the two reads. Moving it earlier would make the
      // first read expect the end of the record.
      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;

      // The related volume is optional. When it is omitted, the field keeps no value.
      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delim, out selection))
      {
        volumeOnRelatedElement = new IfcSolidOrShell(selection);
      }
    }
  }
}
