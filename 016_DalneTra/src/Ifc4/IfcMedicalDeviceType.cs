/*
 * A flow terminal type whose only attribute of its own is a required predefined type enum, read
 * after the inherited attributes and printed and transferred after the base data. Each method
 * raises the nesting counter around the base call so that only the outermost class closes the
 * record, writes the final ) or begins and ends the entity.
 */
using System;

using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcMedicalDeviceType : IfcFlowTerminalType
    {
        private IfcMedicalDeviceTypeEnum predefinedType;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // PredefinedType Enum
            DebugEnum(predefinedType.ToString(), ref ds.firstAttrib);
            if(ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCMEDICALDEVICETYPE"; }
        public IfcMedicalDeviceTypeEnum PredefinedType { get { return predefinedType; } }
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if(rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            // If Enum.TryParse can't match the token, predefinedType is set to the zero member,
            // which transfer omits when IgnoreEnumsNotSet is true.
            if(rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string attrib))
                Enum.TryParse(attrib, out predefinedType);
        }
        public override void TransferData(IfcTransfer ts)
        {
            if(ts.nesting == 0)
                if(ts.EntityBegin(TypeString()) == false)
                    return;
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // PredefinedType Enum
            if(ts.IgnoreEnumsNotSet() == false || predefinedType != 0)
                ts.AddEnum("PredefinedType", predefinedType.ToString());
            // Closing steps run once, in the outermost call, after every attribute.
            if(ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
