/*
 * Adds a required predefined type enum to IfcFlowControllerType. It reads the enum after the base
 * attributes and passes it on through TransferData.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcSwitchingDeviceType : IfcFlowControllerType
    {
        // From: IfcSwitchingDeviceType : IFCFLOWCONTROLLERTYPE, IFCSWITCHINGDEVICETYPE
        // Attributes
        private IfcSwitchingDeviceTypeEnum predefinedType;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting==0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCSWITCHINGDEVICETYPE";
        }

        public IfcSwitchingDeviceTypeEnum PredefinedType { get { return predefinedType; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            // The enum is the only attribute of this class and so the last one. A failed TryParse
            // leaves predefinedType at its default.
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string attrib)) Enum.TryParse(attrib, out predefinedType);
        }

        public override void TransferData(IfcTransfer ts)
        {
            // Only the outermost call opens the entity, and when EntityBegin refuses, nothing is
            // transferred. Raising nesting keeps the base from opening or closing the entity
            // again.
            if (ts.nesting == 0 && !ts.EntityBegin(TypeString())) return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;
            // The enum is written unless the transfer is set to ignore unset enums and the value
            // equals the default member.
            if (ts.IgnoreEnumsNotSet() == false || predefinedType != default(IfcSwitchingDeviceTypeEnum)) ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            if (ts.nesting == 0)
            {
                // Attached data and EntityEnd come once, from the top-level call, after the
                // inherited and own values.
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
