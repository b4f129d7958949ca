/*
 * Holds fluid flow property values read from a STEP record: a property-source enum, six references
 * to other entities and eight value attributes. Five of the references point to time series and
 * one to a material. ReadStep fills the fields in the record's attribute order after the base
 * class has consumed its own attributes. The Get methods resolve the stored ids through the entity
 * database on demand. TransferData passes only the enum and the value attributes to the transfer,
 * inside a property definition that the outermost call opens and closes.
 */
namespace DalneTra.Ifc2x3
{
  using DalneTra.Core;
  using DalneTra.Ifc2x3.Enums;
  using DalneTra.Step;

  // ENTITIES

  /// <summary>
  /// IfcFluidFlowProperties
  /// </summary>
  public class IfcFluidFlowProperties : IfcPropertySetDefinition
  {
    /// <summary>
    /// This field stays at the enum default when the STEP value is missing or does not parse, and
    /// TransferData can then treat it as not set.
    /// </summary>
    private IfcPropertySourceEnum propertySource;
    /// <summary>
    /// Reference fields hold only an id. They stay null when the optional attribute is absent,
    /// which is what each Get method checks before looking the id up.
    /// </summary>
    private IfcId flowConditionTimeSeries;
    private IfcId velocityTimeSeries;
    private IfcId flowrateTimeSeries;
    private IfcId fluid;
    private IfcId pressureTimeSeries;
    private IfcLabel userDefinedPropertySource;
    private IfcThermodynamicTemperatureMeasure temperatureSingleValue;
    private IfcThermodynamicTemperatureMeasure wetBulbTemperatureSingleValue;
    private IfcId wetBulbTemperatureTimeSeries;
    private IfcId temperatureTimeSeries;
    /// <summary>
    /// This is a select value, so it is read with ReadNextIfcIdOrNamedType and printed with
    /// DebugSelect rather than DebugType.
    /// </summary>
    private IfcDerivedMeasureValue flowrateSingleValue;
    private IfcPositiveRatioMeasure flowConditionSingleValue;
    private IfcLinearVelocityMeasure velocitySingleValue;
    private IfcPressureMeasure pressureSingleValue;

    public override void DoDebug(ref IfcEntity.DebugStruct ds)
    {
      ds.nesting++;
      base.DoDebug(ref ds);
      ds.nesting--;
      // Attributes are printed after the base attributes and in the same order that ReadStep reads
      // them, so the debug line mirrors the STEP record.
      DebugEnum(propertySource.ToString("G"), ref ds.firstAttrib);
      DebugIfcId(flowConditionTimeSeries, ref ds.firstAttrib);
      DebugIfcId(velocityTimeSeries, ref ds.firstAttrib);
      DebugIfcId(flowrateTimeSeries, ref ds.firstAttrib);
      DebugIfcId(fluid, ref ds.firstAttrib);
      DebugIfcId(pressureTimeSeries, ref ds.firstAttrib);
      IfcType.DebugType(userDefinedPropertySource, ref ds.firstAttrib);
      IfcType.DebugType(temperatureSingleValue, ref ds.firstAttrib);
      IfcType.DebugType(wetBulbTemperatureSingleValue, ref ds.firstAttrib);
      DebugIfcId(wetBulbTemperatureTimeSeries, ref ds.firstAttrib);
      DebugIfcId(temperatureTimeSeries, ref ds.firstAttrib);
      DebugSelect(flowrateSingleValue, ref ds.firstAttrib);
      IfcType.DebugType(flowConditionSingleValue, ref ds.firstAttrib);
      IfcType.DebugType(velocitySingleValue, ref ds.firstAttrib);
      IfcType.DebugType(pressureSingleValue, ref ds.firstAttrib);
      if (ds.nesting == 0)
      {
        System.Console.WriteLine(")");
      }
    }
    public override string TypeString()
    {
      return "IFCFLUIDFLOWPROPERTIES";
    }

