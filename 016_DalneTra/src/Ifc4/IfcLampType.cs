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
    ///
    /// &lt;150014 IfcLampType&gt;= 
    /// FLOW_ELEMENTS.IfcLampType.
    /// ENTITY IfcLampType
    ///  SUBTYPE OF (IfcFlowTerminalType); 
    /// &lt;225920 PredefinedType&gt;   
    /// : IfcLampTypeEnum; 
    /// END_ENTITY; -- IfcLampType
    /// </para>
    /// 
    /// <para>
    /// &lt;221535 IfcFlowTerminalType&gt;= 
    /// &lt;!103 FLOW_ELEMENTS.IfcFlowTerminalTypeInst&gt;(-- negative)
    /// ENTITY IfcFlowTerminalType
    /// &lt;ABSTRACT SUPERTYPE OF ONEOF
    /// (IfcAudioVisualApplianceType, 
    ///  IfcCommunicationsApplianceType, 
    ///  IfcElectricApplianceType, 
    ///  IfcElectricDistributionBoardType, 
    ///  IfcElectricMotorType, 
    ///  IfcElectricTimeControlType, 
    ///  IfcFireSuppressionTerminalType, 
    ///  IfcFlowInstrumentType, 
    ///  IfcProtectiveDeviceTrippingUnitType, 
    ///  IfcSanitaryTerminalType, 
    ///  &lt;150014 IfcLampType, 
    ///  &lt;120299 IfcLightFixtureType, 
    ///  IfcMedicalDeviceType, 
    ///  IfcAlarmType, 
    ///  IfcUnitaryControlElementType, 
    ///  IfcAirTerminalType
    /// )&gt; ; 
    /// END_ENTITY; -- IfcFlowTerminalType
    /// </para>
    ///
    /// <para>
    /// &lt;224834 IfcFlowControllerType&gt;= 
    /// &lt;!218 FLOW_ELEMENTS.IfcFlowControllerTypeInst&gt;
    /// (IfcAttributeTypeInteger (2) )
    /// ENTITY IfcFlowControllerType
    /// &lt;ABSTRACT SUPERTYPE OF
    /// (IfcAlarmType, 
    ///  IfcEnergyConversionDeviceType, 
    ///  IfcFlowMetertype, 
    ///  IfcProtectiveDeviceType, 
    ///  IfcValveType) 
    /// SUBTYPE OF (IfcDistributionFlowElementType); 
    /// END_ENTITY; -- IfcFlowControllerType
    /// </para>
    ///
    ///
    /// <para>
    /// &lt;224119 IfcDistributionFlowElementType&gt;= 
    /// &lt;!164 FLOW_ELEMENTS.IfcDistributionFlowElementTypeInst&gt;
    /// (IfcAttributeTypeInteger (4) )
    /// ENTITY IfcDistributionFlowElementType
    /// &lt;ABSTRACT SUPERTYPE OF ONEOF
    /// (IfcDistributionElementType, 
    ///  IfcDistributionControlElementType, 
    ///  IfcFlowFittingType, 
    ///  IfcFlowControllerType, 
    ///  IfcFlowTerminalType, 
    ///  IfcFlowMovingDeviceType, 
    ///  IfcFlowStorageDeviceType, 
    ///  IfcFlowTreatmentDeviceType, 
    ///  IfcEnergyConversionDeviceType)&gt;; 
    /// END_ENTITY; -- IfcDistributionFlowElementType
    /// </para>
    ///
    /// <para>
    /// &lt;61552 IfcDistributionElementType&gt;= 
    /// &lt;!21634 PROCESS_EXT.IfcDistributionElementTypeInst&gt;(-- negative)
    /// ENTITY IfcDistributionElementType
    /// &lt;ABSTRACT SUPERTYPE OF
    /// (IfcDistributionFlowElementType 
    ///   &lt;003D6E991v00Z5$p1$dNT1fX5p&gt;) 
    /// SUBTYPE OF (IfcDistributionElementCommon); 
    /// END_ENTITY; -- IfcDistributionElementType
    /// </para>
    ///
    /// <para>
    /// &lt;65085 IfcDistributionElementCommon&gt;= 
    /// PROCESS_EXT.IfcDistributionElementCommon.
    /// ENTITY IfcDistributionElementCommon
    /// &lt;ABSTRACT SUPERTYPE OF
    /// (IfcDistributionElementType) &gt;; 
    /// BEGIN
    /// END_ENTITY; -- IfcDistributionElementCommon
    /// </para>
    /// </summary>
    public class IfcLampType : IfcFlowTerminalType
    {
        private IfcLampTypeEnum predefinedType;

        /// <summary>
        /// Prints the base attributes, then PredefinedType. Nesting makes sure only the outermost
        /// call writes the closing parenthesis.
        /// </summary>
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        } 

        public override string TypeString() { return "IFCLAMPTYPE"; }

        public IfcLampTypeEnum PredefinedType { get { return predefinedType; } }

        /// <summary>
        /// PredefinedType is required for the type object, unlike the optional one on IfcLamp. A
        /// parse failure still leaves the default silently.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            
            RStepDelimiter Del = RStepDelimiter.Komma;
            // When this class is outermost, its attribute closes the record, so it expects a comma
            // followed by a parenthesis.
            if (rs.reader.nesting == 0) Del = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, Del, out string str))
                Enum.TryParse<IfcLampTypeEnum>(str, out predefinedType);
        } 

        /// <summary>
        /// A false EntityBegin at the outermost level drops the entity and its attached data
        /// entirely.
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

            // NOTDEFINED is dropped only if the target ignores unset enums.
            if (!ts.IgnoreEnumsNotSet() ||
                (predefinedType != IfcLampTypeEnum.NOTDEFINED))
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

            if (ts.nesting == 0)
            {
                // Attached data is sent once, after all attributes and before the entity is
                // closed.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

    } // class IfcLampType
} // namespace Ifc4
