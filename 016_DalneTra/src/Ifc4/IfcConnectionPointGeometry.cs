using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
  /// <summary>
  /// https://standards.buildingsmart.org/IFC/RELEASE/IFC4/ADD2_TC1/HTML/schema/ifcstructuralelementsdomain/lexical/ifcconnectionpointgeometry.htm
  ///  Supertype of:
  ///      IfcConnectionPointEccentricity
  /// Attributes:
  ///    ? PointOnRelatingElement             : IfcPointOrVertexPoint; <b>The location of the connection geometry of the relating element where it touches the connected element.</b> The relating structural member is typically the member with higher model priority in the construction hierarchy, such as a beam for a beam to column connection, or a column for a stud/joist to column connection, or a wall for a  beam to wall connection <br /> <img src="figures/IfcConnectionPointGeometry-relatingelement.svg" style="border: 0px solid grey" alt="IfcConnectionPointGeometry-relatingelement" />
  ///    ? PointOnRelatedElement              : optional IfcPointOrVertexPoint; <b>The optionally given location of the connection geometry of the related element where it touches the connected element.</b><blockquote> The related structural member is typically the one with lower model priority in the construction hierarchy, such as the joist or stud, the secondary beam, or the beam perpendicular to the wall. The point on related element is usually used in the distribution of loading actions to derive the partitioning of the total load onto all the connected elements. As another example a cantilever slab to edge beam connection specifies the connection point on the central plane and the staggered IfcPointOnEdgeElement close to the slab edge. <br /> <img src="figures/IfcConnectionPointGeometry-relatedelement.svg" style="border: 0px solid grey" alt="IfcConnectionPointGeometry-relatedelement" /> <br /> For a connection of a beam to a wall of two walls, respectively, a wall to a column, the coordinates of both members are provided by the relating and related attributes, which usually are assigned to the structural analysis model views.</blockquote>
  /// Inherited from IfcConnectionGeometry
  /// </summary>
  public class IfcConnectionPointGeometry : IfcConnectionGeometry
  {
    private IfcPointOrVertexPoint pointOnRelatingElement; // [1:1] <b>The location of the connection geometry of the relating element where it touches the connected element.</b> The relating structural member is typically the member with higher model priority in the construction hierarchy, such as a beam for a beam to column connection, or a column for a stud/joist to column connection, or a wall for a  beam to wall connection <br /> <img src="figures/IfcConnectionPointGeometry-relatingelement.svg" style="border: 0px solid grey" alt="IfcConnection.FigA.1-5" />
    private IfcPointOrVertexPoint pointOnRelatedElement; // [0:1] <b>The optionally given location of the connection geometry of the related element where it touches the connected element.</b><blockquote> The related structural member is typically the one with lower model priority in the construction hierarchy, such as the joist or stud, the secondary beam, or the beam perpendicular to the wall. The point on related element is usually used in the distribution of loading actions to derive the partitioning of the total load onto all the connected elements. As another example a cantilever slab to edge beam connection specifies the connection point on the central plane and the staggered IfcPointOnEdgeElement close to the slab edge. <br /> <img src="figures/IfcConnectionPointGeometry-relatedelement.svg" style="border: 0px solid grey" alt="IfcConnectionPointGeometry-relatedelement" /> <br /> For a connection of a beam to a wall of two walls, respectively, a wall to a column, the coordinates of both members are provided by the relating and relates attributes, which usually are assigned to the structural analysis model views.</blockquote>

    /// <summary>
    /// The two points are printed after the base attributes, the relating point first.
    /// </summary>
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      DebugSelect(pointOnRelatingElement, ref ds.firstAttrib);
      DebugSelect(pointOnRelatedElement, ref ds.firstAttrib);

      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString()
    {
      return "IFCCONNECTIONPOINTGEOMETRY";
    }


    public IfcPointOrVertexPoint PointOnRelatingElement { get => pointOnRelatingElement;}
    public IfcPointOrVertexPoint PointOnRelatedElement { get => pointOnRelatedElement;}

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      // The relating point is required and never last, so it always uses a comma.
      RStepDelimiter delim = RStepDelimiter.Komma;

      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out IfcBase selection))
      {
        pointOnRelatingElement = new IfcPointOrVertexPoint(selection);
      }

      // In a subtype such as IfcConnectionPointEccentricity, nesting stays above 0 here, so the
      // related point keeps a comma and further attributes can follow.
      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;

      // The related point is optional. When it is omitted, the field stays unassigned.
      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delim, out selection))
      {
        pointOnRelatedElement = new IfcPointOrVertexPoint(selection);
      }
    }
  }
}
