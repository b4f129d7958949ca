/*
 * An extrusion solid that stores, after the swept area solid base, a reference to its direction
 * entity and a positive depth. The direction is kept as an id and resolved on demand through the
 * entity database, while the depth is built from its attribute text. Debug output prints the id
 * and depth after the base's output.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcExtrudedAreaSolid : IfcSweptAreaSolid
    {
        /// <summary>
        /// An id of the direction entity, not the entity itself.
        /// </summary>
        private IfcId extrudedDirection;
        private IfcPositiveLengthMeasure depth;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            DebugIfcId(extrudedDirection, ref ds.firstAttrib);
            IfcType.DebugType(depth, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCEXTRUDEDAREASOLID";
        }

        public IfcId ExtrudedDirection
        {
            get { return extrudedDirection; }
        }

        /// <summary>
        /// Returns null when no direction id was read, or when the referenced entity is not an
        /// IfcDirection, because of the as cast.
        /// </summary>
        public IfcDirection GetExtrudedDirection()
        {
            if (extrudedDirection != null)
            {
                return ifcDB.GetEntity(extrudedDirection.DbId) as IfcDirection;
            }
            return null;
        }

        public IfcPositiveLengthMeasure Depth
        {
            get { return depth; }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // The id is required and is never the last attribute, so a plain comma ends it.
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref extrudedDirection);
            // Depth closes the record only when this class is read at nesting 0.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            string attrValue;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out attrValue))
            {
                depth = new IfcPositiveLengthMeasure(attrValue);
            }
        }
    }
}
