/*
 * Reads and prints a revolved solid. After the swept-area attributes read by IfcSweptAreaSolid, it
 * reads a required axis placement id and a required plane angle. GetAxis resolves the id through
 * ifcDB when called. It returns null when no id was read or when the entity is not an
 * IfcAxis1Placement.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcRevolvedAreaSolid : IfcSweptAreaSolid
    { 
        IfcId axis;
        IfcPlaneAngleMeasure angle;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(axis, ref ds.firstAttrib);
            IfcType.DebugType(angle, ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCREVOLVEDAREASOLID";
        }
        public IfcId Axis { get { return axis; } }

        /// <summary>
        /// IdRef is resolved with key "Axis"
        /// </summary>
        public IfcAxis1Placement GetAxis()
        {
            if (axis != null) return ifcDB.GetEntity(axis.DbId) as IfcAxis1Placement;
            return null;
        }
        public IfcPlaneAngleMeasure Angle { get { return angle; } }

        //Constructor
        public IfcRevolvedAreaSolid() : base() { }

        public override void ReadStep(IfcReadStruct rs)
        {
            // Raising nesting while the base reads keeps the base classes from switching their
            // last attribute to KommaParen, since more attributes follow here.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter deli = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, deli, ref axis);
            // The angle ends the record, so at nesting 0 it is read with KommaParen.
            if (rs.reader.nesting == 0) deli = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, deli, out string sbuf))
                angle = new IfcPlaneAngleMeasure(sbuf);
        }
    }
}
