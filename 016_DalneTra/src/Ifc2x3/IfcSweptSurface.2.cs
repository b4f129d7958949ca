/*
 * Extends IfcSurface with a swept curve reference and a position reference, both read after the
 * base attributes. GetSweptCurve resolves the first as an IfcProfileDef, and GetPosition resolves
 * the second as an IfcAxis2Placement3D.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcSweptSurface : IfcSurface
    {
        // From: IfcSweptSurface : IFCSURFACE, IFCSWEPTSURFACE
        // Attributes
        private IfcId sweptCurve;
        private IfcId position;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(sweptCurve, ref ds.firstAttrib);
            DebugIfcId(position, ref ds.firstAttrib);
            if (ds.nesting==0) Console.WriteLine(" ... ");
        }

        public override string TypeString()
        {
            return "IFCSWEPTSURFACE";
        }

        public IfcId SweptCurve { get { return sweptCurve; } }
        /// <summary>
        /// Looks the id up in ifcDB and casts with as, giving null for an unset id or for an entity
        /// of another type.
        /// </summary>
        public IfcProfileDef GetSweptCurve()
        {
            if (sweptCurve != null)
            {
                return ifcDB.GetEntity(sweptCurve.DbId) as IfcProfileDef;
            }
            return null;
        }

        public IfcId Position { get { return position; } }
        public IfcAxis2Placement3D GetPosition()
        {
            if (position != null)
            {
                return ifcDB.GetEntity(position.DbId) as IfcAxis2Placement3D;
            }
            return null;
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            // Raised nesting keeps the base's last delimiter a comma, because sweptCurve and
            // position follow within the same entity.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref sweptCurve);
            // position closes the entity at top level, hence KommaParen there.
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref position);
        }
    }
}
