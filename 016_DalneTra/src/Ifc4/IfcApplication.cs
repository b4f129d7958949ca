namespace DalneTra.Ifc4;

using System;

// ENTITY IfcApplication;
//	ApplicationDeveloper	<* IfcOrganization	Name of the entity or organization that originally developed the application. Normally this should not be provided because it is not the developer of one single file but all the files created using this application.
public class IfcApplication: IfcEntity
{
	/// <summary>
	/// Reference to the developer organisation; GetApplicationDeveloper looks it up in the
	/// database.
	/// </summary>
	private IfcId                                    applicationDeveloper;
	//	Version                 <* IfcLabel         Version number of the application. It should have the form of Mayor.Minor.Patch but other conventions may also be used.
	private IfcLabel                                 version;            
	//	ApplicationFullName     <* IfcLabel         Well formed name of the application. It should contain the official name of the application including an indicator of the intended readership and language and pointers to additional information about the application.
	private IfcLabel                                 applicationFullName;    
	//	ApplicationIdentifier   <* IfcIdentifier    Short identifier of the application. It may be an acronym, a number or an abbreviation of the application name. This abbreviation is often provided in program references.
	private IfcIdentifier                            applicationIdentifier;

	public IfcId ApplicationDeveloper
	{
		get {return applicationDeveloper;}
	}

	/// <summary>
	/// Null when there is no reference, or when the referenced entity is not an IfcOrganization.
	/// </summary>
	public IfcOrganization GetApplicationDeveloper()
	{
		if (applicationDeveloper != null)
			return (ifcDB.GetEntity(applicationDeveloper.DbId) as IfcOrganization);
		else
			return null;
	}
	
	public IfcLabel Version
	{
		get {return version;}
	}
	
	public IfcLabel ApplicationFullName
	{
		get {return applicationFullName;}
	}
	
	public IfcIdentifier ApplicationIdentifier
	{
		get {return applicationIdentifier;}
	}

    /// <summary>
    /// The developer is printed as a reference id, followed by the three text attributes in record
    /// order.
    /// </summary>
    public override void DoDebug(ref DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        
        DebugIfcId(applicationDeveloper, ref ds.firstAttrib);
        DebugType(version, ref ds.firstAttrib);
        DebugType(applicationFullName, ref ds.firstAttrib);
        DebugType(applicationIdentifier, ref ds.firstAttrib);
        
        if (ds.nesting == 0)
            Console.WriteLine(")");
    }
    
    public override string TypeString()
    {
        return "IFCAPPLICATION";
    }

    //**************************************************************************
    // ReadSTEP
    //**************************************************************************

    public override void ReadStep(IfcReadStruct rs)
    {
		// Each attribute is terminated by either a colon(,), if more attributes follow,
		// or the last attribute by a paren(;)
        RStepDelimiter closeDelim = RStepDelimiter.Komma;

        // There is no base-class reading here, so the record starts directly with the developer
        // reference.
        ReadNextIfcId(rs, RStepOccurrence.Required, closeDelim, ref applicationDeveloper);

		string stringValue;

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, closeDelim, out stringValue))
			version = new IfcLabel(stringValue);

        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, closeDelim, out stringValue))
			applicationFullName = new IfcLabel(stringValue);

        // ApplicationIdentifier is the last attribute, so at the outermost level it is followed by
        // ");".
        if (rs.reader.nesting == 0) // Last attribute to read for this object
            closeDelim = RStepDelimiter.KommaParen;

        // If it is not read, applicationIdentifier stays null even though it is marked required.
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, closeDelim, out stringValue))
			applicationIdentifier = new IfcIdentifier(stringValue);
    }
}
