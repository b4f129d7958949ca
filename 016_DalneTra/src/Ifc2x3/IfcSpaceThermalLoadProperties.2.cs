/*
 * Models a space thermal load property set taken from a STEP record. ReadStep fills the private
 * fields by position, read-only properties expose them, DoDebug prints them and TransferData hands
 * them to an IfcTransfer sink. Each of the three overridden operations calls the base class first,
 * with its nesting counter raised by one. Inherited attributes therefore come before these ones,
 * in the same order as the record. Only the outermost call, where nesting is back at zero, closes
 * the record or the output.
 */
using System;
using DalneTra;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
  public class IfcSpaceThermalLoadProperties : IfcPropertySetDefinition
  {
    /// <summary>
    /// Enum fields start at 0, which TransferData treats as not set when the sink ignores unset
    /// enums; reference-typed fields stay null when an optional attribute is absent.
    /// </summary>
    private IfcPositiveRatioMeasure applicableValueRatio = null;
    private IfcThermalLoadSourceEnum thermalLoadSource = 0;
    private IfcPropertySourceEnum propertySource = 0;
    private IfcText sourceDescription = null;
    private IfcPowerMeasure maximumValue = null;
    private IfcPowerMeasure minimumValue = null;
    /// <summary>
    /// Holds only a reference to another entity, which GetThermalLoadTimeSeriesValues resolves
    /// through ifcDB.
    /// </summary>
    private IfcId thermalLoadTimeSeriesValues = null;
    private IfcLabel userDefinedThermalLoadSource = null;
    private IfcLabel userDefinedPropertySource = null;
    private IfcThermalLoadTypeEnum thermalLoadType = 0;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      // Own attributes print after the base ones and in declaration order, matching their
      // positions in the STEP record.
      DebugType(applicableValueRatio, ref ds.firstAttrib);
      DebugEnum(thermalLoadSource.ToString("G"), ref ds.firstAttrib);
      DebugEnum(propertySource.ToString("G"), ref ds.firstAttrib);
      DebugType(sourceDescription, ref ds.firstAttrib);
      DebugType(maximumValue, ref ds.firstAttrib);
      DebugType(minimumValue, ref ds.firstAttrib);
      DebugIfcId(thermalLoadTimeSeriesValues, ref ds.firstAttrib);
      DebugType(userDefinedThermalLoadSource, ref ds.firstAttrib);
      DebugType(userDefinedPropertySource, ref ds.firstAttrib);
      DebugEnum(thermalLoadType.ToString("G"), ref ds.firstAttrib);
      // Only the outermost DoDebug call closes the line, so a subclass that calls this with
      // nesting raised does not close it early.
      if (ds.nesting == 0) Console.WriteLine(")");
    }

    public override string TypeString()
    {
      return "IFCSPACETHERMALLOADPROPERTIES";
    }

    public IfcPositiveRatioMeasure ApplicableValueRatio
    {
      get { return applicableValueRatio; }
    }

    public IfcThermalLoadSourceEnum ThermalLoadSource
    {
      get { return thermalLoadSource; }
    }

    public IfcPropertySourceEnum PropertySource
    {
      get { return propertySource; }
    }

    public IfcText SourceDescription
    {
      get { return sourceDescription; }
    }

    public IfcPowerMeasure MaximumValue
    {
      get { return maximumValue; }
    }

    public IfcPowerMeasure MinimumValue
    {
      get { return minimumValue; }
    }

    public IfcId ThermalLoadTimeSeriesValues
    {
      get { return thermalLoadTimeSeriesValues; }
    }

    /// <summary>
    /// Looks up the referenced entity by its database id and casts with as, so the result is null
    /// both when the attribute was absent and when the id resolves to something other than an
    /// IfcTimeSeries.
    /// </summary>
    public IfcTimeSeries GetThermalLoadTimeSeriesValues()
    {
      if (thermalLoadTimeSeriesValues != null)
        return ifcDB.GetEntity(thermalLoadTimeSeriesValues.DbId) as IfcTimeSeries;
      return null;
    }

    public IfcLabel UserDefinedThermalLoadSource
    {
      get { return userDefinedThermalLoadSource; }
    }

    public IfcLabel UserDefinedPropertySource
    {
      get { return userDefinedPropertySource; }
    }

    public IfcThermalLoadTypeEnum ThermalLoadType
    {
      get { return thermalLoadType; }
    }

    public override void ReadStep(IfcReadStruct rs)
    {
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      // Every attribute but the last is read with a comma delimiter; attributes are positional, so
      // reordering these reads would shift each later value into the wrong field.
      var rsd = RStepDelimiter.Komma;
      string error;
      // ReadNextAttrib returns true only when text was read, and error then holds that text for
      // the measure constructor to parse; an absent optional value leaves the field null.
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, rsd, out error))
        applicableValueRatio = new IfcPositiveRatioMeasure(error);
      // The result of Enum.TryParse is not checked; text that cannot be parsed leaves the field at
      // its default of 0, the same value TransferData treats as not set.
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, rsd, out error))
        Enum.TryParse( error, out thermalLoadSource);
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, rsd, out error))
        Enum.TryParse( error, out propertySource);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, rsd, out error))
        sourceDescription = new IfcText(error);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, rsd, out error))
        maximumValue = new IfcPowerMeasure(error);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, rsd, out error))
        minimumValue = new IfcPowerMeasure(error);
      ReadNextIfcId(rs, RStepOccurrence.Optional, rsd, ref thermalLoadTimeSeriesValues);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, rsd, out error))
        userDefinedThermalLoadSource = new IfcLabel(error);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, rsd, out error))
        userDefinedPropertySource = new IfcLabel(error);
      // At nesting 0 this is the outermost entity, so its last attribute ends with the record's
      // closing parenthesis; a subclass reading this class at nesting 1 keeps the plain comma and
      // then reads its own attributes.
      if (rs.reader.nesting == 0)
        rsd = RStepDelimiter.KommaParen;
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, rsd, out error))
        Enum.TryParse( error, out thermalLoadType);
    }

    public override void TransferData(IfcTransfer ts)
    {
      // Does nothing unless the sink accepts property definitions; at nesting 0 it also stops if
      // PropertyDefinitionBegin refuses this set, which is identified by type string and Name.Val.
      if (!ts.TransferPropertyDefinition())
        return;
      if ((ts.nesting == 0) && !ts.PropertyDefinitionBegin(TypeString(), Name.Val))
        return;
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      TypeTransferData(ts, applicableValueRatio, "ApplicableValueRatio");
      // An enum is sent unless the sink ignores unset enums and the value is still 0.
      if (!ts.IgnoreEnumsNotSet() || (thermalLoadSource != 0))
        ts.AddEnum("ThermalLoadSource", thermalLoadSource.ToString("G"));
      if (!ts.IgnoreEnumsNotSet() || (propertySource != 0))
        ts.AddEnum("PropertySource", propertySource.ToString("G"));
      TypeTransferData(ts, sourceDescription, "SourceDescription");
      TypeTransferData(ts, maximumValue, "MaximumValue");
      TypeTransferData(ts, minimumValue, "MinimumValue");
      TypeTransferData(ts, userDefinedThermalLoadSource, "UserDefinedThermalLoadSource");
      TypeTransferData(ts, userDefinedPropertySource, "UserDefinedPropertySource");
      if (!ts.IgnoreEnumsNotSet() || (thermalLoadType != 0))
        ts.AddEnum("ThermalLoadType", thermalLoadType.ToString("G"));
      // Only the outermost call ends the property definition that it began.
      if (ts.nesting == 0)
        ts.PropertyDefinitionEnd();
    }
  }
}
