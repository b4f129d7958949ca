/*
 * A flow terminal element that adds one optional predefined type enum after the inherited
 * attributes. Reading, debug output and transfer chain to the base first with the nesting counter
 * raised, so only the outermost class closes the record, prints the closing parenthesis, and
 * begins and ends the transferred entity.
 */
using System;

using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcMedicalDevice : IfcFlowTerminal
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
        public override string TypeString() { return "IFCMEDICALDEVICE"; }
        public IfcMedicalDeviceTypeEnum PredefinedType { get { return predefinedType; } }
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // The enum is the only attribute of its own, so at nesting 0 it takes the closing
            // parenthesis delimiter.
            if(rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            // An unmatched token makes Enum.TryParse store the zero member; transfer then drops it
            // when IgnoreEnumsNotSet is true.
            if(rs.reader.ReadNextEnum(RStepOccurrence.Optional, delimiter, out string attrib))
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
            // Attached data and EntityEnd come only from the outermost call, after all attributes.
            if(ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }

    }
}
