/*
 * Adds to a half-space solid a reference to its enclosing bounding box, read as the final
 * attribute of the STEP record and resolved on demand through the entity database.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
public class IfcBoxedHalfSpace : IfcHalfSpaceSolid {

    private IfcId enclosure;

    public override void DoDebug(ref IfcEntity.DebugStruct ds) {

        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        DebugIfcId(enclosure, ref ds.firstAttrib);
        if (ds.nesting == 0) Console.WriteLine(")");
    }

    
    public override String TypeString() { return ("IFCBOXEDHALFSPACE"); }
    public IfcId Enclosure { get { return enclosure ; } }
    /// <summary>
    /// Yields null when the enclosure id is missing or names an entity that is not an
    /// IfcBoundingBox.
    /// </summary>
    public IfcBoundingBox GetEnclosure() { 
        if(enclosure != null) {
            return ifcDB.GetEntity(enclosure.DbId) as IfcBoundingBox;
        }
        return null;
    }

    public override void ReadStep(IfcReadStruct rs) {

        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        RStepDelimiter delim = RStepDelimiter.Komma;
        if(rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
        IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref enclosure);
    }

}

}
