/*
 * Holds the fluid flow attributes of a property set: a source enum, references to time series and
 * a fluid material, and single measure values. ReadStep fills them after the inherited attributes,
 * in the record's attribute order, with Fluid the one required reference. DoDebug prints them in
 * the same order. TransferData writes the enum and the value attributes inside a property
 * definition block, while referenced entities are reached through the Get methods, which resolve
 * stored ids through ifcDB.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3 {
    /** ENTITY IfcFluidFlowProperties; Ifc2x3. **/
    public class IfcFluidFlowProperties : IfcPropertySetDefinition {
        /// <summary>
        /// Parsed from the first own attribute, which is read as required.
        /// </summary>
        private IfcPropertySourceEnum propertySource;
        /// <summary>
        /// This and the other IfcId fields store a reference to another entity, resolved only when
        /// a Get method is called.
        /// </summary>
        private IfcId flowConditionTimeSeries;
        private IfcId velocityTimeSeries;
        private IfcId flowrateTimeSeries;
        /// <summary>
        /// Read as required, unlike the other references, which are optional.
        /// </summary>
        private IfcId fluid;
        private IfcId pressureTimeSeries;
        private IfcLabel userDefinedPropertySource;
        private IfcThermodynamicTemperatureMeasure temperatureSingleValue;
        private IfcThermodynamicTemperatureMeasure wetBulbTemperatureSingleValue;
        private IfcId wetBulbTemperatureTimeSeries;
        private IfcId temperatureTimeSeries;
        /// <summary>
        /// Holds either a referenced entity or a named type value, wrapped as a select.
        /// </summary>
        private IfcDerivedMeasureValue flowrateSingleValue;
        private IfcPositiveRatioMeasure flowConditionSingleValue;
        private IfcLinearVelocityMeasure velocitySingleValue;
        private IfcPressureMeasure pressureSingleValue;

        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // ds.firstAttrib is passed by ref, so each helper can update it before the next
            // attribute.
            IfcEntity.DebugEnum(propertySource.ToString("G"), ref ds.firstAttrib);
            DebugIfcId(flowConditionTimeSeries,ref ds.firstAttrib);
            DebugIfcId(velocityTimeSeries,ref ds.firstAttrib);
            DebugIfcId(flowrateTimeSeries,ref ds.firstAttrib);
            DebugIfcId(fluid,ref ds.firstAttrib);
            DebugIfcId(pressureTimeSeries,ref ds.firstAttrib);
            IfcType.DebugType(userDefinedPropertySource, ref ds.firstAttrib);
            IfcType.DebugType(temperatureSingleValue, ref ds.firstAttrib);
            IfcType.DebugType(wetBulbTemperatureSingleValue, ref ds.firstAttrib);
            DebugIfcId(wetBulbTemperatureTimeSeries,ref ds.firstAttrib);
            DebugIfcId(temperatureTimeSeries,ref ds.firstAttrib);
            DebugSelect(flowrateSingleValue, ref ds.firstAttrib);
            IfcType.DebugType(flowConditionSingleValue, ref ds.firstAttrib);
            IfcType.DebugType(velocitySingleValue, ref ds.firstAttrib);
            IfcType.DebugType(pressureSingleValue, ref ds.firstAttrib);
            if (ds.nesting==0) Console.WriteLine(")");
        }

        public override string TypeString() {
            return "IFCFLUIDFLOWPROPERTIES";
        }

        public IfcPropertySourceEnum PropertySource {
            get { return propertySource; }
        }

        public IfcId FlowConditionTimeSeries {
            get { return flowConditionTimeSeries; }
        }

        public IfcTimeSeries GetFlowConditionTimeSeries() {
            // A null id gives null without a lookup; the as cast also gives null when the found
            // entity is not an IfcTimeSeries.
            if (flowConditionTimeSeries!=null) return ifcDB.GetEntity(flowConditionTimeSeries.DbId) as IfcTimeSeries;
            return null;
        }

        public IfcId VelocityTimeSeries {
            get { return velocityTimeSeries; }
        }

        public IfcTimeSeries GetVelocityTimeSeries() {
            if (velocityTimeSeries!=null) return ifcDB.GetEntity(velocityTimeSeries.DbId) as IfcTimeSeries;
            return null;
        }

        public IfcId FlowrateTimeSeries {
            get { return flowrateTimeSeries; }
        }

        public IfcTimeSeries GetFlowrateTimeSeries() {
            if (flowrateTimeSeries!=null) return ifcDB.GetEntity(flowrateTimeSeries.DbId) as IfcTimeSeries;
            return null;
        }

        public IfcId Fluid {
            get { return fluid; }
        }

        public IfcMaterial GetFluid() {
            // Resolves the fluid reference to a material; the result is null if the id is null or
            // the entity is not an IfcMaterial.
            if (fluid!=null) return ifcDB.GetEntity(fluid.DbId) as IfcMaterial;
            return null;
        }

        public IfcId PressureTimeSeries {
            get { return pressureTimeSeries; }
        }

        public IfcTimeSeries GetPressureTimeSeries() {
            if (pressureTimeSeries!=null) return ifcDB.GetEntity(pressureTimeSeries.DbId) as IfcTimeSeries;
            return null;
        }

        public IfcLabel UserDefinedPropertySource {
            get { return userDefinedPropertySource; }
        }

        public IfcThermodynamicTemperatureMeasure TemperatureSingleValue {
            get { return temperatureSingleValue; }
        }

        public IfcThermodynamicTemperatureMeasure WetBulbTemperatureSingleValue {
            get { return wetBulbTemperatureSingleValue; }
        }

        public IfcId WetBulbTemperatureTimeSeries {
            get { return wetBulbTemperatureTimeSeries; }
        }

        public IfcTimeSeries GetWetBulbTemperatureTimeSeries() {
            if (wetBulbTemperatureTimeSeries!=null) return ifcDB.GetEntity(wetBulbTemperatureTimeSeries.DbId) as IfcTimeSeries;
            return null;
        }

        public IfcId TemperatureTimeSeries {
            get { return temperatureTimeSeries; }
        }

        public IfcTimeSeries GetTemperatureTimeSeries() {
            if (temperatureTimeSeries!=null) return ifcDB.GetEntity(temperatureTimeSeries.DbId) as IfcTimeSeries;
            return null;
        }

        public IfcDerivedMeasureValue FlowrateSingleValue {
            get { return flowrateSingleValue; }
        }

        public IfcPositiveRatioMeasure FlowConditionSingleValue {
            get { return flowConditionSingleValue; }
        }

        public IfcLinearVelocityMeasure VelocitySingleValue {
            get { return velocitySingleValue; }
        }

        public IfcPressureMeasure PressureSingleValue {
            get { return pressureSingleValue; }
        }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            // Every own attribute but the last is read with Komma, even at top level.
            RStepDelimiter close=RStepDelimiter.Komma;
            if(rs.reader.ReadNextEnum(RStepOccurrence.Required,close,out string strEnum)) {
                // TryParse's result is not checked; on failure propertySource gets the enum's
                // default value.
                Enum.TryParse<IfcPropertySourceEnum>(strEnum,out propertySource);
            }
            // The read order here is the record's attribute order, which differs from the field
            // declaration order; moving a line would shift every later attribute.
            ReadNextIfcId(rs,RStepOccurrence.Optional,close,ref flowConditionTimeSeries);
            ReadNextIfcId(rs,RStepOccurrence.Optional,close,ref velocityTimeSeries);
            ReadNextIfcId(rs,RStepOccurrence.Optional,close,ref flowrateTimeSeries);
            ReadNextIfcId(rs,RStepOccurrence.Required,close,ref fluid);
            ReadNextIfcId(rs,RStepOccurrence.Optional,close,ref pressureTimeSeries);
            // Optional values are assigned only when ReadNextAttrib returns true; otherwise the
            // field keeps its previous value.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, close, out string strVal)) {
                userDefinedPropertySource=new IfcLabel(strVal);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, close, out strVal)) {
                temperatureSingleValue=new IfcThermodynamicTemperatureMeasure(strVal);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, close, out strVal)) {
                wetBulbTemperatureSingleValue=new IfcThermodynamicTemperatureMeasure(strVal);
            }
            ReadNextIfcId(rs,RStepOccurrence.Optional,close,ref wetBulbTemperatureTimeSeries);
            ReadNextIfcId(rs,RStepOccurrence.Optional,close,ref temperatureTimeSeries);
            // The flow rate may appear as either an entity reference or a named type, so one call
            // reads both forms before it is wrapped in the select.
            if (ReadNextIfcIdOrNamedType(rs,RStepOccurrence.Optional,close,out IfcBase ifc)) {
                flowrateSingleValue=new IfcDerivedMeasureValue(ifc);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, close, out strVal)) {
                flowConditionSingleValue=new IfcPositiveRatioMeasure(strVal);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, close, out strVal)) {
                velocitySingleValue=new IfcLinearVelocityMeasure(strVal);
            }
            // Only before the last attribute, pressureSingleValue, is KommaParen chosen, and only
            // when this class is the outermost reader; as the base of a subclass, nesting is 1 and
            // Komma remains.
            if (rs.reader.nesting==0) close=RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, close, out strVal)) {
                pressureSingleValue=new IfcPressureMeasure(strVal);
            }
        }

        public override void TransferData(IfcTransfer ts) {
            // Checked at every nesting level, so a target that refuses property definitions gets
            // none of this entity or its base attributes.
            if (!ts.TransferPropertyDefinition()) return;
            // At top level the block is named by TypeString and the inherited Name value; a false
            // result skips the transfer.
            if ((ts.nesting==0)&&(!ts.PropertyDefinitionBegin(TypeString(),Name.Val))) return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // Left out only when unset enums are ignored and propertySource is not_set.
            if ((!ts.IgnoreEnumsNotSet())||(propertySource!=IfcPropertySourceEnum.not_set)) ts.AddEnum("PropertySource",propertySource.ToString("G"));
            // The IfcId references are not passed to the transfer here; only the enum, label,
            // measures and the select are.
            TypeTransferData(ts,userDefinedPropertySource, "UserDefinedPropertySource");
            TypeTransferData(ts,temperatureSingleValue, "TemperatureSingleValue");
            TypeTransferData(ts,wetBulbTemperatureSingleValue, "WetBulbTemperatureSingleValue");
            SelectTransferData(ts,flowrateSingleValue, "FlowrateSingleValue");
            TypeTransferData(ts,flowConditionSingleValue, "FlowConditionSingleValue");
            TypeTransferData(ts,velocitySingleValue, "VelocitySingleValue");
            TypeTransferData(ts,pressureSingleValue, "PressureSingleValue");
            // Closes the property definition block only at top level, matching the top-level
            // PropertyDefinitionBegin.
            if (ts.nesting==0) ts.PropertyDefinitionEnd();
        }
    } // IfcFluidFlowProperties
}
