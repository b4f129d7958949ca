/*
 * Holds one horizontal alignment segment read from a STEP record. The start point is kept as a
 * reference id and looked up in the entity database on demand. The angle, radii, length, optional
 * height and segment type are stored as parsed values. ReadStep reads the base tags first and then
 * these seven attributes in schema order, and DoDebug prints them in the same order. A nesting
 * counter shared with the base decides which level closes the record.
 */
namespace DalneTra.Ifc4;

using System;

public class IfcAlignmentHorizontalSegment: IfcAlignmentParameterSegment
{
	//ATTRIBUTE	StartPoint:IfcCartesianPoint;
	//ATTRIBUTE	StartDirection:IfcPlaneAngleMeasure;
	//ATTRIBUTE	StartRadiusOfCurvature:IfcLengthMeasure;
	//ATTRIBUTE	EndRadiusOfCurvature:IfcLengthMeasure;
	//ATTRIBUTE	SegmentLength:IfcNonNegativeLengthMeasure;
	//ATTRIBUTE	GravityCenterLineHeight:IfcPositiveLengthMeasure OPTIONAL;
	//ATTRIBUTE	PredefinedType:IfcAlignmentHorizontalSegmentTypeEnum;

	private IfcId                                    startPoint;
	private IfcPlaneAngleMeasure                     startDirection;
	private IfcLengthMeasure                         startRadiusOfCurvature;
	private IfcLengthMeasure                         endRadiusOfCurvature;
	private IfcNonNegativeLengthMeasure              segmentLength;
	private IfcPositiveLengthMeasure                 gravityCenterLineHeight;
	private Enums.IfcAlignmentHorizontalSegmentTypeEnum predefinedType;

	public IfcId StartPoint
	{
		get {return startPoint;}
	}

	public IfcCartesianPoint GetStartPoint()
	{
		// Returns null when no id was read, and the 'as' cast also yields null if the id resolves
		// to an entity that is not an IfcCartesianPoint.
		if (startPoint != null)
			return (ifcDB.GetEntity(startPoint.DbId) as IfcCartesianPoint);
		else
			return null;
	}

	public IfcPlaneAngleMeasure StartDirection
	{
		get {return startDirection;}
	}
	public IfcLengthMeasure StartRadiusOfCurvature
	{
		get {return startRadiusOfCurvature;}
	}
	public IfcLengthMeasure EndRadiusOfCurvature
	{
		get {return endRadiusOfCurvature;}
	}
	public IfcNonNegativeLengthMeasure SegmentLength
	{
		get {return segmentLength;}
	}
	public IfcPositiveLengthMeasure GravityCenterLineHeight
	{
		get {return gravityCenterLineHeight;}
	}
	public Enums.IfcAlignmentHorizontalSegmentTypeEnum PredefinedType
	{
		get {return predefinedType;}
	}

    public override void DoDebug(ref DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        
        DebugIfcId(startPoint, ref ds.firstAttrib);
        DebugType(startDirection, ref ds.firstAttrib);
        DebugType(startRadiusOfCurvature, ref ds.firstAttrib);
        DebugType(endRadiusOfCurvature, ref ds.firstAttrib);
        DebugType(segmentLength, ref ds.firstAttrib);
        DebugType(gravityCenterLineHeight, ref ds.firstAttrib);
        DebugEnum(predefinedType.ToString("G") , ref ds.firstAttrib);
        
        if (ds.nesting == 0)
            Console.WriteLine(")");
    }
    
    public override string TypeString()
    {
        return "IFCALIGNMENTHORIZONTALSEGMENT";
    }
    
    //**************************************************************************
    // ReadSTEP
    //**************************************************************************

    public override void ReadStep(IfcReadStruct rs)
    {
        // Raising nesting makes the base end its tag attributes with a comma, because the record
        // continues with this segment's own attributes.
        rs.reader.nesting++;
        base.ReadStep(rs);
        rs.reader.nesting--;

		// Each attribute is terminated by either a colon(,), if more attributes follow,
		// or the last attribute by a paren(;)
        RStepDelimiter closeDelim = RStepDelimiter.Komma;

        // The start point comes first and is an entity reference rather than a plain value, so
        // ReadNextIfcId fills the id field in place.
        ReadNextIfcId(rs, RStepOccurrence.Required, closeDelim, ref startPoint);

		string value;

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, closeDelim, out value))
			startDirection = new IfcPlaneAngleMeasure(value);

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, closeDelim, out value))
			startRadiusOfCurvature = new IfcLengthMeasure(value);

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, closeDelim, out value))
			endRadiusOfCurvature = new IfcLengthMeasure(value);

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, closeDelim, out value))
			segmentLength = new IfcNonNegativeLengthMeasure(value);

        // The only optional attribute here; when it is absent, the field keeps its previous value.
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, closeDelim, out value))
			gravityCenterLineHeight = new IfcPositiveLengthMeasure(value);

        // Only the outermost class switches to the closing delimiter, so a subclass calling in
        // with nesting raised still gets a comma after the type.
        if (rs.reader.nesting == 0) // Last attribute to read for this object
            closeDelim = RStepDelimiter.KommaParen;

        // An unparsable type name leaves predefinedType at the enum default, because TryParse
        // writes that default on failure and its result is ignored.
        if (rs.reader.ReadNextEnum(RStepOccurrence.Required, closeDelim, out value))
			if (Enum.TryParse(value, out predefinedType))
				;
    }
}
