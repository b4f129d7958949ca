using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3;

/// <summary>
/// Abstract surface entity for the definition of elementary surfaces.
/// Attributes:
///    Position : IfcAxis2Placement3D : Reference to the Coordinate system
///      in which the surface is defined.
/// WR31    : SELF.Position.Dim = 3: 
/// </summary>
public class IfcElementarySurface : IfcSurface
{
    //Attributes
    IfcId position;

    //Methods
    public override void DoDebug(ref DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        // Position is printed as an entity reference, not as an inline value.
        DebugIfcId(position, ref ds.firstAttrib);

        if (ds.nesting == 0)
            Console.WriteLine(" ... ");
    }

    public override string TypeString()
    {
        return "IFCELEMENTARYSURFACE";
    }

    //=========================
    // additional methods
    //=========================
    // step read
    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;

        RStepDelimiter d = RStepDelimiter.Komma;
        if (rs.reader.nesting == 0)
            d = RStepDelimiter.KommaParen;

        // Position is the only attribute this class adds, so it ends the record at nesting zero.
        ReadNextIfcId(rs, RStepOccurrence.Required, d, ref position);
    }


    public IfcId Position { get { return position; } }

    // get Position
    public IfcAxis2Placement3D GetPosition()
    {
        // The method returns null when no position was read or when the referenced entity is not
        // an IfcAxis2Placement3D.
        if (position != null)
        {
            return ifcDB.GetEntity(position.DbId) as IfcAxis2Placement3D;
        }
        return null;
    }


    public IfcElementarySurface() { }
}
