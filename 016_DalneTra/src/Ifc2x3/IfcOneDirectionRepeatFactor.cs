/*
 * Stores one reference to a vector entity, read from STEP after the base representation-item
 * attributes and printed after them in DoDebug. GetRepeatFactor resolves the reference through the
 * entity database and returns null if it is unset or is not a vector.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc2x3
{
    public class IfcOneDirectionRepeatFactor : IfcGeometricRepresentationItem
    {
        // ENTITY attributes
        IfcId repeatFactor;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(repeatFactor, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString() { return "IFCONEDIRECTIONREPEATFACTOR"; }

        public IfcId RepeatFactor { get { return repeatFactor; } }
        public IfcVector? GetRepeatFactor()
        {
            if (repeatFactor != null)  return ifcDB.GetEntity(repeatFactor.DbId) as IfcVector;
            return null;
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // With a single attribute of its own, this reference is also the last one, so it takes
            // KommaParen whenever this class is the outermost reader.
            if (rs.reader.nesting == 0)
            {
                delimiter = RStepDelimiter.KommaParen;
            }
            IfcEntity.ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref repeatFactor);
        }
    }
}
