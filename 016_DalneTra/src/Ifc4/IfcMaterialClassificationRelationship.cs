/*
 * Links a material to a set of classifications. It stores the classifications as selects and the
 * material as an entity id. ReadStep fills both directly without calling the base reader or
 * raising the nesting counter, so the list is the first field read. GetClassifiedMaterial resolves
 * the stored id through the entity database when a caller needs the actual object.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcMaterialClassificationRelationship : IfcEntity
    {
        private SetOf_IfcClassificationSelect_1_n materialClassifications;
        private IfcId classifiedMaterial;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            
            ds.nesting--;
            // The list items use their own comma flag, separate from the attribute-level flag, so
            // the list prints as one attribute with its own separators.
            bool first = true;
            if (DebugListOpen(MaterialClassifications, ref ds.firstAttrib))
            {
                foreach (IfcClassificationSelect select in MaterialClassifications)
                    DebugSelect(select, ref first);
                Console.Write(")");
            }
            DebugIfcId(classifiedMaterial, ref ds.firstAttrib);
            
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCMATERIALCLASSIFICATIONRELATIONSHIP";
        }

        public SetOf_IfcClassificationSelect_1_n MaterialClassifications { get { return materialClassifications; } }
        public IfcId ClassifiedMaterial { get { return classifiedMaterial; } }

        public IfcMaterial? GetClassifiedMaterial()
        {
            // Returns null when no id was read or when the referenced entity is not an
            // IfcMaterial.
            return classifiedMaterial != null ? ifcDB.GetEntity(classifiedMaterial.DbId) as IfcMaterial : null;
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter delim = RStepDelimiter.Komma;
            // The set is created only when a list begins, so it stays null if the list is not
            // found.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
            {
                materialClassifications = new SetOf_IfcClassificationSelect_1_n();
                bool done = false;
                while (!done)
                {
                    // Each element may be an entity reference or a named typed value. The reader
                    // sets done at the list's closing parenthesis, and empty slots add nothing.
                    if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcBase? item, ref done))
                        materialClassifications.Add(new IfcClassificationSelect(item!));
                }
                rs.reader.ReadListEnd(delim);
            }
            // The material id is the last field, so at top level it ends with the closing
            // parenthesis.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref classifiedMaterial);
        }
    }
}
