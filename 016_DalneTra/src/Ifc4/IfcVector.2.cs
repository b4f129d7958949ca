/*
 * Holds a vector as a reference to a direction entity plus a length measure, which are read from
 * and debug-printed as an IFCVECTOR record. The orientation is stored as an id and is resolved
 * through the entity database only when GetOrientation is called.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcVector : IfcGeometricRepresentationItem
    {
        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(orientation, ref ds.firstAttrib);

            IfcType.DebugType(magnitude, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override String TypeString()
        {
            return "IFCVECTOR";
        }


        private IfcId orientation;
        public IfcId Orientation
        {
            get { return orientation; }
        }
        public IfcDirection GetOrientation()
        {
            // Returns null for an unset reference; the as cast also yields null when the id
            // resolves to an entity that is not an IfcDirection.
            if (orientation == null) return null;
            return ifcDB.GetEntity(orientation.DbId) as IfcDirection;
        }


        private IfcLengthMeasure magnitude;
        public IfcLengthMeasure Magnitude
        {
            get { return magnitude; }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            // Orientation always ends with a comma because magnitude follows it, so only magnitude
            // may consume the closing parenthesis of the record.
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref orientation);

            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out String val))
                magnitude = new IfcLengthMeasure(val);
        }
    }
}
