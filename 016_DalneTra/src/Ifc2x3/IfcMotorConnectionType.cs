/*
 * Adds a required predefined-type enumeration to an energy-conversion device type. It reads that
 * value after the inherited attributes, prints it in debug output and emits it during transfer,
 * where unset values may be skipped. Opening and closing the record and the transferred entity are
 * tied to the shared nesting counter reaching zero.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcMotorConnectionType : IfcEnergyConversionDeviceType
    {
        private IfcMotorConnectionTypeEnum predefinedType;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCMOTORCONNECTIONTYPE"; }

        #region Getter_Setter
        public IfcMotorConnectionTypeEnum PredefinedType { 
            get { return predefinedType; }
        }

        #endregion Getter_Setter

        /// <summary>
        /// The single own attribute is also the last one, so the delimiter is fixed before reading
        /// it. A subclass call keeps Komma because nesting is still raised.
        /// </summary>
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            string str;
            // Enum.TryParse leaves predefinedType at the enum's zero value when the name is
            // unknown.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out str))
                Enum.TryParse(str, out predefinedType);
        }

        /// <summary>
        /// Only the outermost call opens an "IFCMOTORCONNECTIONTYPE" entity and aborts if
        /// EntityBegin returns false. Inherited attributes go first with nesting raised.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
                if (!ts.EntityBegin(TypeString()))
                    return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // For example, with IgnoreEnumsNotSet true and predefinedType equal to not_set,
            // nothing is added. In every other case the enum name is sent as "PredefinedType".
            if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcMotorConnectionTypeEnum.not_set)
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

    }
}
