/*
 * Adds a stair flight type's predefinedType enum to IfcBuildingElementType and wires it into the
 * debug, STEP read and transfer passes. Each pass runs the base with nesting raised by one, then
 * handles the enum, so the enum always follows the inherited attributes. Closing output,
 * EntityBegin and EntityEnd happen only in the call at nesting 0.
 */
using System;
using System.Runtime.CompilerServices;
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcStairFlightType : IfcBuildingElementType
    {
        /// <summary>
        /// Holds the enum's default member until a parsed value replaces it.
        /// </summary>
        private IfcStairFlightTypeEnum predefinedType;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugEnum(predefinedType.ToString(), ref (ds.firstAttrib));

            // Only the call that started at nesting 0 writes the closing parenthesis.
            if (0 == ds.nesting)
            {
                Console.WriteLine(")");
                return;
            }
        }

        public override string TypeString()
        {
            return "IFCSTAIRFLIGHTTYPE";
        }

        public IfcStairFlightTypeEnum PredefinedType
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

            // As the record's final attribute, predefinedType uses KommaParen when this class is
            // the outermost reader.
            if (0 == rs.reader.nesting)
            {
                delimiter = RStepDelimiter.KommaParen;
            }

            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, delimiter, out var attrib))
            {
                // Unparsable text sets predefinedType to the default member without any error.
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

            // The enum is written unless unset enums are to be ignored and the value is still the
            // default.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != default(IfcStairFlightTypeEnum))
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
