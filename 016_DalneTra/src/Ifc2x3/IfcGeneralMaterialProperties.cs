/*
 * Reads and debug-prints general material properties: three optional measures that follow the
 * inherited material-properties attributes. ReadStep first lets the base read its part at a raised
 * nesting level. It then reads MolecularWeight, Porosity and MassDensity in schema order. Only the
 * last of these may end the record. DoDebug prints the same three values in the same order and
 * closes the line only at the outermost level.
 */
namespace DalneTra.Ifc2x3;

using DalneTra.Core;
using DalneTra.Step;
using System;
using System.Resources;

/*
 ENTITY IfcGeneralMaterialProperties
  SUBTYPE OF (IfcMaterialProperties);
   MolecularWeight : OPTIONAL IfcMolecularWeightMeasure;
   Porosity : OPTIONAL IfcNormalisedRatioMeasure;
   MassDensity : OPTIONAL IfcMassDensityMeasure;
 END_ENTITY;
*/

public class IfcGeneralMaterialProperties : IfcMaterialProperties
{
    // ---------------
    // private members:

    private IfcMolecularWeightMeasure molecularWeight;
    /// <summary>
    /// Like its neighbours, this field keeps its default until ReadStep finds a value for it.
    /// </summary>
    private IfcNormalisedRatioMeasure porosity;
    private IfcMassDensityMeasure massDensity;

    // --------
    // methods:

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        // The debug order must match the STEP attribute order so the printed record lines up with
        // the file.
        IfcType.DebugType(this.molecularWeight, ref ds.firstAttrib);
        IfcType.DebugType(this.porosity, ref ds.firstAttrib);
        IfcType.DebugType(this.massDensity, ref ds.firstAttrib);

        if (ds.nesting == 0)
        {
            Console.WriteLine(value: ")");
        }
    }
    public override string TypeString() { return "IFCGENERALMATERIALPROPERTIES"; }

    // ----------
    // accessors:

    public IfcMolecularWeightMeasure MolecularWeight => this.molecularWeight;
    public IfcNormalisedRatioMeasure Porosity => this.porosity;
    public IfcMassDensityMeasure MassDensity => this.massDensity;

    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;

        // final entry of root class;
        // all other entries must have Komma delimiter
        var delimiter = RStepDelimiter.Komma;
        // A field is built only when the read call returns true. An optional value that is not
        // read leaves the field at its default.
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter,
            out var molecularWeightS))
        {
            this.molecularWeight = new(molecularWeightS);
        }
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter,
            out var porosityS))
        {
            this.porosity = new(porosityS);
        }
        // The delimiter switch comes after the first two reads, so only MassDensity, the last
        // value, can take the closing-parenthesis ending. It does so only when nesting is 0.
        if (rs.reader.nesting == 0)
        {
            delimiter = RStepDelimiter.KommaParen;
        }
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter,
            out var massDensityS))
        {
            this.massDensity = new(massDensityS);
        }
    }
}
