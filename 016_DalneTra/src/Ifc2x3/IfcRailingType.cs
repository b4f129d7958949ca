/*
 * Holds a railing type's predefined-type enum and handles it on three paths: debug printing,
 * reading from a STEP record, and transfer through an IfcTransfer. Each override raises the shared
 * nesting counter around the base call, so the inherited attributes become part of the same
 * record. The enum is added after them, and only the outermost call (nesting 0) closes the record.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcRailingType : IfcBuildingElementType
    {
        private IfcRailingTypeEnum predefinedType;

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
            return "IFCRAILINGTYPE";
        }

        public IfcRailingTypeEnum PredefinedType { get { return predefinedType; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++; // IfcRootType, IfcBuildingElementType
            base.ReadStep(rs);
            rs.reader.nesting--;

            var d = RStepDelimiter.Komma;
            // Only at nesting 0 is this the record's last attribute, so KommaParen also consumes
            // the closing parenthesis; a subclass with attributes of its own calls this with
            // nesting above 0 and keeps Komma.
            if (rs.reader.nesting == 0) d = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, d,
                out string value))
            {
                // The TryParse result is not checked, so an unknown token leaves predefinedType at
                // the enum's zero value.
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

            // The enum is left out only when the target ignores unset enums and the value is zero;
            // otherwise its name is sent.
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
