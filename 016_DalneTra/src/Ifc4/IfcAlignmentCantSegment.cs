/*
 * Holds one cant segment of an alignment as parsed from a STEP record. ReadStep lets the base
 * class read its two tag attributes, then fills seven fields in schema order. The getters return
 * these fields unchanged, and DoDebug prints them after the base attributes. Both ReadStep and
 * DoDebug raise a shared nesting counter around the base call. This means only the outermost class
 * closes the record, with the final delimiter when reading or a closing parenthesis when printing.
 */
namespace DalneTra.Ifc4;

using System;

public class IfcAlignmentCantSegment: IfcAlignmentParameterSegment
{
	//ATTRIBUTE	StartDistAlong:IfcLengthMeasure;
	//ATTRIBUTE	HorizontalLength:IfcNonNegativeLengthMeasure;
	//ATTRIBUTE	StartCantLeft:IfcLengthMeasure;
	//ATTRIBUTE	EndCantLeft:IfcLengthMeasure;
	//ATTRIBUTE	StartCantRight:IfcLengthMeasure;
	//ATTRIBUTE	EndCantRight:IfcLengthMeasure;
	//ATTRIBUTE	PredefinedType:IfcAlignmentCantSegmentTypeEnum;

	private IfcLengthMeasure                     startDistAlong;
	private IfcNonNegativeLengthMeasure          horizontalLength;
	private IfcLengthMeasure                     startCantLeft;
	private IfcLengthMeasure                     endCantLeft;
	private IfcLengthMeasure                     startCantRight;
	private IfcLengthMeasure                     endCantRight;
	/// <summary>
	/// Stays at the enum's default value when the text read for it does not parse as a member name.
	/// </summary>
	private Enums.IfcAlignmentCantSegmentTypeEnum predefinedType;

    public override void DoDebug(ref DebugStruct ds)
    {
        // Raising the counter before the base call stops the base class from acting as the
        // outermost one, so it does not end the printed record before these attributes follow.
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        
        DebugType(startDistAlong, ref ds.firstAttrib);
        DebugType(horizontalLength, ref ds.firstAttrib);
        DebugType(startCantLeft, ref ds.firstAttrib);
        DebugType(endCantLeft, ref ds.firstAttrib);
        DebugType(startCantRight, ref ds.firstAttrib);
        DebugType(endCantRight, ref ds.firstAttrib);
        DebugEnum(predefinedType.ToString("G") , ref ds.firstAttrib);
        
        if (ds.nesting == 0)
            Console.WriteLine(")");
    }
    
    public override string TypeString()
    {
        return "IFCALIGNMENTCANTSEGMENT";
    }
    
	public IfcLengthMeasure StartDistAlong
	{
		get {return startDistAlong;}
	}
	public IfcNonNegativeLengthMeasure HorizontalLength
	{
		get {return horizontalLength;}
	}
	public IfcLengthMeasure StartCantLeft
	{
		get {return startCantLeft;}
	}
	public IfcLengthMeasure EndCantLeft
	{
		get {return endCantLeft;}
	}
	public IfcLengthMeasure StartCantRight
	{
		get {return startCantRight;}
	}
	public IfcLengthMeasure EndCantRight
	{
		get {return endCantRight;}
	}
	public Enums.IfcAlignmentCantSegmentTypeEnum PredefinedType
	{
		get {return predefinedType;}
	}

    //**************************************************************************
    // ReadSTEP
    //**************************************************************************

    public override void ReadStep(IfcReadStruct rs)
    {
        // STEP attributes are positional, so the base's two tag attributes must be consumed first;
        // with nesting raised, the base ends its last tag with a plain comma rather than the
        // record's closing delimiter.
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;

		// Each attribute is terminated by either a colon(,), if more attributes follow,
		// or the last attribute by a paren(;)
        RStepDelimiter closeDelim = RStepDelimiter.Komma;

		string value;

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, closeDelim, out value))
			startDistAlong = new IfcLengthMeasure(value);

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, closeDelim, out value))
			horizontalLength = new IfcNonNegativeLengthMeasure(value);

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, closeDelim, out value))
			startCantLeft = new IfcLengthMeasure(value);

        // Read as optional: when nothing is read, the field is not assigned and keeps its previous
        // value.
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, closeDelim, out value))
			endCantLeft = new IfcLengthMeasure(value);

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, closeDelim, out value))
			startCantRight = new IfcLengthMeasure(value);

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, closeDelim, out value))
			endCantRight = new IfcLengthMeasure(value);

        if (rs.reader.nesting == 0) // Last attribute to read for this object
            closeDelim = RStepDelimiter.KommaParen;

        // Enum.TryParse writes the enum default into predefinedType on failure and its result is
        // ignored, so an unrecognized name silently becomes that default.
        if (rs.reader.ReadNextEnum(RStepOccurrence.Required, closeDelim, out value))
			if (Enum.TryParse(value, out predefinedType))
				;
    }
}
