using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
  public class IfcPlacement : IfcGeometricRepresentationItem
  {
    private IfcId location;
    /// <summary>
    /// Writes STEP entity to console.
    /// </summary>
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(location, ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(" ... ");
    }

    /// <summary>
    /// Returns capitalized IFC type string.
    /// </summary>
    public override string TypeString()
    {
      return "IFCPLACEMENT";
    }

    #region Attributes

    public IfcId Location
    { get { return location; } }

    public IfcCartesianPoint GetLocation()
    {
      // Returns null when no location id was read, and also when the id names an entity that is
      // not a cartesian point.
      if (location == null)
        return null;
      return ifcDB.GetEntity(location.DbId) as IfcCartesianPoint;
    }

    #endregion

    /// <summary>
    /// Reads entity from STEP file.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      // Location is this class's only attribute and comes after the base ones. Raising nesting
      // during the base read leaves the closing parenthesis to this read.
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delim = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref location);
    }
  }
  public class IfcPlanarBox : IfcPlanarExtent
  {
    private IfcAxis2Placement placement;

    /// <summary>
    /// Writes STEP entity to console.
    /// </summary>
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugSelect(placement, ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    /// <summary>
    /// Returns capitalized IFC type string.
    /// </summary>
    public override string TypeString()
    {
      return "IFCPLANARBOX";
    }

    #region Attributes

    public IfcAxis2Placement Placement
    { get { return placement; } }

    #endregion

    /// <summary>
    /// Reads entity from STEP file.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delim = RStepDelimiter.Komma;
      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;
      // The placement is a select value: the token may be an entity id or a typed value, and it is
      // wrapped in IfcAxis2Placement.
      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delim,
         out IfcBase aBase))
        placement = new IfcAxis2Placement(aBase);
    }
  }

  public class IfcPlanarExtent : IfcGeometricRepresentationItem
  {
    private IfcLengthMeasure sizeInX;
    private IfcLengthMeasure sizeInY;

    /// <summary>
    /// Writes STEP entity to console.
    /// </summary>
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(sizeInX, ref ds.firstAttrib);
      IfcType.DebugType(sizeInY, ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    /// <summary>
    /// Returns capitalized IFC type string.
    /// </summary>
    public override string TypeString()
    {
      return "IFCPLANAREXTENT";
    }

    #region Attributes

    public IfcLengthMeasure SizeInX
    { get { return sizeInX; } }

    public IfcLengthMeasure SizeInY
    { get { return sizeInY; } }

    #endregion

    /// <summary>
    /// Reads entity from STEP file.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delim = RStepDelimiter.Komma;
      // SizeInX is followed by SizeInY, so only the second size can take the closing-parenthesis
      // delimiter.
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out string st))
        sizeInX = new IfcLengthMeasure(st);
      if (rs.reader.nesting == 0)
        delim = RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out st))
        sizeInY = new IfcLengthMeasure(st);
    }
  }

  public class IfcPlane : IfcElementarySurface
  {
    /// <summary>
    /// Writes STEP entity to console.
    /// </summary>
    public override void DoDebug(ref DebugStruct ds)
    {
      // Nesting is raised so that the base does not print the closing parenthesis and only this
      // outermost call ends the line.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    /// <summary>
    /// Returns capitalized IFC type string.
    /// </summary>
    public override string TypeString()
    {
      return "IFCPLANE";
    }

    /// <summary>
    /// Reads entity from STEP file.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      // No attributes of its own, so the base reads everything, including the closing delimiter at
      // top level.
      base.ReadStep(rs);
    }
  }

}
