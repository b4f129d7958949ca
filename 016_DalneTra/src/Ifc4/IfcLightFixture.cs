using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc4.Enums;


namespace DalneTra.Ifc4
{
    /// <summary>
    /// IFC4 Specification:
    /// 
    /// <para>
    /// &lt;233003 IfcLightFixture&gt;= 
    /// FLOW_ELEMENTS.IfcLightFixture.
    /// ENTITY IfcLightFixture; 
    /// &lt;233129 PredefinedType&gt;   
    /// : OPTIONAL IfcLightFixtureTypeEnum; 
    /// END_ENTITY; -- IfcLightFixture
    /// </para>
    /// 
    /// <para>
    /// &lt;221535 IfcFlowTerminal&gt;= 
    /// &lt;!101 FLOW_ELEMENTS.IfcFlowTerminalInst&gt;(-- not abstract)
    /// ENTITY IfcFlowTerminal
    /// &lt;SUPERTYPE OF (ONEOF
    /// (IfcAudioVisualAppliance, 
    ///  IfcCommunicationsAppliance, 
    ///  IfcElectricAppliance, 
    ///  IfcElectricDistributionBoard, 
    ///  IfcElectricMotor, 
    ///  IfcElectricTimeControl, 
    ///  IfcFireSuppressionTERMINAL, 
    ///  IfcFlowInstrument, 
    ///  IfcProtectiveDeviceTrippingUnit, 
    ///  IfcSanitaryTERMINAL, 
    ///  IfcLamp, 
    ///  &lt;233004 IfcLightFixture, 
    ///  IfcMedicalDevice, 
    ///  IfcAlarm, 
    ///  IfcUnitaryControlELEMENT, 
    ///  IfcAirTerminal
    /// ))&gt; ; 
    /// END_ENTITY; -- IfcFlowTerminal
    /// </para>
    ///
    /// <para>
    /// &lt;220734 IfcFlowController&gt;= 
    /// &lt;!212 FLOW_ELEMENTS.IfcFlowControllerInst&gt;(abstract)
    /// ENTITY IfcFlowController
    /// &lt;SUPERTYPE OF (ONEOF
    /// (IfcFlowMeter, 
    ///  IfcFlowStorageDevice, 
    ///  IfcFlowMovingDevice, 
    ///  IfcElectricDistributionBoard, 
    ///  IfcAirTerminalBox, 
    ///  IfcValveBase, 
    ///  IfcProtectiveDevice
    /// )) 
    /// &lt;ABSTRACT SUPERTYPE OF ONEOF
    /// (IfcAlarmType, 
    ///  IfcEnergyConversionDeviceType, 
    ///  IfcFlowMetertype, 
    ///  IfcProtectiveDeviceType, 
    ///  IfcValveType) &gt;; 
    /// END_ENTITY; -- IfcFlowController
    /// </para>
    ///
    /// <para>
    /// &lt;178273 IfcDistributionFlowElement&gt;= 
    /// &lt;!157 FLOW_ELEMENTS.IfcDistributionFlowElementInst&gt;
    /// (IfcAttributeTypeInteger (3) )
    /// ENTITY IfcDistributionFlowElement 
    /// &lt;ABSTRACT SUPERTYPE OF ONEOF
    /// (IfcDistributionElement, 
    ///  IfcDistributionControlElement, 
    ///  IfcFlowFitting, 
    ///  IfcFlowController, 
    ///  IfcFlowTerminal, 
    ///  IfcFlowMovingDevice, 
    ///  IfcFlowStorageDevice, 
    ///  IfcFlowTreatmentDevice, 
    ///  IfcEnergyConversionDevice)&gt;; 
    /// END_ENTITY; -- IfcDistributionFlowElement
    /// </para>
    ///
    /// <para>
    /// &lt;65085 IfcDistributionElement&gt;= 
    /// &lt;!21622 PROCESS_EXT.IfcDistributionElementInst&gt;
    /// ENTITY IfcDistributionElement
    /// &lt;ABSTRACT SUPERTYPE OF
    /// (IfcDistributionFlowElement &lt;003D6E994v00Z5$t1$5nT1fX7W&gt;) 
    /// SUBTYPE OF (IfcDistributionElementCommon); 
    /// END_ENTITY; -- IfcDistributionElement
    /// </para>
    ///
    /// <para>
    /// &lt;65085 IfcDistributionElementCommon&gt;= 
    /// PROCESS_EXT.IfcDistributionElementCommon.
    /// ENTITY IfcDistributionElementCommon
    /// &lt;ABSTRACT SUPERTYPE OF
    /// (IfcDistributionElement) &gt;; 
    /// BEGIN
    /// END_ENTITY; -- IfcDistributionElementCommon
    /// </para>
    /// </summary>
    public class IfcLightFixture : IfcFlowTerminal
    {
        private IfcLightFixtureTypeEnum predefinedType;

        /// <summary>
        /// Prints the base attributes, then PredefinedType by its enum name.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        } 

        public override string TypeString() { return "IFCLIGHTFIXTURE"; }

        public IfcLightFixtureTypeEnum PredefinedType { get { return predefinedType; } }

        /// <summary>
        /// PredefinedType is optional and is the last field. If it is missing or unparsable, the
        /// enum default remains.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            
            RStepDelimiter Del = RStepDelimiter.Komma;
            // The closing parenthesis follows this attribute only when the class is outermost.
            if (rs.reader.nesting == 0) Del = RStepDelimiter.KommaParen;
            // The TryParse result is unchecked, so unknown tokens keep the default.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, Del, out string str))
                Enum.TryParse<IfcLightFixtureTypeEnum>(str, out predefinedType);
        } 

        /// <summary>
        /// Only the outermost call opens and closes the entity, and a failed EntityBegin skips it
        /// along with its attached data.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
            {
                if (!ts.EntityBegin(TypeString()))
                    return;
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // NOTDEFINED is skipped only when the target ignores unset enums.
            if (!ts.IgnoreEnumsNotSet() ||
                (predefinedType != IfcLightFixtureTypeEnum.NOTDEFINED))
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

            if (ts.nesting == 0)
            {
                // Attached data is sent after the attributes, once, and before EntityEnd.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

    } // class IfcLightFixture
} // namespace Ifc4
