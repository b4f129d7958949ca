/*
 * Places an object on a grid through a required reference to a virtual grid intersection, plus an
 * optional second one for the reference direction. Both are read from STEP after the base
 * placement's attributes, stored as ids, and resolved only by their getters.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
public class IfcGridPlacement : IfcObjectPlacement
{
    IfcId placementLocation;
    IfcId placementRefDirection;


    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        DebugIfcId(placementLocation, ref ds.firstAttrib);
        DebugIfcId(placementRefDirection, ref ds.firstAttrib);
        if(ds.nesting==0)
            Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCGRIDPLACEMENT"; }


     public IfcId PlacementLocation { get { return placementLocation; } }

    /// <summary>
    /// Returns null if no id was read or if the entity found is not an IfcVirtualGridIntersection.
    /// </summary>
    public IfcVirtualGridIntersection GetPlacementLocation()
    {
        if(placementLocation != null)
            return ifcDB.GetEntity(placementLocation.DbId) as IfcVirtualGridIntersection;
        return null;
    }
     public IfcId PlacementRefDirection { get { return placementRefDirection; } } // optional

    /// <summary>
    /// Same lookup for the optional direction, so null is also the normal result when the attribute
    /// was omitted.
    /// </summary>
    public IfcVirtualGridIntersection GetPlacementRefDirection() // optional
    {
        if(placementRefDirection != null)
            return ifcDB.GetEntity(placementRefDirection.DbId) as IfcVirtualGridIntersection;
        return null;
    }

    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        RStepDelimiter delim = RStepDelimiter.Komma;
        ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref placementLocation);
        // The reference direction is the final attribute, so it alone may end at the closing
        // parenthesis at top level.
        if(rs.reader.nesting==0)
        delim = RStepDelimiter.KommaParen;
        ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref placementRefDirection);
    }
}
}
