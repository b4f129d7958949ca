/*
 * Relates one material to a set of other materials, with an optional label for the relation, read
 * from a STEP record and printed for debugging. ReadStep parses the relating id, then the related
 * list, then the label, in record order after the inherited attributes; GetRelatingMaterial
 * resolves the first id through the entity database on demand.
 */
using System;
using System.Collections.Generic;

using DalneTra.Core;
using DalneTra.Step;

namespace DalneTra.Ifc4
{
    public class IfcMaterialRelationship : IfcResourceLevelRelationship
    {
        private IfcId relatingMaterial;
        private SetOf_IfcMaterial_1_n relatedMaterials;
        private IfcLabel expression;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // RelatingMaterial Entity
            DebugIfcId(relatingMaterial, ref ds.firstAttrib);

            // RelatedMaterials List
            bool first = true;
            // Items share a local first flag apart from ds.firstAttrib; when DebugListOpen returns
            // false no items and no ) are written.
            if(DebugListOpen(RelatedMaterials, ref ds.firstAttrib))
            {
                foreach(var item in RelatedMaterials)
                    DebugIfcId(item, ref first);
                Console.Write(")");
            }

            // Expression
            IfcType.DebugType(expression, ref ds.firstAttrib);
            if(ds.nesting == 0)
                Console.WriteLine(")");
        }
        public override string TypeString() { return "IFCMATERIALRELATIONSHIP"; }
        public IfcId RelatingMaterial
        {
            get { return relatingMaterial; }           
        }
        public IfcMaterial GetRelatingMaterial()
        {
            // Null when no id was read, and null too when the entity found is not an IfcMaterial.
            return (relatingMaterial == null) ? null : ifcDB.GetEntity(relatingMaterial.DbId) as IfcMaterial;
        }
        public SetOf_IfcMaterial_1_n RelatedMaterials
        {
            get {return relatedMaterials;}
        }
        public IfcLabel Expression { get { return expression; } }
        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            // Stays Komma through the relating id and the list, since the label follows them; only
            // the label may take the closing parenthesis.
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            // RelatingMaterial
            ReadNextIfcId(rs, RStepOccurrence.Required, delimiter, ref relatingMaterial);

            // RelatedMaterials
            if(rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter)) // Opened new List
            {
                relatedMaterials = new SetOf_IfcMaterial_1_n();
                bool last = false;
                while(last == false)
                {
                    // Ids are read until the reader sets last at the list's closing parenthesis; a
                    // slot for which ReadIfcId returns false is not added.
                    if(ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId id, ref last))
                        relatedMaterials.Add(id);
                }
                // Consumes the comma between the list and the label.
                rs.reader.ReadListEnd(delimiter);
            }

            // Expression
            if(rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            // At nesting 0 the label ends the record and takes the closing parenthesis.
            if(rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out string attrib))
                expression = new IfcLabel(attrib);
        }
    }
}
