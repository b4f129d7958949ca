/*
 * Reads, prints and transfers a cost schedule: submitter, preparer, submission date, status, a set
 * of target users, update date, an identifier and a schedule-type enum, all following the
 * IfcControl attributes. Select-typed attributes are read as an entity id or named type and
 * wrapped in their select class, while the target users come from a nested STEP list. Each
 * operation raises a shared nesting counter around the base call, so only the most derived class
 * closes the list, prints the final parenthesis, or begins and ends the transferred entity.
 */
using System;

namespace DalneTra.Ifc2x3
{
  // ENTITY IfcCostSchedule
  public class IfcCostSchedule : IfcControl
  {
    private IfcActorSelect submittedBy;

    private IfcActorSelect preparedBy;

    private IfcDateTimeSelect submittedOn;

    private IfcLabel status;

    /// <summary>
    /// Remains null unless the STEP data held a list for this attribute, because ReadStep creates
    /// the set only after ReadListBegin succeeds.
    /// </summary>
    private SetOf_IfcActorSelect_1_n targetUsers;

    private IfcDateTimeSelect updateDate;

    private IfcIdentifier iD;

    private Enums.IfcCostScheduleTypeEnum predefinedType;
    public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugSelect(submittedBy, ref ds.firstAttrib);
      DebugSelect(preparedBy, ref ds.firstAttrib);
      DebugSelect(submittedOn, ref ds.firstAttrib);
      Core.IfcType.DebugType(status, ref ds.firstAttrib);
      // A separate flag for the set's elements, so separators inside the list are placed apart
      // from ds.firstAttrib, which tracks the outer attributes.
      bool firstTarget = true;
      // When DebugListOpen returns true, each element is printed and the set's own closing
      // parenthesis is written before the next attribute.
      if (DebugListOpen(targetUsers, ref ds.firstAttrib) == true)
      {
        foreach (IfcActorSelect actorSelect in targetUsers)
        {
          DebugSelect(actorSelect, ref firstTarget);
        }
        Console.Write(")");
      }
      DebugSelect(updateDate, ref ds.firstAttrib);
      Core.IfcType.DebugType(iD, ref ds.firstAttrib);
      Core.IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0)
      {
        Console.WriteLine(")");
      }
    }

    public override string TypeString()
    {
      return "IFCCOSTSCHEDULE";
    }

    // --------------------------------
    // PROPERTIES  
    public IfcActorSelect SubmittedBy
    {
      get
      {
        return submittedBy;
      }
    }

    public IfcActorSelect PreparedBy
    {
      get
      {
        return preparedBy;
      }
    }

    public IfcDateTimeSelect SubmittedOn
    {
      get
      {
        return submittedOn;
      }
    }

    public IfcLabel Status
    {
      get
      {
        return status;
      }
    }

    public SetOf_IfcActorSelect_1_n TargetUsers
    {
      get
      {
        return targetUsers;
      }
    }

    public IfcDateTimeSelect UpdateDate
    {
      get
      {
        return updateDate;
      }
    }

    public IfcIdentifier ID
    {
      get
      {
        return iD;
      }
    }

    public Enums.IfcCostScheduleTypeEnum PredefinedType
    {
      get
      {
        return this.predefinedType;
      }
    }
    
    public override void ReadStep(Core.IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;
      {
        // The reader returns the reference or named type as an IfcBase item, which is wrapped in
        // the select class stored in the field; on false the field is left unassigned.
        if (ReadNextIfcIdOrNamedType(rs, Step.RStepOccurrence.Optional, delimiter, out Core.IfcBase item) == true)
        {
          this.submittedBy = new IfcActorSelect(item);
        }
      }
      {
        if (ReadNextIfcIdOrNamedType(rs, Step.RStepOccurrence.Optional, delimiter, out Core.IfcBase item) == true)
        {
          this.preparedBy = new IfcActorSelect(item);
        }
      }
      {
        if (ReadNextIfcIdOrNamedType(rs, Step.RStepOccurrence.Optional, delimiter, out Core.IfcBase item) == true)
        {
          this.submittedOn = new IfcDateTimeSelect(item);
        }
      }
      {
        if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delimiter, out string label) == true)
        {
          this.status = new IfcLabel(label);
        }
      }
      // When the list is absent nothing is read here, and targetUsers keeps its null value.
      if (rs.reader.ReadListBegin(Step.RStepOccurrence.Optional, delimiter))
      {
        targetUsers = new SetOf_IfcActorSelect_1_n();
        bool doWhile = false;
        while (doWhile == false)
        {
          // Elements are read with KommaParen because any element may be the last before the list
          // closes; the loop repeats until the reader sets doWhile to true.
          if (ReadIfcIdOrNamedType(rs, Step.RStepOccurrence.Optional, Step.RStepDelimiter.KommaParen, out Core.IfcBase item, ref doWhile) == true)
          {
            targetUsers.Add(new IfcActorSelect(item));
          }
        }
        // Consumes the delimiter after the list, which is still Komma here because more attributes
        // follow.
        rs.reader.ReadListEnd(delimiter);
      }
      {
        if (ReadNextIfcIdOrNamedType(rs, Step.RStepOccurrence.Optional, delimiter, out Core.IfcBase item) == true)
        {
          this.updateDate = new IfcDateTimeSelect(item);
        }
      }
      {
        // ID is required, unlike the six attributes before it.
        if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out string label) == true)
        {
          this.iD = new IfcIdentifier(label);
        }
      }
      // predefinedType is last, so only it takes the closing delimiter, and only when no subclass
      // is reading.
      if (rs.reader.nesting == 0)
      {
        delimiter = Step.RStepDelimiter.KommaParen;
      }
      {
        if (rs.reader.ReadNextEnum(Step.RStepOccurrence.Required, delimiter, out string label) == true)
        {
          Enum.TryParse(label, out this.predefinedType);
        }
      }
    }

    public override void TransferData(Core.IfcTransfer ts)
    {
      if (ts.nesting == 0)
      {
        if (ts.EntityBegin(TypeString()) == false)
        {
          return;
        }
      }
      // base first
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      Core.IfcBase.SelectTransferData(ts, submittedBy, "SubmittedBy");
      Core.IfcBase.SelectTransferData(ts, preparedBy, "PreparedBy");
      Core.IfcBase.SelectTransferData(ts, submittedOn, "SubmittedOn");
      Core.IfcBase.TypeTransferData(ts, status, "Status");
      Core.IfcBase.SelectTransferData(ts, updateDate, "UpdateDate");
      Core.IfcBase.TypeTransferData(ts, iD, "ID");
      // A 0 enum is still written unless the transfer is set to ignore unset enums.
      if (ts.IgnoreEnumsNotSet() == false || this.predefinedType != 0)
      {
        ts.AddEnum("PredefinedType", this.predefinedType.ToString("G"));
      }

      if (ts.nesting == 0)
      {
        TransferAttached(ts);
        ts.EntityEnd();
      }
    }

    public IfcCostSchedule()
    {
    }
  } // CLASS
} // NAMESPACE
