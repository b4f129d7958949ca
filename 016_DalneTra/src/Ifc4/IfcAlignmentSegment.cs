/*
 * Alignment segment that adds one attribute to the linear element base: a reference to the
 * parameter segment holding its design values. Reading, debugging and transfer follow the same
 * nesting scheme as the other entities.
 */
namespace DalneTra.Ifc4;

using System;

public class IfcAlignmentSegment: IfcLinearElement
{
	//ATTRIBUTE	DesignParameters:IfcAlignmentParameterSegment;

	private IfcId                                    designParameters;

	public IfcId DesignParameters
	{
		get {return designParameters;}
	}

	/// <summary>
	/// The cast accepts any subclass, such as a cant, horizontal or vertical segment. It yields
	/// null when no id was read or when the entity found is of another type.
	/// </summary>
	public IfcAlignmentParameterSegment GetDesignParameters()
	{
		if (designParameters != null)
			return (ifcDB.GetEntity(designParameters.DbId) as IfcAlignmentParameterSegment);
		else
			return null;
	}

    public override void DoDebug(ref DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        
        DebugIfcId(designParameters, ref ds.firstAttrib);
        
        if (ds.nesting == 0)
            Console.WriteLine(")");
    }
    
    public override string TypeString()
    {
        return "IFCALIGNMENTSEGMENT";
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

        // With only one attribute of its own, the closing delimiter is chosen before reading it,
        // so the reference ends the record when this class is outermost.
        if (rs.reader.nesting == 0) // Last attribute to read for this object
            closeDelim = RStepDelimiter.KommaParen;

        ReadNextIfcId(rs, RStepOccurrence.Required, closeDelim, ref designParameters);
    }

	//**************************************************************************
	// TransferData
	//**************************************************************************

	public override void TransferData(IfcTransfer ts)
	{
		//** Begin Entity ************************************
		if (ts.nesting == 0)
			if (!ts.EntityBegin(TypeString()))
				return;

		// As in the other linear elements, the raised counter keeps the base from opening or
		// closing the entity, so only the outermost call does so.
		ts.nesting++; {
	
			base.TransferData(ts);
		
		} ts.nesting--;

		//** End Entity ***************************************
		if (ts.nesting == 0)
		{
            TransferAttached(ts);
			ts.EntityEnd();
		}
	}
}
