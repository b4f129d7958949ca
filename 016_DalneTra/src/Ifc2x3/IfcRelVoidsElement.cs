/*
 * Reads and prints a relationship between a building element id and an opening element id. During
 * the prepare step it registers the opening on the building element. ReadStep reads both required
 * ids after the inherited attributes. Prepare relies on ReadStep having filled these ids and on
 * the element's entity being in ifcDB.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcRelVoidsElement : IfcRelConnects
    {
        IfcId relatingBuildingElement;
        IfcId relatedOpeningElement;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(relatingBuildingElement, ref ds.firstAttrib);
            DebugIfcId(relatedOpeningElement, ref ds.firstAttrib);
            if (ds.nesting == 0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCRELVOIDSELEMENT";
        }
        public IfcId RelatingBuildingElement { get { return relatingBuildingElement; } }

        /// <summary>
        /// IdRef is resolved with key "RelatingBuildingElement"
        /// </summary>
        public IfcElement GetRelatingBuildingElement()
        {
            // Null when no id was read or when the entity is not an IfcElement.
            if (relatingBuildingElement != null) return ifcDB.GetEntity(relatingBuildingElement.DbId) as IfcElement;
            return null;
        }
        public IfcId RelatedOpeningElement { get { return relatedOpeningElement; } }

        /// <summary>
        /// IdRef is resolved with key "RelatedOpeningElement"
        /// </summary>
        public IfcFeatureElementSubtraction GetRelatedOpeningElement()
        {
            // Null when no id was read or when the entity is not an IfcFeatureElementSubtraction.
            if (relatedOpeningElement != null) return ifcDB.GetEntity(relatedOpeningElement.DbId) as IfcFeatureElementSubtraction;
            return null;
        }


        //Constructor
        public IfcRelVoidsElement() : base() { }


        public override void Prepare(IfcPrepareStruct ps)
        {
            // Registration is skipped when no building element id was read. Otherwise the entity
            // for that DbId must be present in ifcDB, because AddToAttachedOpenings is called on
            // it directly.
            if (relatingBuildingElement != null)
            {
                ifcDB.GetEntity(relatingBuildingElement.DbId).AddToAttachedOpenings(relatedOpeningElement);
            }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter deli = RStepDelimiter.Komma;
            ReadNextIfcId(rs, RStepOccurrence.Required, deli, ref relatingBuildingElement);
            // The opening id is the last attribute, so at nesting 0 it is read with KommaParen.
            if (rs.reader.nesting == 0) deli = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, deli, ref relatedOpeningElement);
        }
    }
}
