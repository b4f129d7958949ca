/*
 * Adds a stack terminal type's one enum attribute, predefinedType, on top of IfcFlowTerminalType.
 * It takes part in three passes: debug printing, STEP reading and transfer. Each pass first runs
 * the base version with the nesting counter raised by one, then handles predefinedType, so base
 * attributes always come first. Only the call running at nesting 0, the one made on the object
 * itself, opens and closes the whole entity.
 */
using System;
using System.Runtime.CompilerServices;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcStackTerminalType : IfcFlowTerminalType
    {
        /// <summary>
        /// Holds the enum's default member until ReadStep assigns a parsed value.
        /// </summary>
        private IfcStackTerminalTypeEnum predefinedType;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString(), ref (ds.firstAttrib));

            // Nested base calls return with nesting above 0 and leave the line open; only the
            // outermost call ends it with the closing parenthesis.
            if (0 == ds.nesting)
            {
                Console.WriteLine(")");
                return;
            }
        }

        public override string TypeString()
        {
            return "IFCSTACKTERMINALTYPE";
        }

        public IfcStackTerminalTypeEnum PredefinedType
        {
            get
            {
                return this.predefinedType;
            }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            
            var delimiter = RStepDelimiter.Komma;

            // predefinedType is the last attribute of this entity, so when this class is the
            // outermost reader it reads with KommaParen instead of Komma.
            if (0 == rs.reader.nesting)
            {
                delimiter = RStepDelimiter.KommaParen;
            }

            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out var attrib))
            {
                // If the text names no member, TryParse sets predefinedType to the default member
                // and the failure is otherwise ignored.
                Enum.TryParse(attrib, out predefinedType);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (0 == ts.nesting && !ts.EntityBegin(TypeString()))
            {
                return;
            }

            ts.nesting++;
            base.TransferData(ts);
            ts.nesting--;

            // When IgnoreEnumsNotSet is true, a value still equal to the enum default is left out;
            // otherwise it is always written.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != default(IfcStackTerminalTypeEnum))
            {
                ts.AddEnum("PredefinedType", predefinedType.ToString());
            }

            if (0 == ts.nesting)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
