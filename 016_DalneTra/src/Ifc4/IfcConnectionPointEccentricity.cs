using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
  /// <summary>
  /// https://standards.buildingsmart.org/IFC/RELEASE/IFC4/ADD2_TC1/HTML/schema/ifcstructuralelementsdomain/lexical/ifcconnectionpointeccentricity.htm
  /// Attributes:
  ///    ? EccentricityInX                        : optional IfcLengthMeasure; <b>Dependent value: eccentricity in x direction of the connection.</b> <blockquote> The different eccentricities provide the orthogonal distance from the relating and relates connection geometry.The eccentricities are given in the local coordinate system of the relating element. It is given as an explicit value alternatively to the IfcPointOrVertexPoint, if the relating element is not an IfcElement, or the IfcLocalPlacement of the relating element is not matching the main geometric axes of the relating element, e.g. member axes or wall axes. The eccentricities might reference to element dimensions. Eccentricities are typically encountered in the description of the beam-column joints. It must match the eccentricity given through the analytical model only if the relating elements object placement is not matching relevant main axis. If not given the eccentricity is assumed to be zero, such as the distance of the points is coincident or have a defined gap along the points. <br /> <img src="figures/IfcConnectionPointEccentricity.svg" style="border: 0px solid grey" alt="IfcConnectionPointEccentricity" /></blockquote> NOTE: This attribute is naming for a specific perpendicular direction the value is refer to. The x,y,z-axis refer to the local coordinate system of the relating element, e.g. for beams/columns (IfcMember) aligned to the element axis local direction, for slabs/walls (IfcPlate) aligned to the element plane.
  ///    ? EccentricityInY                        : optional IfcLengthMeasure; <b>Dependent value: the eccentricity in y direction of the connection.</b> <blockquote> The different eccentricities provide the orthogonal distance from the relating and relates connection geometry.The eccentricities are given in the local coordinate system of the relating element. It is given as an explicit value alternatively to the IfcPointOrVertexPoint, if the relating element is not an IfcElement, or the IfcLocalPlacement of the relating element is not matching the main geometric axes of the relating element, e.g. member axes or wall axes. The eccentricities might reference to element dimensions. Eccentricities are typically encountered in the description of the beam-column joints. It must match the eccentricity given through the analytical model only if the relating elements object placement is not matching relevant main axis. If not given the eccentricity is assumed to be zero, such as the distance of the points is coincident or have a defined gap along the points <br /> <img src="figures/IfcConnectionPointEccentricity.svg" style="border: 0px solid grey" alt="IfcConnectionPointEccentricity" /></blockquote> NOTE: This attribute is naming for a specific perpendicular direction the value is refer to. The x,y,z-axis refer to the local coordinate system of the relating element, e.g. for beams/columns (IfcMember) aligned to the element axis local direction, for slabs/walls (IfcPlate) aligned to the element plane.
  ///    ? EccentricityInZ                        : optional IfcLengthMeasure; <b>Dependent value: eccentricity in z direction of the connection.</b> <blockquote> The different eccentricities provide the orthogonal distance from the relating and relates connection geometry.The eccentricities are given in the local coordinate system of the relating element. It is given as an explicit value alternatively to the IfcPointOrVertexPoint, if the relating element is not an IfcElement, or the IfcLocalPlacement of the relating element is not matching the main geometric axes of the relating element, e.g. member axes or wall axes. The eccentricities might reference to element dimensions. Eccentricities are typically encountered in the description of the beam-column joints. It must match the eccentricity given through the analytical model only if the relating elements object placement is not matching relevant main axis. If not given the eccentricity is assumed to be zero, such as the distance of the points is coincident or have a defined gap along the points <br /> <img src="figures/IfcConnectionPointEccentricity.svg" style="border: 0px solid grey" alt="IfcConnectionPointEccentricity" /></blockquote> NOTE: This attribute is naming for a specific perpendicular direction the value is refer to. The x,y,z-axis refer to the local coordinate system of the relating element, e.g. for beams/columns (IfcMember) aligned to the element axis local direction, for slabs/walls (IfcPlate) aligned to the element plane.
  ///    inherited PointOnRelatingElement        :           IfcPointOrVertexPoint; <b>The location of the connection geometry of the relating element where it touches the connected element.</b> The relating structural member is typically the member with higher model priority in the construction hierarchy, such as a beam for a beam to column connection, or a column for a stud/joist to column connection, or a wall for a  beam to wall connection <br /> <img src="figures/IfcConnectionPointGeometry-relatingelement.svg" style="border: 0px solid grey" alt="IfcConnectionPointGeometry-relatingelement" />
  ///    inherited PointOnRelatedElement         :           optional IfcPointOrVertexPoint; <b>The optionally given location of the connection geometry of the related element where it touches the connected element.</b><blockquote> The related structural member is typically the one with lower model priority in the construction hierarchy, such as the joist or stud, the secondary beam, or the beam perpendicular to the wall. The point on related element is usually used in the distribution of loading actions to derive the partitioning of the total load onto all the connected elements. As another example a cantilever slab to edge beam connection specifies the connection point on the central plane and the staggered IfcPointOnEdgeElement close to the slab edge. <br /> <img src="figures/IfcConnectionPointGeometry-relatedelement.svg" style="border: 0px solid grey" alt="IfcConnectionPointGeometry-relatedelement" /> <br /> For a connection of a beam to a wall of two walls, respectively, a wall to a column, the coordinates of both members are provided by the relating and related attributes, which usually are assigned to the structural analysis model views.</blockquote>
  /// </summary>
  public class IfcConnectionPointEccentricity : IfcConnectionPointGeometry
  {
    private IfcLengthMeasure eccentricityInX; // [0:1] <b>Dependent value: eccentricity in x direction of the connection.</b> <blockquote> The different eccentricities provide the orthogonal distance from the relating and relates connection geometry.The eccentricities are given in the local coordinate system of the relating element. It is given as an explicit value alternatively to the IfcPointOrVertexPoint, if the relating element is not an IfcElement, or the IfcLocalPlacement of the relating element is not matching the main geometric axes of the relating element, e.g. member axes or wall axes. The eccentricities might reference to element dimensions. Eccentricities are typically encountered in the description of the beam-column joints. It must match the eccentricity given through the analytical model only if the relating elements object placement is not matching relevant main axis. If not given the eccentricity is assumed to be zero, such as the distance of the points is coincident or have a defined gap along the points. <br /> <img src="figures/IfcConnectionPointEccentricity.svg" style="border: 0px solid grey" alt="IfcConnectionPointEccentricity" /></blockquote> NOTE: This attribute is naming for a specific perpendicular direction the value is refer to. The x,y,z-axis refer to the local coordinate system of the relating element, e.g. for beams/columns (IfcMember) aligned to the element axis local direction, for slabs/walls (IfcPlate) aligned to the element plane.
    private IfcLengthMeasure eccentricityInY; // [0:1] <b>Dependent value: the eccentricity in y direction of the connection.</b> <blockquote> The different eccentricities provide the orthogonal distance from the relating and relates connection geometry.The eccentricities are given in the local coordinate system of the relating element. It is given as an explicit value alternatively to the IfcPointOrVertexPoint, if the relating element is not an IfcElement, or the IfcLocalPlacement of the relating element is not matching the main geometric axes of the relating element, e.g. member axes or wall axes. The eccentricities might reference to element dimensions. Eccentricities are typically encountered in the description of the beam-column joints. It must match the eccentricity given through the analytical model only if the relating elements object placement is not matching relevant main axis. If not given the eccentricity is assumed to be zero, such as the distance of the points is coincident or have a defined gap along the points <br /> <img src="figures/IfcConnectionPointEccentricity.svg" style="border: 0px solid grey" alt="IfcConnectionPointEccentricity" /></blockquote> NOTE: This attribute is naming for a specific perpendicular direction the value is refer to. The x,y,z-axis refer to the local coordinate system of the relating element, e.g. for beams/columns (IfcMember) aligned to the element axis local direction, for slabs/walls (IfcPlate) aligned to the element plane.
    private IfcLengthMeasure eccentricityInZ; // [0:1] <b>Dependent value: eccentricity in z direction of the connection.</b> <blockquote> The different eccentricities provide the orthogonal distance from the relating and relates connection geometry.The eccentricities are given in the local coordinate system of the relating element. It is given as an explicit value alternatively to the IfcPointOrVertexPoint, if the relating element is not an IfcElement, or the IfcLocalPlacement of the relating element is not matching the main geometric axes of the relating element, e.g. member axes or wall axes. The eccentricities might reference to element dimensions. Eccentricities are typically encountered in the description of the beam-column joints. It must match the eccentricity given through the analytical model only if the relating elements object placement is not matching relevant main axis. If not given the eccentricity is assumed to be zero, such as the distance of the points is coincident or have a defined gap along the points <br /> <img src="figures/IfcConnectionPointEccentricity.svg" style="border: 0px solid grey" alt="IfcConnectionPointEccentricity" /></blockquote> NOTE: This attribute is naming for a specific perpendicular direction the value is refer to. The x,y,z-axis refer to the local coordinate system of the relating element, e.g. for beams/columns (IfcMember) aligned to the element axis local direction, for slabs/walls (IfcPlate) aligned to the element plane.

    /// <summary>
    /// The three eccentricities follow the two inherited points, in the order X, Y, Z.
    /// </summary>
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      IfcType.DebugType(eccentricityInX, ref ds.firstAttrib);
      IfcType.DebugType(eccentricityInY, ref ds.firstAttrib);
      IfcType.DebugType(eccentricityInZ, ref ds.firstAttrib);

      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString()
    {
      return "IFCCONNECTIONPOINTECCENTRICITY";
    }


    public IfcLengthMeasure EccentricityInX { get => eccentricityInX;}
    public IfcLengthMeasure EccentricityInY { get => eccentricityInY;}
    public IfcLengthMeasure EccentricityInZ { get => eccentricityInZ;}

    /// <summary>
    /// The base reads the two points with nesting raised. Because of that, their delimiters stay
    /// commas, and the record is closed by the eccentricities read here.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      // X and Y are never last, so they always use a plain comma.
      RStepDelimiter delim = RStepDelimiter.Komma;

      // All three values are optional. An omitted value leaves its field unassigned instead of
      // setting it to zero.
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string attrib))
      {
        eccentricityInX = new IfcLengthMeasure(attrib);
      }

      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attrib))
      {
        eccentricityInY = new IfcLengthMeasure(attrib);
      }

      // Z is the final attribute of this entity. At nesting 0 it must consume the closing
      // parenthesis.
      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;

      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attrib))
      {
        eccentricityInZ = new IfcLengthMeasure(attrib);
      }
    }
  }
}
