using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    /// <summary>
    /// A Sensor is a device that detects or measures a physical property and records, indicates, or otherwise 
    /// responds to it.
    /// 
    /// HISTORY New entity in IFC2x2. 
    /// HISTORY IFC2x4 change: Attribute PredefinedType added and subtype of IfcDistributionControlElement.
    /// </summary>
    public class IfcSensor : IfcDistributionControlElement
    {
        /// <summary>
        /// NOTDEFINED is the value kept when the record omits the enum or names a value the enum
        /// does not know.
        /// </summary>
        IfcSensorTypeEnum predefinedType = IfcSensorTypeEnum.NOTDEFINED;

        public override void DoDebug(ref DebugStruct ds)
        {
            // Nesting above zero makes the base print its attributes without closing the record.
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
        { return "IFCSENSOR"; }

        /// <summary>
        /// Identifies the predefined types of a sensor element from which the type required may be set.
        /// </summary>
        public IfcSensorTypeEnum PredefinedType => predefinedType;

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter end = RStepDelimiter.Komma;
            // PredefinedType is the last attribute of this entity, so it takes the closing
            // parenthesis unless a subclass reads on.
            if (rs.reader.nesting == 0)
            {
                end = RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadNextEnum(RStepOccurrence.Optional, end, out string stepEnum))
            {
                // A failed parse sets the field to the enum's default of zero rather than leaving
                // the prior value.
                Enum.TryParse(stepEnum, out predefinedType);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            // Only the outermost call opens the entity; if the transfer declines it, nothing of
            // this entity is written.
            if ((ts.nesting == 0) && (!ts.EntityBegin(TypeString())))
            {
                return;
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // The enum is skipped when unset values are to be ignored and it still holds the zero
            // value.
            if ((!ts.IgnoreEnumsNotSet()) || (predefinedType != 0))
            {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }
            if (ts.nesting == 0)
            {
                // Attached data and the entity end are emitted once, by the most derived class
                // only.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
