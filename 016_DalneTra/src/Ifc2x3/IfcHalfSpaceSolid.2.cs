/*
 * Represents a half-space solid by a required reference to a base surface and a required boolean
 * agreement flag, read after the base item's attributes. The surface id is resolved against the
 * entity database only in GetBaseSurface.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
public class IfcHalfSpaceSolid : IfcGeometricRepresentationItem
{
    IfcId baseSurface;
    IfcBoolean agreementFlag;


    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        DebugIfcId(baseSurface, ref ds.firstAttrib);
        IfcType.DebugType(agreementFlag, ref ds.firstAttrib);
        if(ds.nesting==0)
            Console.WriteLine(")");
    }

    public override string TypeString() { return "IFCHALFSPACESOLID"; }


     public IfcId BaseSurface { get { return baseSurface; } }

    /// <summary>
    /// Returns null when the id is absent or when the entity found is not an IfcSurface.
    /// </summary>
    public IfcSurface GetBaseSurface()
    {
        if(baseSurface != null)
            return ifcDB.GetEntity(baseSurface.DbId) as IfcSurface;
        return null;
    }
     public IfcBoolean AgreementFlag { get { return agreementFlag; } }

    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        RStepDelimiter delim = RStepDelimiter.Komma;
        ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref baseSurface);
        // The flag is the last attribute, so a top-level read lets it end at the closing
        // parenthesis.
        if(rs.reader.nesting==0)
        delim = RStepDelimiter.KommaParen;
        string item;
        if(rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out item))
            agreementFlag = new IfcBoolean(item);
    }
}
}
