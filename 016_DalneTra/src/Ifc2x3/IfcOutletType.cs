/*
 * Extends a flow terminal type with one required enum value. ReadStep parses the enum text after
 * the base attributes, and DoDebug prints its name. TransferData adds it under the key
 * PredefinedType after the base data.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
    public class IfcOutletType : IfcFlowTerminalType
    {
        // ENTITY attributes
        IfcOutletTypeEnum predefinedType;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            // ToString("G") gives the member name, or the number if the value is not a defined
            // member.
            IfcEntity.DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString() { return "IFCOUTLETTYPE"; }

        public IfcOutletTypeEnum PredefinedType { get { return predefinedType; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            /*
            (*
               ENTITY IfcOutletType 
               SUBTYPE OF (IfcFlowTerminalType);
                  PredefinedType                  : IfcOutletTypeEnum;
            END_ENTITY; (* IfcOutletType *)
            *)
            */
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out string? text))
            {
                // The TryParse result is discarded. When the text matches no member,
                // predefinedType is set to default(IfcOutletTypeEnum), the same value an unread
                // field has.
                _ = Enum.TryParse<IfcOutletTypeEnum>(text, out predefinedType);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            if(ts.nesting == 0)
            {
                if(!ts.EntityBegin(TypeString())) return;
            }
            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // An enum still at its default value is left out only when the transfer asks to ignore
            // unset enums; otherwise it is written whether it is default or not.
            if(!ts.IgnoreEnumsNotSet() || predefinedType != default(IfcOutletTypeEnum))
            {
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));
            }

            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
