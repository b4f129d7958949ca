/*
 * Reads and prints a fill area given by a required outer boundary curve and an optional set of
 * inner boundary curves, both stored as IfcId references into the entity database. ReadStep reads
 * the base attributes, then the outer reference, then the optional list. GetOuterBoundary resolves
 * the stored id to a curve on demand.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3;

//EXPRESS specification:
/*
ENTITY IfcAnnotationFillArea 
  SUBTYPE OF (IfcGeometricRepresentationItem);
  OuterBoundary : IfcCurve;
  InnerBoundaries : OPTIONAL SET[1:?] OF IfcCurve;
END_ENTITY;
*/

public class IfcAnnotationFillArea : IfcGeometricRepresentationItem
{
    private IfcId outerBoundary;// attribute index[0]
    private SetOf_IfcCurve_1_n innerBoundaries; // attribute index[1] : optional

    //--------------------------------------

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        DebugIfcId(outerBoundary, ref ds.firstAttrib);
        // A fresh flag for the list items, independent of ds.firstAttrib, which tracks the
        // record's own attributes.
        bool firstAttrib = true;
        if (DebugListOpen(InnerBoundaries, ref ds.firstAttrib))
        {
            foreach (IfcId id in InnerBoundaries)
                DebugIfcId(id, ref firstAttrib);
            System.Console.Write(")");
        }
        if (ds.nesting == 0) System.Console.WriteLine(")");
    }//end()

    //--------------------------------------

    public override string TypeString() { return "IFCANNOTATIONFILLAREA"; }

    //--------------------------------------

    // pos 0  attribute  OuterBoundary:IfcCurve (ReadOnly) 

    public IfcId OuterBoundary { get { return outerBoundary; } }

    /// <summary>
    /// Returns null when no id was read or when the database entry is not an IfcCurve.
    /// </summary>
    public IfcCurve GetOuterBoundary() { return outerBoundary != null ? ifcDB.GetEntity(outerBoundary.DbId) as IfcCurve : null; }

    // pos 1  attribute  InnerBoundaries:SET[1:?] OF IfcCurve (ReadOnly) 

    public SetOf_IfcCurve_1_n InnerBoundaries { get { return innerBoundaries; } }

    //--------------------------------------

    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;
        RStepDelimiter delim = RStepDelimiter.Komma;
        IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref outerBoundary);
        if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
        // If the optional list is absent, innerBoundaries stays null.
        if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
        {
            innerBoundaries = new SetOf_IfcCurve_1_n();
            bool done = false;
            while (!done)
            {
                // Elements are read with KommaParen inside the list, and ReadIfcId sets done. A
                // false return adds nothing, but the loop still continues until done is set.
                if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId out_id, ref done))
                    innerBoundaries.Add(out_id);
            }
            rs.reader.ReadListEnd(delim);
        }
    }//end()
}
