/*
 * Carries a ramp's shape-type enum on top of the inherited building-element attributes, for debug
 * output, STEP parsing and transfer. The base class runs first with nesting raised by one, so the
 * enum is handled after all inherited attributes, and the record is opened and closed only by the
 * outermost call.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcRamp : IfcBuildingElement
    {
        private IfcRampTypeEnum shapeType;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++; // IfcRootType, IfcBuildingElement
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugEnum(shapeType.ToString("G"), ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCRAMP";
        }

        public IfcRampTypeEnum ShapeType { get { return shapeType; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++; // IfcRootType, IfcBuildingElement
            base.ReadStep(rs);
            rs.reader.nesting--;

            var d = RStepDelimiter.Komma;
            // ShapeType is the final attribute, so at nesting 0 it is read with KommaParen and
            // closes the record.
            if (rs.reader.nesting == 0) d = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextEnum(RStepOccurrence.Required, d,
                out string value))
            {
                // The TryParse return is ignored; an unrecognized token leaves shapeType at the
                // enum's zero value.
                System.Enum.TryParse(value, out shapeType);
            }
        }

        public override void TransferData(IfcTransfer ts)
        {
            if (ts.nesting == 0)
                if (!ts.EntityBegin(TypeString())) return;
            ts.nesting++; // IfcRootType, IfcBuildingElement
            base.TransferData(ts);
            ts.nesting--;

            // Example: with IgnoreEnumsNotSet returning false, a shapeType of 0 is still sent by
            // name; with it returning true, that value is skipped.
            if (!ts.IgnoreEnumsNotSet() || shapeType != 0)
                ts.AddEnum("ShapeType", shapeType.ToString("G"));

            if (ts.nesting == 0)
            {
                TransferAttached(ts);
                ts.EntityEnd();
            }
        }
    }
}
