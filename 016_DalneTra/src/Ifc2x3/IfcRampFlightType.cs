/*
 * Holds a ramp flight type's predefined-type enum after the inherited building-element-type
 * attributes, for debug printing, STEP reading and transfer. Each path runs the base with nesting
 * raised, then handles the enum, and only the outermost call (nesting 0) ends the record or
 * transfers attached data.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcRampFlightType : IfcBuildingElementType
    {
        private IfcRampFlightTypeEnum predefinedType;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++; // IfcRootType, IfcBuildingElementType
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugEnum(predefinedType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCRAMPFLIGHTTYPE";
        }

        public IfcRampFlightTypeEnum PredefinedType { get { return predefinedType; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++; // IfcRootType, IfcBuildingElementType
            base.ReadStep(rs);
            rs.reader.nesting--;

            var d = RStepDelimiter.Komma;
            // PredefinedType is the last attribute; at nesting 0 KommaParen makes the reader
            // consume the record's closing parenthesis as well.
            if (rs.reader.nesting == 0) d = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, d,
                out string value))
            {
                // The parse result is not checked, so an unknown enum token leaves predefinedType
                // at the zero member.
                System.Enum.TryParse(value, out predefinedType);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
                if (!ts.EntityBegin(TypeString())) return;
            ts.nesting++; // IfcRootType, IfcBuildingElementType
            base.TransferData(ts);
            ts.nesting--;

            // A zero value is dropped only when the target asks to ignore unset enums.
            if (!ts.IgnoreEnumsNotSet() || predefinedType != 0)
                ts.AddEnum("PredefinedType", predefinedType.ToString("G"));

            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
