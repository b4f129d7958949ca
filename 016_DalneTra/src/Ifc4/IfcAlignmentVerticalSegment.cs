/*
 * Holds one vertical alignment segment read from a STEP record: start distance, horizontal length,
 * start height, two gradients, an optional radius and a segment type. All of these are stored as
 * parsed values, with no references to resolve. ReadStep consumes the base tag attributes first
 * and then these seven in schema order, and DoDebug prints them in that same order. The nesting
 * counter shared with the base decides which level writes the closing delimiter or parenthesis.
 */
namespace DalneTra.Ifc4;

using System;

public class IfcAlignmentVerticalSegment: IfcAlignmentParameterSegment
{
	//ATTRIBUTE	StartDistAlong:IfcLengthMeasure;
	//ATTRIBUTE	HorizontalLength:IfcNonNegativeLengthMeasure;
	//ATTRIBUTE	StartHeight:IfcLengthMeasure;
	//ATTRIBUTE	StartGradient:IfcRatioMeasure;
	//ATTRIBUTE	EndGradient:IfcRatioMeasure;
	//ATTRIBUTE	RadiusOfCurvature:IfcLengthMeasure OPTIONAL;
	//ATTRIBUTE	PredefinedType:IfcAlignmentVerticalSegmentTypeEnum;

	private IfcLengthMeasure                         startDistAlong;
	private IfcNonNegativeLengthMeasure              horizontalLength;
	private IfcLengthMeasure                         startHeight;
	private IfcRatioMeasure                          startGradient;
	private IfcRatioMeasure                          endGradient;
	private IfcLengthMeasure                         radiusOfCurvature;
	/// <summary>
	/// Keeps the enum default when the type name read does not parse.
	/// </summary>
	private Enums.IfcAlignmentVerticalSegmentTypeEnum predefinedType;

    public override void DoDebug(ref DebugStruct ds)
    {
        // The raised counter tells the base not to finish the debug line, since this class still
        // has attributes to print after the base's tags.
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        
        DebugType(startDistAlong, ref ds.firstAttrib);
        DebugType(horizontalLength, ref ds.firstAttrib);
        DebugType(startHeight, ref ds.firstAttrib);
        DebugType(startGradient, ref ds.firstAttrib);
        DebugType(endGradient, ref ds.firstAttrib);
        DebugType(radiusOfCurvature, ref ds.firstAttrib);
        DebugEnum(predefinedType.ToString("G") , ref ds.firstAttrib);
        
        if (ds.nesting == 0)
            Console.WriteLine(")");
    }
    
    public override string TypeString()
    {
        return "IFCALIGNMENTVERTICALSEGMENT";
    }
    
	public IfcLengthMeasure StartDistAlong
	{
		get {return startDistAlong;}
	}
	public IfcNonNegativeLengthMeasure HorizontalLength
	{
		get {return horizontalLength;}
	}
	public IfcLengthMeasure StartHeight
	{
		get {return startHeight;}
	}
	public IfcRatioMeasure StartGradient
	{
		get {return startGradient;}
	}
	public IfcRatioMeasure EndGradient
	{
		get {return endGradient;}
	}
	public IfcLengthMeasure RadiusOfCurvature
	{
		get {return radiusOfCurvature;}
	}
	public Enums.IfcAlignmentVerticalSegmentTypeEnum PredefinedType
	{
		get {return predefinedType;}
	}

    //**************************************************************************
    // ReadSTEP
    //**************************************************************************

    public override void ReadStep(IfcReadStruct rs)
    {
        // Base attributes come first in the positional STEP record, and raising nesting makes the
        // base close its last tag with a comma instead of the record's end.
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
			startHeight = new IfcLengthMeasure(value);

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, closeDelim, out value))
			startGradient = new IfcRatioMeasure(value);

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, closeDelim, out value))
			endGradient = new IfcRatioMeasure(value);

        // Optional radius: when nothing is read, the field keeps its previous value, so the getter
        // can return an unset value.
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, closeDelim, out value))
			radiusOfCurvature = new IfcLengthMeasure(value);

        // For example, when this entity is read directly the type attribute gets the closing
        // delimiter; when a subclass reads it with nesting raised, it stays a comma.
        if (rs.reader.nesting == 0) // Last attribute to read for this object
            closeDelim = RStepDelimiter.KommaParen;

        // A failed TryParse leaves the default member in predefinedType, and no error is reported.
        if (rs.reader.ReadNextEnum(RStepOccurrence.Required, closeDelim, out value))
			if (Enum.TryParse(value, out predefinedType))
				;
    }
}