    public IfcPropertySourceEnum PropertySource => propertySource;
    public IfcId FlowConditionTimeSeries => flowConditionTimeSeries;
    /// <summary>
    /// Returns null when no id was read. It also returns null when the id resolves to an entity
    /// that is not an IfcTimeSeries, because the as cast gives null on a type mismatch.
    /// </summary>
    public IfcTimeSeries GetFlowConditionTimeSeries()
    {
      if (flowConditionTimeSeries != null)
      {
        return ifcDB.GetEntity(flowConditionTimeSeries.DbId) as IfcTimeSeries;
      }
      return null;
    }
    public IfcId VelocityTimeSeries => velocityTimeSeries;
    public IfcTimeSeries GetVelocityTimeSeries()
    {
      if (velocityTimeSeries != null)
      {
        return ifcDB.GetEntity(velocityTimeSeries.DbId) as IfcTimeSeries;
      }
      return null;
    }
    public IfcId FlowrateTimeSeries => flowrateTimeSeries;
    public IfcTimeSeries GetFlowrateTimeSeries()
    {
      if (flowrateTimeSeries != null)
      {
        return ifcDB.GetEntity(flowrateTimeSeries.DbId) as IfcTimeSeries;
      }
      return null;
    }
    public IfcId Fluid => fluid;
    /// <summary>
    /// This does the same lookup as the time series getters but casts to IfcMaterial, so any other
    /// entity type comes back as null.
    /// </summary>
    public IfcMaterial GetFluid()
    {
      if (fluid != null)
      {
        return ifcDB.GetEntity(fluid.DbId) as IfcMaterial;
      }
      return null;
    }
    public IfcId PressureTimeSeries => pressureTimeSeries;
    public IfcTimeSeries GetPressureTimeSeries()
    {
      if (pressureTimeSeries != null)
      {
        return ifcDB.GetEntity(pressureTimeSeries.DbId) as IfcTimeSeries;
      }
      return null;
    }
    public IfcLabel UserDefinedPropertySource => userDefinedPropertySource;
    public IfcThermodynamicTemperatureMeasure TemperatureSingleValue => temperatureSingleValue;
    public IfcThermodynamicTemperatureMeasure WetBulbTemperatureSingleValue => wetBulbTemperatureSingleValue;
    public IfcId WetBulbTemperatureTimeSeries => wetBulbTemperatureTimeSeries;
    public IfcTimeSeries GetWetBulbTemperatureTimeSeries()
    {
      if (wetBulbTemperatureTimeSeries != null)
      {
        return ifcDB.GetEntity(wetBulbTemperatureTimeSeries.DbId) as IfcTimeSeries;
      }
      return null;
    }
    public IfcId TemperatureTimeSeries => temperatureTimeSeries;
    public IfcTimeSeries GetTemperatureTimeSeries()
    {
      if (temperatureTimeSeries != null)
      {
        return ifcDB.GetEntity(temperatureTimeSeries.DbId) as IfcTimeSeries;
      }
      return null;
    }
    public IfcDerivedMeasureValue FlowrateSingleValue => flowrateSingleValue;
    public IfcPositiveRatioMeasure FlowConditionSingleValue => flowConditionSingleValue;
    public IfcLinearVelocityMeasure VelocitySingleValue => velocitySingleValue;
    public IfcPressureMeasure PressureSingleValue => pressureSingleValue;

