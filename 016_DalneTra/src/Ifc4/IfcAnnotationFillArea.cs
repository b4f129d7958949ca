/*
 * Holds a fill area bounded by one outer curve and an optional set of inner curves, all stored as
 * ids and looked up in the entity database on demand. ReadStep reads the outer reference and then
 * a parenthesized list of inner references. DoDebug prints both, with the list inside its own
 * parentheses.
 */
namespace DalneTra.Ifc4;

using System;

public class IfcAnnotationFillArea: IfcGeometricRepresentationItem
{
//ENTITY IfcAnnotationFillArea
//  SUBTYPE OF (IfcGeometricRepresentationItem);
	//ATTRIBUTE	OuterBoundary:IfcCurve;
	private IfcId                                    outerBoundary;

	//ATTRIBUTE	InnerBoundaries:SET [1:?] OF IfcCurve
	private SetOf_IfcCurve_1_n                       innerBoundaries;

	public IfcId OuterBoundary
	{
		get {return outerBoundary;}
	}
	public IfcCurve GetOuterBoundary()
	{
		// Null when no id was read or when the referenced entity is not an IfcCurve.
		if (outerBoundary != null)
			return (ifcDB.GetEntity(outerBoundary.DbId) as IfcCurve);
		else
			return null;
	}
	
	public SetOf_IfcCurve_1_n InnerBoundaries // Of IfcId
    {
		get {return innerBoundaries;}
	}
    
//END_ENTITY;

    public override void DoDebug(ref DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        
        DebugIfcId(outerBoundary, ref ds.firstAttrib);
        
        // A separate first flag restarts separator handling inside the list, independent of the
        // attribute-level flag.
        bool first = true;
        if (DebugListOpen(InnerBoundaries, ref ds.firstAttrib))
        {
            foreach (IfcId id in InnerBoundaries)
                DebugIfcId(id, ref first);
              
            Console.Write(")");
        }
        
        if (ds.nesting == 0)
            Console.WriteLine(")");
    }
    
    public override string TypeString()
    {
        return "IFCANNOTATIONFILLAREA";
    }
    
    //**************************************************************************
    // ReadSTEP
    //**************************************************************************

    public override void ReadStep(IfcReadStruct rs)
    {
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;

		// Each attribute is terminated by either a colon(,), if more attributes follow,
		// or the last attribute by a paren(;)
        RStepDelimiter closeDelim = RStepDelimiter.Komma;

        ReadNextIfcId(rs, RStepOccurrence.Required, closeDelim, ref outerBoundary);

        if (rs.reader.nesting == 0) // Last attribute to read for this object
            closeDelim = RStepDelimiter.KommaParen;

        // When the list is absent, the field stays null. Otherwise each id up to the closing
        // parenthesis is added, and ReadListEnd then consumes the delimiter that follows the list.
        if (rs.reader.ReadListBegin(RStepOccurrence.Optional, closeDelim))
        {
        	innerBoundaries = new SetOf_IfcCurve_1_n();

        	bool finished = false;
        	while (!finished)
        	{
                IfcId value;
        	    // Each element is read with a closing-paren delimiter, so ReadIfcId can signal the
        	    // end of the list through finished.
        	    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out value, ref finished))
        	   		innerBoundaries.Add(value);
			}

			rs.reader.ReadListEnd(closeDelim);
		}
    }
}
