namespace DalneTra.Ifc4;

using System;
using DalneTra.Ifc4.Enums;

/// <summary>
/// Applied value whose attributes are all optional; it may aggregate child applied values through
/// Components.
/// </summary>
public class IfcAppliedValue: IfcEntity
{
//ENTITY IfcAppliedValue;
	//Name	<* IfcLabel	Descriptive name of the applied value. For example: 'SquareFootCost'.
	private IfcLabel                                name;
	//Description	<* IfcText	Text describing the nature of the specific applied value.
	private IfcText                                 description;
	//AppliedValue	<* IfcAppliedValueSelect	The value that has been set through the rule and formula. If no further calculations are required then that value can be derived from the application of the UnitBasis to the number, count ratio or measured value using the result or unit formula. If further calculations are required based on this primary quantity then the value that re-results from the application of this quantity needs to be calculated recursively. In this case the applied value is the component of an applied value aggregation and a formula for calculating that component is then the Result of the associated measure with unit.
	private IfcAppliedValueSelect                   appliedValue;
	//UnitBasis	<* IfcMeasureWithUnit	The unit in which the number or count has been quantified.
	private IfcId                                    unitBasis;           
	//ApplicableDate	<* IfcDate	The date for which the values are applicable.
	private IfcDate                                 applicableDate;
	//FixedUntilDate	<* IfcDate	The date until which the values are valid.
	private IfcDate                                 fixedUntilDate;
	//Category	<* IfcLabel	The category of the applied value. For example: 'Property Tax'.
	private IfcLabel                                category;
	//Condition	<* IfcLabel	The condition of the applied value..
	private IfcLabel                                condition;
	//ArithmeticOperator	<* IfcArithmeticOperatorEnum	Arithmetic operator used to combine the values of the components. If it is not given, then the arithmetic operator is NONE and the AppliedValue is used. If no Formula is given then the operator is used to combine the Components values to give the value of this applied value. If a Formula is given then the operator is used to mediate between the Components values and the value resulting from the Formula (see rule ApUseOperator). In that case it could be one of DIVIDE, MULTIPLY or ADD.
	private IfcArithmeticOperatorEnum               arithmeticOperator;
	//Components	<* OPTIONAL LIST [1:?] OF UNIQUE IfcAppliedValue	A set of applied values used to aggregate this applied value. The aggregation is done by using the arithmetic operator or whatever is appropriate for the applied value. For example: an cost curve for project cost reflecting materials, contractors, labour is aggregated from different components. The aggregation might have been done by addition.	
	private ListOf_IfcAppliedValue_1_n              components;

	public IfcLabel Name
	{
		get {return name;}
	}

	public IfcText Description
	{
		get {return description;}
	}

	/// <summary>
	/// Either an entity reference or a named typed value, depending on what the file holds.
	/// </summary>
	public IfcAppliedValueSelect AppliedValue
	{
		get {return appliedValue;}
	}

	public IfcId UnitBasis
	{
		get {return unitBasis;}
	}

	/// <summary>
	/// Null when there is no reference, or when the referenced entity is not an IfcMeasureWithUnit.
	/// </summary>
	public IfcMeasureWithUnit GetUnitBasis()
	{
		if (unitBasis != null)
			return (ifcDB.GetEntity(unitBasis.DbId) as IfcMeasureWithUnit);
		else
			return null;
	}
	
	public IfcDate ApplicableDate
	{
		get {return applicableDate;}
	}

	public IfcDate FixedUntilDate
	{
		get {return fixedUntilDate;}
	}

	public IfcLabel Category
	{
		get {return category;}
	}

	public IfcLabel Condition
	{
		get {return condition;}
	}

	public IfcArithmeticOperatorEnum ArithmeticOperator
	{
		get {return arithmeticOperator;}
	}

	/// <summary>
	/// Holds references to child applied values; it is null when the list is omitted.
	/// </summary>
	public ListOf_IfcAppliedValue_1_n Components // Of IfcId
    {
		get {return components;}
	}
    
//END_ENTITY;

    public override void DoDebug(ref DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        
        DebugType(name, ref ds.firstAttrib);
        DebugType(description, ref ds.firstAttrib);
        // The select is dumped through DebugSelect, because it may hold either a reference or a
        // typed value.
        DebugSelect(appliedValue, ref ds.firstAttrib);
        DebugIfcId(unitBasis, ref ds.firstAttrib);
        DebugType(applicableDate, ref ds.firstAttrib);
        DebugType(fixedUntilDate, ref ds.firstAttrib);
        DebugType(category, ref ds.firstAttrib);
        DebugType(condition, ref ds.firstAttrib);
        // When no operator was read, this prints the enum's default member name.
        DebugEnum(arithmeticOperator.ToString("G") , ref ds.firstAttrib);
        
        // A list-local first flag keeps item commas separate from the attribute commas.
        bool first = true;
        // "(" and ")" are written only when the list exists.
        if (DebugListOpen(Components, ref ds.firstAttrib))
        {
            foreach (IfcId id in Components)
                DebugIfcId(id, ref first);
            
            Console.Write(")");
        }
        
        if (ds.nesting == 0)
            Console.WriteLine(")");
    }
    
    public override string TypeString()
    {
        return "IFCAPPLIEDVALUE";
    }

    //**************************************************************************
    // ReadSTEP
    //**************************************************************************

    public override void ReadStep(IfcReadStruct rs)
    {
		// Each attribute is terminated by either a colon(,), if more attributes follow,
		// or the last attribute by a paren(;)
        RStepDelimiter closeDelim = RStepDelimiter.Komma;

		string stringValue;

        // Every attribute here is optional, so any field may remain null after reading.
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, closeDelim, out stringValue))
			name = new IfcLabel(stringValue);

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, closeDelim, out stringValue))
			description = new IfcText(stringValue);

		IfcBase entityOrName;
        // A select can appear in the file as a reference or as a typed value, so it needs this
        // combined reader.
        if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, closeDelim, out entityOrName))
			appliedValue = new IfcAppliedValueSelect(entityOrName);

        // A missing reference leaves unitBasis null.
        ReadNextIfcId(rs, RStepOccurrence.Optional, closeDelim, ref unitBasis);

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, closeDelim, out stringValue))
			applicableDate = new IfcDate(stringValue);

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, closeDelim, out stringValue))
			fixedUntilDate = new IfcDate(stringValue);

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, closeDelim, out stringValue))
			category = new IfcLabel(stringValue);

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, closeDelim, out stringValue))
			condition = new IfcLabel(stringValue);

        // An omitted or unknown operator leaves arithmeticOperator at its enum default member.
        if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, closeDelim, out stringValue))
			if (Enum.TryParse(stringValue, out arithmeticOperator))
				;

        // Components is the last attribute, so only the outermost level reads it with the closing
        // paren.
        if (rs.reader.nesting == 0) // Last attribute to read for this object
            closeDelim = RStepDelimiter.KommaParen;

        // The list is allocated only when it opens, so an omitted list leaves components null.
        if (rs.reader.ReadListBegin(RStepOccurrence.Optional, closeDelim))
        {
        	components = new ListOf_IfcAppliedValue_1_n();

        	bool finished = false;
        	while (!finished)
        	{
                IfcId value;
        	    // Items are separated by commas and the list ends with ")"; finished is set when
        	    // ")" is read.
        	    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out value, ref finished))
        	   		components.Add(value);
			}

			// Consumes the delimiter after the list, which is ";" at the outermost level.
			rs.reader.ReadListEnd(closeDelim);
		}
    }
}