    // ReadStep DONE
    public override void ReadStep(IfcReadStruct rs)
    {
      // Raising the reader's nesting makes the base class read its last attribute with a plain
      // comma delimiter, because this record continues with the fields read below.
      rs.reader.nesting++;
      base.ReadStep(rs);
      rs.reader.nesting--;
      var delim = RStepDelimiter.Komma;
      string arg;
      if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delim, out arg))
      {
        // If the text is not a known member name, TryParse returns false and sets propertySource
        // to the enum default.
        System.Enum.TryParse<IfcPropertySourceEnum>(arg, out propertySource);
      }
      // Each read consumes one comma-delimited value, so these calls must stay in the record's
      // attribute order. Swapping two lines would put values into the wrong fields.
      ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref flowConditionTimeSeries);
      ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref velocityTimeSeries);
      ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref flowrateTimeSeries);
      ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref fluid);
      ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref pressureTimeSeries);
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out arg))
      {
        userDefinedPropertySource = new IfcLabel(arg);
      }
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out arg))
      {
        temperatureSingleValue = new IfcThermodynamicTemperatureMeasure(arg);
      }
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out arg))
      {
        wetBulbTemperatureSingleValue = new IfcThermodynamicTemperatureMeasure(arg);
      }
      ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref wetBulbTemperatureTimeSeries);
      ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref temperatureTimeSeries);
      IfcBase sv;
      // sv receives either an entity id or a named typed value, and it is wrapped into the select
      // only when one was actually read.
      if (ReadNextIfcIdOrNamedType(rs, RStepOccurrence.Optional, delim, out sv))
      {
        flowrateSingleValue = new IfcDerivedMeasureValue(sv);
      }
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out arg))
      {
        flowConditionSingleValue = new IfcPositiveRatioMeasure(arg);
      }
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out arg))
      {
        velocitySingleValue = new IfcLinearVelocityMeasure(arg);
      }
      // pressureSingleValue is the final attribute before the closing parenthesis only at the top
      // level. When a subclass is reading, nesting is above zero and more attributes follow, so
      // the comma delimiter is kept.
      if (rs.reader.nesting == 0) { delim = RStepDelimiter.KommaParen; } // last member is delimited by at least ')', maybe ');'
      if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out arg))
      {
        pressureSingleValue = new IfcPressureMeasure(arg);
      }
    }

    // TypeString "IFCFLUIDFLOWPROPERTIES"
    // TransferData DONE
    public override void TransferData(IfcTransfer ts)
    {
      // This check runs before the nesting test. When it fails, nothing is transferred, even for a
      // nested call coming from a subclass.
      if (!ts.TransferPropertyDefinition())
      {
        return;
      }
      if (ts.nesting == 0)
      {
        // Property sets open a property definition named with the inherited Name value instead of
        // an entity, and they are closed with PropertyDefinitionEnd instead of EntityEnd.
        if (!ts.PropertyDefinitionBegin(TypeString(), Name.Val)) { return; }
      }
      ts.nesting++;
      base.TransferData(ts);
      ts.nesting--;
      // With IgnoreEnumsNotSet on, a default enum value is left out. With it off, the enum name is
      // always written, even when it is the default.
      if (!ts.IgnoreEnumsNotSet() || propertySource != default(IfcPropertySourceEnum))
      {
        ts.AddEnum("PropertySource", propertySource.ToString("G"));
      }
      // The six entity references are not passed to the transfer here; only the label, the
      // measures and the select value are.
      TypeTransferData(ts, userDefinedPropertySource, "UserDefinedPropertySource");
      TypeTransferData(ts, temperatureSingleValue, "TemperatureSingleValue");
      TypeTransferData(ts, wetBulbTemperatureSingleValue, "WetBulbTemperatureSingleValue");
      // The select goes through SelectTransferData because it may hold either a reference or a
      // typed value.
      SelectTransferData(ts, flowrateSingleValue, "FlowrateSingleValue");
      TypeTransferData(ts, flowConditionSingleValue, "FlowConditionSingleValue");
      TypeTransferData(ts, velocitySingleValue, "VelocitySingleValue");
      TypeTransferData(ts, pressureSingleValue, "PressureSingleValue");
      // Only the outermost call closes the property definition, matching the single
      // PropertyDefinitionBegin above.
      if (ts.nesting == 0)
      {
        ts.PropertyDefinitionEnd();
      }
    }
  }
}
