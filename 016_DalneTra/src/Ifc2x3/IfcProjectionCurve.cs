/*
 * Adds no attributes to IfcAnnotationCurveOccurrence. ReadStep calls the base without raising
 * nesting, so the base's last attribute closes the entity, and DoDebug raises nesting so only this
 * class ends the printed line.
 */
using System;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using DalneTra.Core;

namespace DalneTra.Ifc2x3
{
    public class IfcProjectionCurve : IfcAnnotationCurveOccurrence
    {
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override String TypeString() { return "IFCPROJECTIONCURVE"; }

        public override void ReadStep(IfcReadStruct rs)
        {
            base.ReadStep(rs);
        }
    }
}
