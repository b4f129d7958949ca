/*
 * Holds an offset from UTC as an hour, an optional minute and an ahead-or-behind sense, read in
 * that order from a STEP attribute list. ReadStep reads the three values itself, without calling
 * the base reader or changing the nesting counter. DoDebug prints them after the base output and
 * ends the line only at nesting 0.
 */
using System;

namespace DalneTra.Ifc2x3
{
  // ENTITY IfcCoordinatedUniversalTimeOffset
  public class IfcCoordinatedUniversalTimeOffset : IfcEntity
  {
    private IfcHourInDay hourOffset;

    private IfcMinuteInHour minuteOffset;

    private Enums.IfcAheadOrBehind sense;

    public override void DoDebug(ref Core.IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      Core.IfcType.DebugType(hourOffset, ref ds.firstAttrib);
      Core.IfcType.DebugType(minuteOffset, ref ds.firstAttrib);
      Core.IfcEntity.DebugEnum(sense.ToString("G"), ref ds.firstAttrib);
      if (ds.nesting == 0)
      {
        Console.WriteLine(")");
      }
    }

    public override string TypeString()
    {
      return "IFCCOORDINATEDUNIVERSALTIMEOFFSET";
    }

    // --------------------------------
    // PROPERTIES  
    public IfcHourInDay HourOffset
    {
      get
      {
        return this.hourOffset;
      }
    }

    public IfcMinuteInHour MinuteOffset
    {
      get
      {
        return this.minuteOffset;
      }
    }

    public Enums.IfcAheadOrBehind Sense
    {
      get
      {
        return this.sense;
      }
    }

    public override void ReadStep(Core.IfcReadStruct rs)
    {
      Step.RStepDelimiter delimiter = Step.RStepDelimiter.Komma;
      {
        if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Required, delimiter, out string label) == true)
        {
          this.hourOffset = new IfcHourInDay(label);
        }
      }
      {
        // The minute is optional; when the reader returns false, minuteOffset is left unassigned.
        if (rs.reader.ReadNextAttrib(Step.RStepOccurrence.Optional, delimiter, out string label) == true)
        {
          this.minuteOffset = new IfcMinuteInHour(label);
        }
      }
      // Only the sense, as the last attribute, switches to KommaParen, and only when no subclass
      // is reading.
      if (rs.reader.nesting == 0)
      {
        delimiter = Step.RStepDelimiter.KommaParen;
      }
      {
        if (rs.reader.ReadNextEnum(Step.RStepOccurrence.Required, delimiter, out string label) == true)
        {
          // A label that does not parse sets sense to the enum's 0 value.
          Enum.TryParse(label, out this.sense);
        }
      }
    }

    public IfcCoordinatedUniversalTimeOffset()
    {
    }

  } // CLASS
} // NAMESPACE
