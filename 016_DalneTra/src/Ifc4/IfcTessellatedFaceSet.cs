using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
  // ENTITY IfcTessellatedFaceSet
  public class IfcTessellatedFaceSet : IfcTessellatedItem
  {
    // Attributes
    private IfcId coordinates;


    // print all entity details
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      // Raising nesting while the base prints makes it skip its own line ending.
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;

      // Only the reference id is printed; the point list itself is not expanded.
      DebugIfcId(coordinates, ref ds.firstAttrib);

      if (ds.nesting == 0) { Console.WriteLine(" ... "); }; // last entry
    }

    // level in entity hierarchy
    public override string TypeString()
    {
      return "IFCTESSELLATEDFACESET";
    }

    // Attribute getters
    public IfcId Coordinates { get { return coordinates; } }
    /// <summary>
    /// Resolves the id through the database; returns null when no id was read or the entity is not
    /// a 3D point list.
    /// </summary>
    public IfcCartesianPointList3D GetCoordinates()
    {
      if (coordinates != null) { return ifcDB.GetEntity(coordinates.DbId) as IfcCartesianPointList3D; }
      else { return null; }
    }


    // read all attributes from step file
    public override void ReadStep(IfcReadStruct rs)
    {
      // The base reads with nesting above zero, so it leaves the closing parenthesis to this
      // class.
      rs.reader.nesting++;
      base.ReadStep(rs); // read attributes of base entity
      rs.reader.nesting--;

      RStepDelimiter delim = RStepDelimiter.Komma;
      // coordinates is the last attribute read here, so at the outermost level it also consumes
      // the closing parenthesis.
      if (rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; }
      // IfcId
      IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref coordinates);
    }
  }
}
