/*
 * Holds an approval record: seven simple typed values followed by two actor selects, all optional
 * and left null when no value is read. ReadStep fills the fields in declared order from the shared
 * reader. DoDebug prints them in the same order after the base entity's output, so both methods
 * must follow the record's attribute sequence.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;


namespace DalneTra.Ifc4
{
  public class IfcApproval : IfcEntity
	{
    private IfcIdentifier identifier;
    private IfcLabel name;
    private IfcText description;
    private IfcDateTime timeOfApproval;
    private IfcLabel status;
    private IfcLabel level;
    private IfcText qualifier;
    private IfcActorSelect requestingApproval;
    private IfcActorSelect givingApproval;
    /// <summary>
    /// Raises nesting around the base call so the base does not close the line. ds.firstAttrib is
    /// shared by every print, so commas fall between attributes across the base and this class.
    /// Only the outermost call, at nesting 0, writes the closing parenthesis.
    /// </summary>
    public override void DoDebug(ref DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(identifier, ref ds.firstAttrib);
      IfcType.DebugType(name, ref ds.firstAttrib);
      IfcType.DebugType(description, ref ds.firstAttrib);
      IfcType.DebugType(timeOfApproval, ref ds.firstAttrib);
      IfcType.DebugType(status, ref ds.firstAttrib);
      IfcType.DebugType(level, ref ds.firstAttrib);
      IfcType.DebugType(qualifier, ref ds.firstAttrib);
      DebugSelect(requestingApproval, ref ds.firstAttrib);
      DebugSelect(givingApproval, ref ds.firstAttrib);
      if (ds.nesting == 0) { Console.WriteLine(")"); }
    }
    public override string TypeString() { return "IFCAPPROVAL"; }

    public IfcIdentifier Identifier { get { return identifier; } }
    public IfcLabel Name { get { return name; } }
    public IfcText Description { get { return description; } }
    public IfcDateTime TimeOfApproval { get { return timeOfApproval; } }
    public IfcLabel Status { get { return status; } }
    public IfcLabel Level { get { return level; } }
    public IfcText Qualifier { get { return qualifier; } }
    public IfcActorSelect RequestingApproval { get { return requestingApproval; } }
    public IfcActorSelect GivingApproval { get { return givingApproval; } }

    /// <summary>
    /// Reads attributes strictly in record order. When ReadNextAttrib returns false, that field
    /// stays null and the next call continues with the following attribute.
    /// </summary>
    public override void ReadStep(IfcReadStruct rs)
    {
      RStepDelimiter c = RStepDelimiter.Komma;
      string str;

      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, c, out str))
        identifier = new IfcIdentifier(str);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, c, out str))
        name = new IfcLabel(str);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, c, out str))
        description = new IfcText(str);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, c, out str))
        timeOfApproval = new IfcDateTime(str);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, c, out str))
        status = new IfcLabel(str);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, c, out str))
        level = new IfcLabel(str);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, c, out str))
        qualifier = new IfcText(str);
      // One IfcBase variable serves both selects, and each is wrapped in IfcActorSelect only after
      // a successful read.
      IfcBase selection;
      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, c, out selection))
        requestingApproval = new IfcActorSelect(selection);
      // Only the final attribute uses KommaParen, and only when nesting is 0.
      if (rs.reader.nesting == 0) c = RStepDelimiter.KommaParen;
      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, c, out selection))
        givingApproval = new IfcActorSelect(selection);
    }
  }
}
