/*
 * Adds a required predefined-type enumeration to a building-element type. It reads that value as
 * the last attribute of the record, prints it in debug output and passes it on during transfer.
 * The shared nesting counter decides which call closes the record or the transferred entity.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcMemberType : IfcBuildingElementType
    {
        private IfcMemberTypeEnum predefinedType;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString() { return "IFCMEMBERTYPE"; }

        #region Getter_Setter
        public IfcMemberTypeEnum PredefinedType { get => predefinedType; }
        #endregion Getter_Setter

        /// <summary>
        /// This class has only one attribute, so the KommaParen switch comes before the only read
        /// when no subclass is reading.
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
            // Enum.TryParse matches the enumeration's member names. On an unknown name it sets
            // predefinedType to the enum's zero value, and that failure is not reported.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out str))
                Enum.TryParse(str, out predefinedType);
        }

        /// <summary>
        /// Opens an "IFCMEMBERTYPE" entity only at the outermost level, transfers the inherited
        /// attributes, then adds PredefinedType by name.
        /// </summary>
        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
                if (!ts.EntityBegin(TypeString()))
                    return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // The enum is written unless the transfer is set to ignore unset enums and the value
            // is not_set. With ignoring off, even not_set is emitted.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != IfcMemberTypeEnum.not_set)
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
