/*
 * Holds a well-known-text literal and a reference to a coordinate reference system, filled from a
 * STEP record by ReadStep and printed by DoDebug. The reference is kept as an IfcId and is
 * resolved through the entity database only when GetCoordinateReferenceSystem is called.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;


namespace DalneTra.Ifc4
{
  public class IfcWellKnownText : IfcEntity
  {
    IfcWellKnownTextLiteral     wellKnownText;     //  : IfcWellKnownTextLiteral;
    IfcId                       coordinateReferenceSystem;     //  : IfcCoordinateReferenceSystem;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(wellKnownText, ref ds.firstAttrib);
      DebugIfcId(coordinateReferenceSystem, ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }

    public override string TypeString()  {    return   "IFCWELLKNOWNTEXT";   }

    public IfcWellKnownTextLiteral WellKnownText { get { return wellKnownText; } }
    public IfcId CoordinateReferenceSystem { get { return coordinateReferenceSystem; } }
      public IfcCoordinateReferenceSystem GetCoordinateReferenceSystem()
  {
    // Returns null when no reference was read, or when the stored entity is not an
    // IfcCoordinateReferenceSystem because of the as-cast.
    if (coordinateReferenceSystem != null)
      return ifcDB.GetEntity(coordinateReferenceSystem.DbId) as IfcCoordinateReferenceSystem;
    return null;
  }


    /// <summary>
    /// Reads only these two attributes without calling the base reader, so the text must come first
    /// in the record and the reference second.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      RStepDelimiter   notLast = RStepDelimiter.Komma;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, notLast, out string sbuf))
        wellKnownText              = new    IfcWellKnownTextLiteral  (sbuf);
      if (rs.reader.nesting == 0)    notLast = RStepDelimiter.KommaParen;
      ReadNextIfcId(rs, RStepOccurrence.Required, notLast, ref coordinateReferenceSystem);
    }


  }
}
