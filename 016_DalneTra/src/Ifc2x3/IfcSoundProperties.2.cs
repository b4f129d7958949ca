/*
 * Stores acoustic properties: a required attenuation flag, an optional sound scale enum and a
 * required list of sound value references. ReadStep reads them after the base's attributes, and
 * only the list can take the closing delimiter. TransferData first asks whether property
 * definitions are transferred at all, then writes the flag and the scale inside a
 * property-definition block named by Name.Val. That block is opened and closed only at nesting
 * zero. The sound value ids are read and printed but not transferred.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
  public class IfcSoundProperties : IfcPropertySetDefinition {
    IfcBoolean isAttenuating;
    DalneTra.Ifc2x3.Enums.IfcSoundScaleEnum soundScale;
    ListOf_IfcSoundValue_1_8 soundValues;
    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      IfcType.DebugType(isAttenuating, ref ds.firstAttrib);
      DebugEnum(soundScale.ToString("G"), ref ds.firstAttrib);
      bool first = true;
      if (DebugListOpen(SoundValues, ref ds.firstAttrib)) {
        foreach (IfcId item in SoundValues)
          DebugIfcId(item, ref first);
        Console.Write(")");
      }
      if (ds.nesting == 0)
        Console.WriteLine(")");
    }
    public override string TypeString() { return "IFCSOUNDPROPERTIES"; }
    public IfcBoolean IsAttenuating { get { return isAttenuating; }  }
    public DalneTra.Ifc2x3.Enums.IfcSoundScaleEnum SoundScale { get { return soundScale; }  }
    public ListOf_IfcSoundValue_1_8 SoundValues { get { return soundValues; }  }
    public override void ReadStep(IfcReadStruct rs) {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      RStepDelimiter delimiter = RStepDelimiter.Komma;
      string s;
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out s)) {
        isAttenuating = new IfcBoolean(s);
      }
      // The TryParse result is ignored, so an unparsable name leaves the scale at zero, which
      // transfer treats as unset.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out s)) {
        Enum.TryParse<DalneTra.Ifc2x3.Enums.IfcSoundScaleEnum>(s, out soundScale);
      }
      if (rs.reader.nesting == 0)
        delimiter = RStepDelimiter.KommaParen;
      // This list is the final attribute, so it ends with the closing delimiter at top level; its
      // items each stop at a comma or parenthesis until endRead is set.
      if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter)) {
        soundValues = new ListOf_IfcSoundValue_1_8();
        bool endRead = false;
        while (!endRead) {
          IfcId item;
          if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out item, ref endRead)) {
            soundValues.Add(item);
          }
        }
        rs.reader.ReadListEnd(delimiter);
      }
    }
    public override void TransferData(IfcTransfer ts) {
      // This check comes before any output, so a refused property transfer writes nothing, not
      // even an empty block.
      if (!ts.TransferPropertyDefinition())
        return;
      // Unlike entity types, this opens a property-definition block and calls no TransferAttached
      // before ending it.
      if (ts.nesting == 0 && !ts.PropertyDefinitionBegin(TypeString(), Name.Val))
        return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      TypeTransferData(ts, isAttenuating, "IsAttenuating");
      if (!ts.IgnoreEnumsNotSet() || (int)soundScale != 0) 
        ts.AddEnum("SoundScale", soundScale.ToString("G"));
      if (ts.nesting == 0) {
        ts.PropertyDefinitionEnd();
      }
    }
  }
}
