/*
 * Stores one sound value: an optional time-series reference, a required frequency and an optional
 * single level, which may be an id or a named type. ReadStep reads them in that order after the
 * base's attributes, and only the single level may close the list. GetSoundLevelTimeSeries
 * resolves the reference. TransferData writes frequency and single level inside a
 * property-definition block, and only when property definitions are transferred.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
  public class IfcSoundValue : IfcPropertySetDefinition {
    IfcId soundLevelTimeSeries;
    IfcFrequencyMeasure frequency;
    IfcDerivedMeasureValue soundLevelSingleValue;
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      DebugIfcId(soundLevelTimeSeries, ref ds.firstAttrib);
      IfcType.DebugType(frequency, ref ds.firstAttrib);
      DebugSelect(soundLevelSingleValue, ref ds.firstAttrib);
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }
    public override string TypeString() { return "IFCSOUNDVALUE"; }
    public IfcId SoundLevelTimeSeries { get { return soundLevelTimeSeries; }  }
    /// <summary>
    /// Looks the id up in the entity database; the as-cast gives null for an entity of any other
    /// type, and the method returns null when no id was read.
    /// </summary>
    public IfcTimeSeries GetSoundLevelTimeSeries() {
      if (soundLevelTimeSeries != null)
        return ifcDB.GetEntity(soundLevelTimeSeries.DbId) as IfcTimeSeries;
      return null;
    }
    public IfcFrequencyMeasure Frequency { get { return frequency; }  }
    public IfcDerivedMeasureValue SoundLevelSingleValue { get { return soundLevelSingleValue; }  }
    public override void ReadStep(IfcReadStruct rs) {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      // The id is read into the field by reference, so the field keeps its earlier value if
      // nothing is read.
      ReadNextIfcId(rs, RStepOccurrence.Optional, delimiter, ref soundLevelTimeSeries);
      string s;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out s)) {
        frequency = new IfcFrequencyMeasure(s);
      }
      if (rs.reader.nesting == 0)
        delimiter = RStepDelimiter.KommaParen;
      IfcBase item;
      // The select value arrives as either a reference or a typed value in one IfcBase and is
      // wrapped as IfcDerivedMeasureValue; the field is left unassigned when nothing is read.
      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delimiter, out item)) {
        soundLevelSingleValue = new IfcDerivedMeasureValue(item);
      }
    }
    public override void TransferData(IfcTransfer ts) {
      // When property definitions are not being transferred, the method returns before any nesting
      // change or output.
      if (!ts.TransferPropertyDefinition())
        return;
      if (ts.nesting == 0 && !ts.PropertyDefinitionBegin(TypeString(), Name.Val))
        return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // The time-series id is not passed on; only frequency and the select value are written.
      TypeTransferData(ts, frequency, "Frequency");
      SelectTransferData(ts, soundLevelSingleValue, "SoundLevelSingleValue");
      if (ts.nesting == 0) {
        ts.PropertyDefinitionEnd();
      }
    }
  }
}
