/*
 * Holds an approval record: an optional description, status, level and qualifier, a date-time
 * select, a required label and an identifier. ReadStep parses the seven attributes in STEP order,
 * wrapping each raw string in its Ifc type and the date-time value in an IfcDateTimeSelect.
 * DoDebug echoes them to the console in the same order after the base attributes. Nothing here is
 * resolved against ifcDB, so the select keeps whatever ReadNextIfcIdOrNamedType returned.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  public class IfcApproval : IfcEntity
  {

    #region IfcApproval attributes
    IfcText description; // nullable
    IfcDateTimeSelect approvalDateTime;
    IfcLabel approvalStatus; // nullable
    IfcLabel approvalLevel; // nullable
    IfcText approvalQualifier; // nullable
    IfcLabel name;
    IfcIdentifier identifier;
    #endregion

    #region DoDebug
  public override void DoDebug(ref DebugStruct ds)
  {
    // The base call runs with nesting raised, so it does not end the line; ds.firstAttrib carries
    // the separator state into this class's attributes.
    ds.nesting++;
    base.DoDebug(ref ds);
    ds.nesting--;
    IfcType.DebugType(description, ref ds.firstAttrib);
    DebugSelect(approvalDateTime, ref ds.firstAttrib);
    IfcType.DebugType(approvalStatus, ref ds.firstAttrib);
    IfcType.DebugType(approvalLevel, ref ds.firstAttrib);
    IfcType.DebugType(approvalQualifier, ref ds.firstAttrib);
    IfcType.DebugType(name, ref ds.firstAttrib);
    IfcType.DebugType(identifier, ref ds.firstAttrib);
    // Only the outermost call prints the closing parenthesis and newline.
    if (ds.nesting == 0)
      Console.WriteLine(")");
  }
    #endregion
    #region TypeString

    public override string TypeString()
    {
      return "IFCAPPROVAL";
    }
    #endregion

    #region Attribute Accessors

    public IfcText Description
    {
      get { return description; }
    }
    public IfcDateTimeSelect ApprovalDateTime
    {
      get { return approvalDateTime; }
    }
    public IfcLabel ApprovalStatus
    {
      get { return approvalStatus; }
    }
    public IfcLabel ApprovalLevel
    {
      get { return approvalLevel; }
    }
    public IfcText ApprovalQualifier
    {
      get { return approvalQualifier; }
    }
    public IfcLabel Name
    {
      get { return name; }
    }
    public IfcIdentifier Identifier
    {
      get { return identifier; }
    }

    #endregion
    #region ReadStep
    public override void ReadStep(IfcReadStruct rs)
    {
      RStepDelimiter del = RStepDelimiter.Komma;
      string nextAttrib;
      // An optional attribute leaves its field null when ReadNextAttrib reports no value.
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out nextAttrib))
        description = new IfcText(nextAttrib);
      IfcBase typeBase;
      // The date-time may be an entity id or a typed value. Either one comes back as an IfcBase
      // and is wrapped only when the read succeeds.
      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Required, del, out typeBase))
        approvalDateTime = new IfcDateTimeSelect(typeBase);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out nextAttrib))
        approvalStatus = new IfcLabel(nextAttrib);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out nextAttrib))
        approvalLevel = new IfcLabel(nextAttrib);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out nextAttrib))
        approvalQualifier = new IfcText(nextAttrib);
      // name is marked Required, but the field is still set only when the reader returns true, so
      // it can remain null.
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out nextAttrib))
        name = new IfcLabel(nextAttrib);
      // identifier is the last attribute, so at nesting zero it is read with KommaParen.
      if (rs.reader.nesting == 0)
        del = RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out nextAttrib))
        identifier = new IfcIdentifier(nextAttrib);
    }
    #endregion
  }
}
