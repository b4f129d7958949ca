using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// This defines a generalization of Sensor, i.e. a Sensor Type.
    /// HISTORY New entity in IFC2x2. 
    /// HISTORY IFC2x4 change: Renamed from IfcSensorTypeEnum to IfcSensorType
    /// </summary>
    public class IfcSensorType : IfcDistributionControlElementType
    {
        /// <summary>
        /// Default kept when the value is absent or unknown to the enum.
        /// </summary>
        IfcSensorTypeEnum predefinedType = IfcSensorTypeEnum.NOTDEFINED;

        public override void DoDebug(ref DebugStruct ds)
        {
            // The base reads as a nested call so the closing parenthesis is left for this class or
            // a subclass.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }

        }
          public override string TypeString()
        { return "IFCSENSORTYPE"; }

        /// <summary>
        /// HISTORY: IFC2x2 change This attribute has been renamed from PredefinedType to ElementType.
        /// HISTORY: IFC2x4 change This attribute has been renamed back to PredefinedType, now with IfcSensorTypeEnum type. 
        /// Identifies the set of predefined types of the sensor to which the object type applies. If PredefinedType equals USERDEFINED or 
        /// NOTDEFINED, then a more detailed term may be defined in ElementType and applied either at the type object level or directly 
        /// to individual occurrences in the ObjectType attribute or in the IfcTypeProduct.ApplicableOccurrence text attribute.
        /// </summary>
        public IfcSensorTypeEnum PredefinedType => predefinedType;

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter end = RStepDelimiter.Komma;
            // PredefinedType ends the record at nesting zero, so it must take the closing
            // parenthesis there.
            if (rs.reader.nesting == 0)
            {
                end = RStepDelimiter.KommaParen;
            }
            // Required here, unlike the occurrence class, where the same attribute is optional.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, end, out string stepEnum))
            {
                // An unknown token leaves the field at the enum's zero value, since TryParse
                // resets its output on failure.
                Enum.TryParse(stepEnum, out predefinedType);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            // Begin the entity only at the outermost level; a refusal skips the whole entity.
            if ((ts.nesting == 0) && (!ts.EntityBegin(TypeString())))
            {
                return;
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // Zero is treated as unset and can be left out of the export.
            if ((!ts.IgnoreEnumsNotSet()) || (predefinedType != 0))
            {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }
            if (ts.nesting == 0)
            {
                // Done only at the outermost level so attached data is written exactly once.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
