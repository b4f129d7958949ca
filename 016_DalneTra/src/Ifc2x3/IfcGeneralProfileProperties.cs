/*
 * Reads and debug-prints general profile properties: five optional measures appended to the
 * inherited profile-properties attributes. ReadStep delegates to the base at nesting+1, then reads
 * PhysicalWeight, Perimeter, the two plate thicknesses and CrossSectionArea strictly in schema
 * order. The first four always end in a comma. DoDebug mirrors that order and prints the closing
 * parenthesis only when this is the outermost class.
 */
namespace DalneTra.Ifc2x3;

using DalneTra.Core;
using DalneTra.Step;
using System;
using System.Resources;

/*
 ENTITY IfcGeneralProfileProperties
  SUBTYPE OF (IfcProfileProperties);
  PhysicalWeight :  OPTIONAL IfcMassPerLengthMeasure;
  Perimeter :  OPTIONAL IfcPositiveLengthMeasure;
  MinimumPlateThickness :  OPTIONAL IfcPositiveLengthMeasure;
  MaximumPlateThickness :  OPTIONAL IfcPositiveLengthMeasure;
  CrossSectionArea :  OPTIONAL IfcAreaMeasure;
 END_ENTITY;
*/

public class IfcGeneralProfileProperties : IfcProfileProperties
{
    // ---------------
    // private members:

    private IfcMassPerLengthMeasure physicalWeight;
    /// <summary>
    /// Perimeter and both plate thicknesses share the positive-length measure type. Only the
    /// reading order tells them apart.
    /// </summary>
    private IfcPositiveLengthMeasure perimeter;
    private IfcPositiveLengthMeasure minimumPlateThickness;
    private IfcPositiveLengthMeasure maximumPlateThickness;
    private IfcAreaMeasure crossSectionArea;

    // --------
    // methods:

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        // Nesting is raised so that the base class prints its attributes but leaves the record
        // open for the five below.
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        IfcType.DebugType(this.physicalWeight, ref ds.firstAttrib);
        IfcType.DebugType(this.perimeter, ref ds.firstAttrib);
        IfcType.DebugType(this.minimumPlateThickness, ref ds.firstAttrib);
        IfcType.DebugType(this.maximumPlateThickness, ref ds.firstAttrib);
        IfcType.DebugType(this.crossSectionArea, ref ds.firstAttrib);

        if (ds.nesting == 0)
        {
            Console.WriteLine(value: ")");
        }
    }
    /// <summary>
    /// This is the record keyword matched when reading and used when writing.
    /// </summary>
    public override string TypeString() { return "IFCGENERALPROFILEPROPERTIES"; }

    // ----------
    // accessors:

    public IfcMassPerLengthMeasure PhysicalWeight => this.physicalWeight;
    public IfcPositiveLengthMeasure Perimeter => this.perimeter;
    public IfcPositiveLengthMeasure MinimumPlateThickness
        => this.minimumPlateThickness;
    public IfcPositiveLengthMeasure MaximumPlateThickness
        => this.maximumPlateThickness;
    public IfcAreaMeasure CrossSectionArea => this.crossSectionArea;

    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;

        // final entry of root class;
        // all other entries must have Komma delimiter
        var delimiter = RStepDelimiter.Komma;
        // Each optional read constructs its field only on success. If a read returns false, that
        // field keeps its default and the next read continues with the following value.
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter,
            out var physicalWeightS))
        {
            this.physicalWeight = new(physicalWeightS);
        }
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter,
            out var perimeterS))
        {
            this.perimeter = new(perimeterS);
        }
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter,
            out var minimumPlateThicknessS))
        {
            this.minimumPlateThickness = new(minimumPlateThicknessS);
        }
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter,
            out var maximumPlateThicknessS))
        {
            this.maximumPlateThickness = new(maximumPlateThicknessS);
        }
        // For example, read directly (nesting 0), CrossSectionArea ends with comma-or-parenthesis.
        // Read under a subtype (nesting 1), it uses a plain comma because the subtype's values
        // follow.
        if (rs.reader.nesting == 0)
        {
            delimiter = RStepDelimiter.KommaParen;
        }
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter,
            out var crossSectionAreaS))
        {
            // This is the last read, so it leaves the reader past this class's part of the record.
            this.crossSectionArea = new(crossSectionAreaS);
        }
    }
}
