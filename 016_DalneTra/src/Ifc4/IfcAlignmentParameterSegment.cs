namespace DalneTra.Ifc4;

using System;

/// <summary>
/// Common base for the cant, horizontal and vertical segments; it holds the two optional tags that
/// come first in each record.
/// </summary>
public class IfcAlignmentParameterSegment: IfcEntity
{
	//ATTRIBUTE	StartTag:IfcLabel OPTIONAL;
	//ATTRIBUTE	EndTag:IfcLabel OPTIONAL;

	private IfcLabel                                 startTag;
	private IfcLabel                                 endTag;

	public IfcLabel StartTag
	{
		get {return startTag;}
	}
	public IfcLabel EndTag
	{
		get {return endTag;}
	}

    /// <summary>
    /// When it is dumped on its own it ends with " ... " rather than ")", which marks that a
    /// subtype's attributes would follow.
    /// </summary>
    public override void DoDebug(ref DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        
        DebugType(startTag, ref ds.firstAttrib);
        DebugType(endTag, ref ds.firstAttrib);
        
        if (ds.nesting == 0)
            Console.WriteLine(" ... ");
    }
    
    public override string TypeString()
    {
        return "IFCALIGNMENTPARAMETERSEGMENT";
    }
    
    //**************************************************************************
    // ReadSTEP
    //**************************************************************************

    public override void ReadStep(IfcReadStruct rs)
    {
		// Each attribute is terminated by either a colon(,), if more attributes follow,
		// or the last attribute by a paren(;)
        RStepDelimiter closeDelim = RStepDelimiter.Komma;

		string value;

        // Both tags are optional, so either may be null after reading.
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, closeDelim, out value))
			startTag = new IfcLabel(value);

        // EndTag ends the record only when no subclass is reading; otherwise subclasses expect a
        // comma here.
        if (rs.reader.nesting == 0) // Last attribute to read for this object
            closeDelim = RStepDelimiter.KommaParen;

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, closeDelim, out value))
			endTag = new IfcLabel(value);
    }
}
