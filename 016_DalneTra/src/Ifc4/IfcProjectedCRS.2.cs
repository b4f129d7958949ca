/*
 * Adds a map projection, a map zone and a reference to a map unit to a coordinate reference
 * system. They are read from a STEP record after the base attributes and printed in the debug
 * dump. The unit is stored as a database id and is resolved through ifcDB only when GetMapUnit is
 * called.
 */
using System;

using DalneTra.Core;
using Enums = DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcProjectedCRS : IfcCoordinateReferenceSystem
    {
        #region FIELDS

        IfcIdentifier mapProjection;
        IfcIdentifier mapZone;
        IfcId mapUnit;

        #endregion

        #region DEBUG IfcBase

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            IfcType.DebugType(mapProjection, ref ds.firstAttrib);
            IfcType.DebugType(mapZone, ref ds.firstAttrib);
            DebugIfcId(mapUnit, ref ds.firstAttrib);

            if (ds.nesting == 0) Console.WriteLine(")");
        }
        #endregion

        #region TYPE IfcBase

        public override String TypeString()
        { return "IFCPROJECTEDCRS"; }
        #endregion

        #region ATTRIBUTES

        public IfcIdentifier MapProjection { get { return mapProjection; } }

        public IfcIdentifier MapZone { get { return mapZone; } }

        public IfcId MapUnit { get { return mapUnit; } }

        /// <summary>
        /// A null id gives null without a lookup, and an entity that is not an IfcNamedUnit also
        /// gives null through the as cast.
        /// </summary>
        public IfcNamedUnit GetMapUnit()
        {
            if (mapUnit != null)
                return ifcDB.GetEntity(mapUnit.DbId) as IfcNamedUnit;
            return null;
        }

        #endregion

        #region READ STEP FILE

        public override void ReadStep(IfcReadStruct rs)
        {
            // Raising nesting makes the base stop its last attribute at a comma, since
            // mapProjection follows it.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter deli = RStepDelimiter.Komma; // stop comma after 1st attrib

            String next;
            if (rs.reader.ReadNextAttrib(DalneTra.Step.RStepOccurrence.Optional, deli, out next))
                mapProjection = new IfcIdentifier(next);

            if (rs.reader.ReadNextAttrib(DalneTra.Step.RStepOccurrence.Optional, deli, out next))
                mapZone = new IfcIdentifier(next);

            // Projection and zone always stop at a comma. The unit reference comes last and takes
            // KommaParen when no subclass is reading around this call.
            if (rs.reader.nesting == 0)
                deli = RStepDelimiter.KommaParen; // stop comma or parentheses after last attrib

            ReadNextIfcId(rs, DalneTra.Step.RStepOccurrence.Optional, deli, ref mapUnit);
        }

        #endregion

        #region STATISTICS

        #endregion
    }
}
