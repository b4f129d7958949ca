/*
 * Reads and debug-prints a grid placement: a required reference to the location intersection and
 * an optional reference to a direction intersection, both stored as ids after the inherited
 * object-placement attributes. ReadStep reads the base at nesting+1, then the two ids. Only the
 * second may close the record. Two getters resolve the ids through the entity database on demand.
 */
namespace DalneTra.Ifc2x3;

using DalneTra.Core;
using DalneTra.Step;
using System;
using System.Resources;

/*
 ENTITY IfcGridPlacement
  SUBTYPE OF (IfcObjectPlacement);
  PlacementLocation : IfcVirtualGridIntersection;
  PlacementRefDirection : OPTIONAL IfcVirtualGridIntersection;
 END_ENTITY;
*/

public class IfcGridPlacement : IfcObjectPlacement
{
    // ---------------
    // private members:

    private IfcId placementLocation;
    private IfcId placementRefDirection;

    // --------
    // methods:

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        // Both references print as ids, in reading order.
        DebugIfcId(this.placementLocation, ref ds.firstAttrib);
        DebugIfcId(this.placementRefDirection, ref ds.firstAttrib);

        if (ds.nesting == 0)
        {
            Console.WriteLine(value: ")");
        }
    }
    public override string TypeString() { return "IFCGRIDPLACEMENT"; }

    // ----------
    // accessors:

    public IfcId PlacementLocation => this.placementLocation;
    /// <summary>
    /// Returns null if no location id was read or if the referenced entity is not an
    /// IfcVirtualGridIntersection.
    /// </summary>
    public IfcVirtualGridIntersection? GetPlacementLocation()
    {
        return this.placementLocation == null ? null
            : this.ifcDB.GetEntity(this.placementLocation.DbId) as IfcVirtualGridIntersection;
    }
    public IfcId PlacementRefDirection => this.placementRefDirection;
    /// <summary>
    /// This is optional in the schema, so null also covers a placement written without a direction.
    /// </summary>
    public IfcVirtualGridIntersection? GetPlacementRefDirection()
    {
        return this.placementRefDirection == null ? null
            : this.ifcDB.GetEntity(this.placementRefDirection.DbId) as IfcVirtualGridIntersection;
    }

    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;

        // final entry of root class;
        // all other entries must have Komma delimiter
        var delimiter = RStepDelimiter.Komma;   
        // The location is never last, so it always ends with a comma.
        IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, 
            ref this.placementLocation);
        // When nesting is 0, the optional direction reference is the record's last value and takes
        // the comma-or-parenthesis ending.
        if (rs.reader.nesting == 0)
        {
            delimiter = RStepDelimiter.KommaParen;
        }
        IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, 
            ref this.placementRefDirection);
    }
}
