/*
 * Adds an enclosing bounding box reference to the half-space solid. The reference is stored as an
 * id after the base attributes and resolved to the box object on request.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcBoxedHalfSpace : IfcHalfSpaceSolid
    {
        private IfcId enclosure;
        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(enclosure, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCBOXEDHALFSPACE"; }
        public IfcId Enclosure { get { return enclosure; } }
        public IfcBoundingBox GetEnclosure()
        {
            // Yields null when no id was read or when the referenced entity is not a bounding box.
            if (enclosure != null)
                return ifcDB.GetEntity(enclosure.DbId) as IfcBoundingBox;
            return null;
        }
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // Enclosure is the only attribute here, so the delimiter is chosen before its single
            // read.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref enclosure);
        }

    }
}
