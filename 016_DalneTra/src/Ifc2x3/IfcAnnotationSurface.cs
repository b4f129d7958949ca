/*
 * Describes an annotation surface by a required reference to a geometric representation item and
 * an optional reference to texture coordinates, each held as an IfcId. ReadStep reads the base
 * attributes with nesting raised, then the two references in order; at top level the second uses
 * the closing delimiter. The Get methods turn the ids into entities through ifcDB.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3;

//EXPRESS specification:
/*
ENTITY IfcAnnotationSurface 
  SUBTYPE OF (IfcGeometricRepresentationItem);
  Item : IfcGeometricRepresentationItem;
  TextureCoordinates : OPTIONAL IfcTextureCoordinate;
END_ENTITY;
*/

public class IfcAnnotationSurface : IfcGeometricRepresentationItem
{
    private IfcId item;// attribute index[0]
    private IfcId textureCoordinates;// attribute index[1] : optional

    //--------------------------------------

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        DebugIfcId(item, ref ds.firstAttrib);
        DebugIfcId(textureCoordinates, ref ds.firstAttrib);
        if (ds.nesting == 0) System.Console.WriteLine(")");
    }//end()

    //--------------------------------------

    public override string TypeString() { return "IFCANNOTATIONSURFACE"; }

    //--------------------------------------

    // pos 0  attribute  Item:IfcGeometricRepresentationItem (ReadOnly) 

    public IfcId Item { get { return item; } }

    /// <summary>
    /// The as cast yields null instead of throwing when the referenced entity has another type.
    /// </summary>
    public IfcGeometricRepresentationItem GetItem() { return item != null ? ifcDB.GetEntity(item.DbId) as IfcGeometricRepresentationItem : null; }

    // pos 1  attribute  TextureCoordinates:IfcTextureCoordinate (ReadOnly) 

    public IfcId TextureCoordinates { get { return textureCoordinates; } }

    /// <summary>
    /// Returns null while textureCoordinates is null, so callers must handle a missing optional
    /// attribute.
    /// </summary>
    public IfcTextureCoordinate GetTextureCoordinates() { return textureCoordinates != null ? ifcDB.GetEntity(textureCoordinates.DbId) as IfcTextureCoordinate : null; }

    //--------------------------------------

    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        RStepDelimiter delim = RStepDelimiter.Komma;
        IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref item);
        if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
        // This is the last attribute of this class, so it alone switches to KommaParen when the
        // object is read at top level.
        IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref textureCoordinates);
    }//end()
}
