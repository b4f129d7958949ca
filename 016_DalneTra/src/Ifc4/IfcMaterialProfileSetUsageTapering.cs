/*
 * Extends the profile set usage with a second profile set and a cardinal point for the end,
 * appended after the inherited attributes. Reading and debug printing chain to the base first, so
 * the record is parsed in inherited order before these two fields.
 */
using System;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcMaterialProfileSetUsageTapering : IfcMaterialProfileSetUsage
    {
        private IfcId forProfileEndSet;
        private IfcCardinalPointReference cardinalEndPoint;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // ForProfileEndSet Reference
            DebugIfcId(forProfileEndSet, ref ds.firstAttrib);
            IfcType.DebugType(cardinalEndPoint, ref ds.firstAttrib);
            if(ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCMATERIALPROFILESETUSAGETAPERING"; }
        public IfcId ForProfileEndSet { get { return forProfileEndSet; } }
        public IfcMaterialProfileSet GetForProfileEndSet()
        {
            // A null id gives null without a database lookup.
            return (forProfileEndSet == null) ? null : ifcDB.GetEntity(forProfileEndSet.DbId) as IfcMaterialProfileSet;
        }
        public IfcCardinalPointReference CardinalEndPoint { get { return cardinalEndPoint; } }


        public override void ReadStep(IfcReadStruct rs)
        {
            // With nesting at 1 the base reads its reference extent with a comma delimiter; back
            // at 0, the end cardinal point below is the final attribute and closes the record.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter delimiter = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref forProfileEndSet);
            if(rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string attrib))
                cardinalEndPoint = new IfcCardinalPointReference(attrib);
        }
    }
}
