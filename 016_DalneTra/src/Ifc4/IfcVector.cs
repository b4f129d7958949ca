/*
 * Reads and prints a vector made of an orientation, kept as an entity id, and a length measure,
 * after the attributes inherited from IfcGeometricRepresentationItem. ReadStep and DoDebug raise
 * the shared nesting counter around the base call, and the outermost call closes the record.
 * GetOrientation turns the stored id into the referenced entity through the database lookup.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    // ENTITY IfcVector
    //   ATTRIBUTES IfcVector
    //   IfcDirection [1:1] Orientation
    //   IfcLengthMeasure [1:1] Magnitude
    public class IfcVector : IfcGeometricRepresentationItem
    {
        // IfcDirection 
        private IfcId orientation;

        // IfcLengthMeasure 
        private IfcLengthMeasure magnitude;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // The orientation is printed as its id, not as the referenced entity.
            DebugIfcId(orientation, ref ds.firstAttrib);
            IfcType.DebugType(magnitude, ref ds.firstAttrib);
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCVECTOR";
        }

        public IfcId Orientation
        { get { return orientation; } }

        /// <summary>
        /// Returns null when no id was read. It also returns null when the looked-up entity is not
        /// an IfcDirection, because the cast uses as.
        /// </summary>
        public IfcDirection GetOrientation()
        {
            if (orientation != null)
                return ifcDB.GetEntity(orientation.DbId) as IfcDirection;
            return null;
        }

        public IfcLengthMeasure Magnitude
        { get { return magnitude; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter d = RStepDelimiter.Komma;

            // The orientation is not the last attribute, so it always ends with a comma.
            ReadNextIfcId(rs, RStepOccurrence.Required, d, ref orientation);

            // magnitude is last, so at nesting 0 its delimiter also takes the closing parenthesis.
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;

            // IfcLengthMeasure
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d, out string s))
                magnitude = new IfcLengthMeasure(s);
        }

        public IfcVector() : base()
        {
        }
    }
}
