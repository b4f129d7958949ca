/*
 * Holds the application that produced a model: a reference to its developer organization plus
 * version, full name and identifier strings, all required. ReadStep reads the four attributes in
 * order without a base call, and the properties return them as stored. GetApplicationDeveloper
 * looks the organization up in the entity database when asked. DoDebug prints the four values
 * after the base entity output.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3;

//EXPRESS specification:
/*
ENTITY IfcApplication;
  ApplicationDeveloper : IfcOrganization;
  Version : IfcLabel;
  ApplicationFullName : IfcLabel;
  ApplicationIdentifier : IfcIdentifier;
END_ENTITY;
*/

public class IfcApplication : IfcEntity
{
    /// <summary>
    /// Stored as an id only; GetApplicationDeveloper fetches the organization object.
    /// </summary>
    private IfcId applicationDeveloper; // attribute[0]
    private IfcLabel version; // attribute[1]
    private IfcLabel applicationFullName; // attribute[2]
    private IfcIdentifier applicationIdentifier; // attribute[3]

    //--------------------------------------

    public override void DoDebug(ref DebugStruct ds)
    {
        ds.nesting++;
        base.DoDebug(ref ds);
        ds.nesting--;
        DebugIfcId(applicationDeveloper, ref ds.firstAttrib);
        IfcType.DebugType(version, ref ds.firstAttrib);
        IfcType.DebugType(applicationFullName, ref ds.firstAttrib);
        IfcType.DebugType(applicationIdentifier, ref ds.firstAttrib);
        if (ds.nesting == 0) System.Console.WriteLine(")");
    }//end()

    //--------------------------------------

    public override string TypeString() { return "IFCAPPLICATION"; }

    //--------------------------------------

    // pos 0  attribute  ApplicationDeveloper:IfcOrganization (ReadOnly) 

    public IfcId ApplicationDeveloper { get { return applicationDeveloper; } }

    /// <summary>
    /// Returns null if no developer id was read or the entry is not an IfcOrganization.
    /// </summary>
    public IfcOrganization GetApplicationDeveloper() { return applicationDeveloper != null ? ifcDB.GetEntity(applicationDeveloper.DbId) as IfcOrganization : null; }

    // pos 1  attribute  Version:IfcLabel (ReadOnly) 

    public IfcLabel Version { get { return version; } }

    // pos 2  attribute  ApplicationFullName:IfcLabel (ReadOnly) 

    public IfcLabel ApplicationFullName { get { return applicationFullName; } }

    // pos 3  attribute  ApplicationIdentifier:IfcIdentifier (ReadOnly) 

    public IfcIdentifier ApplicationIdentifier { get { return applicationIdentifier; } }

    //--------------------------------------

    public override void ReadStep(IfcReadStruct rs)
    {
        RStepDelimiter delim = RStepDelimiter.Komma;
        IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref applicationDeveloper);
        // A false return leaves the field null, even though the attribute is required.
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out string str)) version = new IfcLabel(str);
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out str)) applicationFullName = new IfcLabel(str);
        // Only the fourth attribute switches to KommaParen, and only when this is the outermost
        // record; with reader nesting above 0, all four attributes use commas.
        if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
        if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out str)) applicationIdentifier = new IfcIdentifier(str);
    }//end()
}
