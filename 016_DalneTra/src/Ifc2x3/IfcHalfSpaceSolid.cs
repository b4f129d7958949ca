/*
 * Reads and debug-prints a half-space solid: a required reference to its base surface and a
 * required agreement flag, after the inherited geometric-item attributes. ReadStep runs the base
 * at nesting+1, reads the surface id, then the flag. The flag closes the record only when this is
 * the outermost class. GetBaseSurface resolves the stored id on request.
 */
namespace DalneTra.Ifc2x3;

using DalneTra.Core;
using DalneTra.Step;
using System;
using System.Resources;

/*
 ENTITY IfcHalfSpaceSolid
  ABSTRACT SUPERTYPE OF (ONEOF (IfcBoxedHalfSpace , IfcPolygonalBoundedHalfSpace)) SUBTYPE OF (IfcGeometricRepresentationItem);
  BaseSurface : IfcSurface;
  AgreementFlag : IfcBoolean;
 END_ENTITY;
*/

public class IfcHalfSpaceSolid : IfcGeometricRepresentationItem
{
    // ---------------
    // private members:

    private IfcId baseSurface;
    private IfcBoolean agreementFlag;

    // --------
    // methods:

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;

        // The surface prints as an id and the flag as a type value, in the order they are read.
        DebugIfcId(this.baseSurface, ref ds.firstAttrib);
        IfcType.DebugType(this.agreementFlag, ref ds.firstAttrib);

        if (ds.nesting == 0)
        {
            Console.WriteLine(value: ")");
        }
    }
    public override string TypeString() { return "IFCHALFSPACESOLID"; }
    
    // ----------
    // accessors:

    public IfcId BaseSurface => this.baseSurface;
    /// <summary>
    /// Returns null when no surface id was read or when the entity found is not an IfcSurface.
    /// </summary>
    public IfcSurface? GetBaseSurface()
    {
        return this.baseSurface == null ? null
            : this.ifcDB.GetEntity(this.baseSurface.DbId) as IfcSurface;
    }
    public IfcBoolean AgreementFlag => this.agreementFlag;

    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;

        // final entry of root class;
        // all other entries must have Komma delimiter
        var delimiter
            = RStepDelimiter.Komma;
        IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter,
            ref this.baseSurface);
        // For example, reading a plain half-space solid uses comma-or-parenthesis for
        // AgreementFlag. Under a subtype, a comma follows it.
        if (rs.reader.nesting == 0)
        {
            delimiter = RStepDelimiter.KommaParen;
        }
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter,
            out var agreementFlagS))
        {
            this.agreementFlag = new(agreementFlagS);
        }
    }
}
