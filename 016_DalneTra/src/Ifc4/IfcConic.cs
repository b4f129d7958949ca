using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;

namespace DalneTra.Ifc4
{
  /// <summary>
  /// https://standards.buildingsmart.org/IFC/RELEASE/IFC4/ADD2_TC1/HTML/schema/ifcgeometryresource/lexical/ifcconic.htm
  /// IFC 4 ADD2 TC1 Release
	/// Supertype = IfcCurve (ABS)
  /// Attributes:
  ///    inherited Dim                   :           IfcDimensionCount; <b>Dimension of curve</b> indicating whether its points are of dimension two or three. Curves with Dim = 2 are situated in the IfcDimensionalExponents.xy plane of the local coordinate system for a placement, or of the global coordinate system, if no placement exists.
  ///    ? Position                      : IfcAxis2Placement; <b>Position of conic in supporting coordinate space.</b><blockquote> It is in the IfcDimensionalExponents.xy plane of the supporting coordinate system.</blockquote>
  /// </summary>
  public class IfcConic : IfcCurve
  {
    private IfcAxis2Placement position; // [1:1] <b>Position of conic in supporting coordinate space.</b><blockquote> It is in the IfcDimensionalExponents.xy plane of the supporting coordinate system.</blockquote>

    /// <summary>
    /// At nesting 0 this prints " ... " instead of ")".
    /// </summary>
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      DebugSelect(position, ref ds.firstAttrib);

      if (ds.nesting == 0)
        Console.WriteLine(" ... ");
    }

    public override string TypeString()
    {
      return "IFCCONIC";
    }


    public IfcAxis2Placement Position { get => position;}

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;

      RStepDelimiter delim = RStepDelimiter.Komma;

      // Position is the last attribute of this class. At nesting 0 its delimiter also ends the
      // record.
      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;

      // The value may be an entity reference or a named type. Either form is wrapped in the
      // IfcAxis2Placement select.
      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim, out IfcBase selection))
      {
        position = new IfcAxis2Placement(selection);
      }
    }
  }
}
