/*
 * Holds the thermal load of a space as a property set. The attributes are a ratio, a load source,
 * a property source, a description, maximum and minimum power, a time-series reference, two
 * user-defined labels and a load type. ReadStep reads the ten attributes in record order after the
 * base ones, and DoDebug prints all ten. TransferData sends all but the time-series reference as a
 * property definition. GetThermalLoadTimeSeriesValues resolves that reference through the
 * database, and enums that fail to parse stay at 0, which TransferData can skip.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcSpaceThermalLoadProperties : IfcPropertySetDefinition
    {
        /*
         ENTITY IfcSpaceThermalLoadProperties 
      SUBTYPE OF ( IfcPropertySetDefinition );   
         ApplicableValueRatio : OPTIONAL IfcPositiveRatioMeasure;
         ThermalLoadSource : IfcThermalLoadSourceEnum;
         PropertySource : IfcPropertySourceEnum;
         SourceDescription : OPTIONAL IfcText;
         MaximumValue : IfcPowerMeasure;
         MinimumValue : OPTIONAL IfcPowerMeasure;
         ThermalLoadTimeSeriesValues : OPTIONAL IfcTimeSeries;
         UserDefinedThermalLoadSource : OPTIONAL IfcLabel;
         UserDefinedPropertySource : OPTIONAL IfcLabel;
         ThermalLoadType : IfcThermalLoadTypeEnum;
      END_ENTITY; 
		*/
        IfcPositiveRatioMeasure applicableValueRatio;
        IfcThermalLoadSourceEnum thermalLoadSource;
        IfcPropertySourceEnum propertySource;
        IfcText sourceDescription;
        IfcPowerMeasure maximumValue;
        IfcPowerMeasure minimumValue;
        /// <summary>
        /// Stored as a database id reference. GetThermalLoadTimeSeriesValues resolves it when
        /// asked.
        /// </summary>
        IfcId thermalLoadTimeSeriesValues;
        IfcLabel userDefinedThermalLoadSource;
        IfcLabel userDefinedPropertySource;
        /// <summary>
        /// The last attribute in the record, so it is the one read with the closing-parenthesis
        /// delimiter at the outermost level.
        /// </summary>
        IfcThermalLoadTypeEnum thermalLoadType;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            // Raised so base classes print their attributes without ending the line.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcType.DebugType(applicableValueRatio, ref ds.firstAttrib);
            DebugEnum(thermalLoadSource.ToString(), ref ds.firstAttrib);
            DebugEnum(propertySource.ToString(), ref ds.firstAttrib);
            IfcType.DebugType(sourceDescription, ref ds.firstAttrib);
            IfcType.DebugType(maximumValue, ref ds.firstAttrib);
            IfcType.DebugType(minimumValue, ref ds.firstAttrib);
            DebugIfcId(thermalLoadTimeSeriesValues, ref ds.firstAttrib);
            IfcType.DebugType(userDefinedThermalLoadSource, ref ds.firstAttrib);
            IfcType.DebugType(userDefinedPropertySource, ref ds.firstAttrib);
            DebugEnum(thermalLoadType.ToString(), ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCSPACETHERMALLOADPROPERTIES";
        }

        public IfcPositiveRatioMeasure ApplicableValueRatio { get { return applicableValueRatio; } }
        public IfcThermalLoadSourceEnum ThermalLoadSource { get { return thermalLoadSource; } }
        public IfcPropertySourceEnum PropertySource { get { return propertySource; } }
        public IfcText SourceDescription { get { return sourceDescription; } }
        public IfcPowerMeasure MaximumValue { get { return maximumValue; } }
        public IfcPowerMeasure MinimumValue { get { return minimumValue; } }
        public IfcId ThermalLoadTimeSeriesValues { get { return thermalLoadTimeSeriesValues; } }
        public IfcTimeSeries GetThermalLoadTimeSeriesValues()
        {
            // Returns null when no reference was read, or when the entity found is not an
            // IfcTimeSeries.
            if (thermalLoadTimeSeriesValues != null)
                return ifcDB.GetEntity(thermalLoadTimeSeriesValues.DbId) as IfcTimeSeries;
            return null;
        }
        public IfcLabel UserDefinedThermalLoadSource { get { return userDefinedThermalLoadSource; } }
        public IfcLabel UserDefinedPropertySource { get { return userDefinedPropertySource; } }
        public IfcThermalLoadTypeEnum ThermalLoadType { get { return thermalLoadType; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            // Every attribute but the last is read with a plain comma delimiter. The delimiter
            // changes only before thermalLoadType.
            RStepDelimiter del = RStepDelimiter.Komma;

            // Absent optional attributes leave their fields untouched.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out string sbuf))
                applicableValueRatio = new IfcPositiveRatioMeasure(sbuf);
            // Load source and property source are required enums. Text that matches no member
            // leaves the field at 0, because Enum.TryParse writes the default on failure.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, del, out sbuf))
                Enum.TryParse(sbuf, out thermalLoadSource);
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, del, out sbuf))
                Enum.TryParse(sbuf, out propertySource);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out sbuf))
                sourceDescription = new IfcText(sbuf);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, del, out sbuf))
                maximumValue = new IfcPowerMeasure(sbuf);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out sbuf))
                minimumValue = new IfcPowerMeasure(sbuf);
            // The time-series reference is filled through the ref parameter instead of the string
            // buffer used by its neighbours.
            ReadNextIfcId(rs, RStepOccurrence.Optional, del, ref thermalLoadTimeSeriesValues);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out sbuf))
                userDefinedThermalLoadSource = new IfcLabel(sbuf);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, del, out sbuf))
                userDefinedPropertySource = new IfcLabel(sbuf);

            // At the outermost level, the final enum must end the record with the closing
            // parenthesis.
            if (rs.reader.nesting == 0)
                del = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, del, out sbuf))
                Enum.TryParse(sbuf, out thermalLoadType);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // Nothing is sent unless the transfer accepts property definitions.
            if (!ts.TransferPropertyDefinition())
                return;
            if (ts.nesting == 0)
            {
                // If Begin refuses at the outermost level, no attribute is added and
                // PropertyDefinitionEnd is not called.
                if (!ts.PropertyDefinitionBegin(TypeString(), Name.Val))
                    return;
            }

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            TypeTransferData(ts, applicableValueRatio, "ApplicableValueRatio");
            // Each of the three enums is checked on its own. For example, with IgnoreEnumsNotSet
            // on, a thermalLoadSource of 0 is dropped while a nonzero propertySource is still
            // added.
            if (!ts.IgnoreEnumsNotSet() || thermalLoadSource != 0)
                ts.AddEnum("ThermalLoadSource", thermalLoadSource.ToString());
            if (!ts.IgnoreEnumsNotSet() || propertySource != 0)
                ts.AddEnum("PropertySource", propertySource.ToString());
            TypeTransferData(ts, sourceDescription, "SourceDescription");
            TypeTransferData(ts, maximumValue, "MaximumValue");
            TypeTransferData(ts, minimumValue, "MinimumValue");
            TypeTransferData(ts, userDefinedThermalLoadSource, "UserDefinedThermalLoadSource");
            TypeTransferData(ts, userDefinedPropertySource, "UserDefinedPropertySource");
            if (!ts.IgnoreEnumsNotSet() || thermalLoadType != 0)
                ts.AddEnum("ThermalLoadType", thermalLoadType.ToString());
            // Closing only at the outermost level pairs with the Begin above. Nested calls leave
            // the definition open for the outer class.
            if (ts.nesting == 0)
                ts.PropertyDefinitionEnd();
        }
    }
}
