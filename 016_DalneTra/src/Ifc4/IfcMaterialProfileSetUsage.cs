/*
 * Holds a material usage that points to one profile set and carries an optional cardinal point and
 * reference extent, read from a STEP record and printed for debugging. ReadStep and DoDebug each
 * run the base class first with the nesting counter raised, then handle their own attributes in
 * record order, so a subclass can extend both chains.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcMaterialProfileSetUsage : IfcMaterialUsageDefinition
    {
        private IfcId forProfileSet;
        private IfcCardinalPointReference cardinalPoint;
        private IfcPositiveLengthMeasure referenceExtent;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            // Raising nesting around the base call keeps the base from ending the line; only the
            // outermost DoDebug, back at zero, prints the closing parenthesis.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // ForProfileSet Reference
            DebugIfcId(forProfileSet, ref ds.firstAttrib);
            IfcType.DebugType(cardinalPoint, ref ds.firstAttrib);
            IfcType.DebugType(referenceExtent, ref ds.firstAttrib);
            if(ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCMATERIALPROFILESETUSAGE"; }
        public IfcId ForProfileSet { get { return forProfileSet; } }
        public IfcMaterialProfileSet GetForProfileSet()
        {
            // Resolves the stored id through the entity database; the as cast yields null when the
            // entity found is not a profile set.
            return (forProfileSet == null) ? null : ifcDB.GetEntity(forProfileSet.DbId) as IfcMaterialProfileSet;
        }
        public IfcCardinalPointReference CardinalPoint { get { return cardinalPoint; } }
        public IfcPositiveLengthMeasure ReferenceExtent { get { return referenceExtent;} }


        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref forProfileSet);

            if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string attrib))
                cardinalPoint = new IfcCardinalPointReference(attrib);

            // Only the last attribute of the outermost class takes KommaParen and so consumes the
            // closing parenthesis; when a subclass is reading, nesting is above zero and a comma
            // follows instead.
            if(rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;

            if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrib))
                referenceExtent = new IfcPositiveLengthMeasure(attrib);
        }
    }
}
