/*
 * Reads and debug-prints a geometric representation context: a dimension count, an optional
 * precision, a world coordinate system given as a select, and an optional TrueNorth reference. The
 * base context attributes are read first at a raised nesting level, then these four in order.
 * TrueNorth is stored only as an id and resolved on request through the entity database. The
 * subcontext subclass reuses this ReadStep at nesting 1, so there TrueNorth is followed by a
 * comma.
 */
namespace DalneTra.Ifc2x3;

using DalneTra.Core;
using DalneTra.Step;
using System;
using System.Resources;

/*
 ENTITY IfcGeometricRepresentationContext
  SUBTYPE OF (IfcRepresentationContext);
  CoordinateSpaceDimension : IfcDimensionCount;
  Precision : OPTIONAL REAL;
  WorldCoordinateSystem : IfcAxis2Placement;
  TrueNorth : OPTIONAL IfcDirection;
 END_ENTITY;
*/

public class IfcGeometricRepresentationContext : IfcRepresentationContext
{
    // ---------------
    // private members:

    private IfcDimensionCount coordinateSpaceDimension;
    private IfcReal precision;
    private IfcAxis2Placement worldCoordinateSystem;
    private IfcId trueNorth;

    // --------
    // methods:

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        IfcType.DebugType(this.coordinateSpaceDimension, ref ds.firstAttrib);
        IfcType.DebugType(this.precision, ref ds.firstAttrib);
        // WorldCoordinateSystem is a select value, so it goes through DebugSelect rather than the
        // type or id printers.
        DebugSelect(this.worldCoordinateSystem, ref ds.firstAttrib);
        DebugIfcId(this.trueNorth, ref ds.firstAttrib);

        if (ds.nesting == 0)
        {
            Console.WriteLine(value: ")");
        }
    }
    public override string TypeString() { return "IFCGEOMETRICREPRESENTATIONCONTEXT"; }

    // ----------
    // accessors:

    public IfcDimensionCount CoordinateSpaceDimension { get => this.coordinateSpaceDimension; }
    public IfcReal Precision { get => this.precision; }
    public IfcAxis2Placement WorldCoordinateSystem { get => this.worldCoordinateSystem; }
    public IfcId TrueNorth { get => this.trueNorth; }
    /// <summary>
    /// Looks up the stored id in ifcDB. Returns null when no id was read or when the entity found
    /// is not an IfcDirection.
    /// </summary>
    public IfcDirection? GetTrueNorth()
    {
        return this.trueNorth == null
            ? null
            : this.ifcDB.GetEntity(this.trueNorth.DbId) as IfcDirection;
    }

    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;

        // final entry of root class;
        // all other entries must have Komma delimiter
        var delimiter
            = RStepDelimiter.Komma;
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter,
            out var coordinateSpaceDimensionS))
        {
            this.coordinateSpaceDimension = new(coordinateSpaceDimensionS);
        }
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter,
            out var precisionS))
        {
            this.precision = new(precisionS);
        }
        // The value is read by the entity's id-or-named-type helper, and the result is wrapped in
        // an IfcAxis2Placement only on success.
        if (this.ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, delimiter,
            out var worldCoordinateSystemIB))
        {
            this.worldCoordinateSystem = new(worldCoordinateSystemIB);
        }
        // TrueNorth is this class's last value, so it closes the record only at nesting 0. Under
        // IfcGeometricRepresentationSubContext it is followed by a comma.
        if (rs.reader.nesting == 0)
        {
            delimiter = RStepDelimiter.KommaParen;
        }
        IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter,
            ref this.trueNorth);
    }
}
