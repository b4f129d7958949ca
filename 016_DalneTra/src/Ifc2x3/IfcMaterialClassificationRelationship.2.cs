/*
 * Holds one material classification relationship read from a STEP file: a set of classification
 * notation selects and a reference to the classified material. ReadStep fills both fields in
 * attribute order. DoDebug prints them to the console in the same order, after the base
 * attributes. GetClassifiedMaterial resolves the stored id through the shared entity database.
 * Both fields are set only by ReadStep, so they stay unset until it has run.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    // TYPE IfcMaterialClassificationRelationship
    // MaterialClassifications : SET [1 : ?] OF IfcClassificationNotationSelect
    // ClassifiedMaterial : IfcMaterial

    public class IfcMaterialClassificationRelationship : IfcEntity
    {
        /// <summary>
        /// Created in ReadStep only when the list opens; each entry wraps what ReadIfcIdOrNamedType
        /// returned, either an entity reference or a named type.
        /// </summary>
        private SetOf_IfcClassificationNotationSelect_1_n materialClassifications;
        private IfcId classifiedMaterial;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            // Raising nesting before the base call stops the base from writing the closing
            // parenthesis; only the outermost call, back at zero, ends the line.
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            bool firstAttrib = true;
            // List items use their own local first flag so their commas start fresh inside the
            // parentheses, while ds.firstAttrib tracks the separators between attributes.
            if (DebugListOpen(MaterialClassifications, ref ds.firstAttrib))
            {
                foreach (IfcClassificationNotationSelect m in MaterialClassifications)
                    DebugSelect(m, ref firstAttrib);
                Console.Write(")");
            }

            DebugIfcId(classifiedMaterial, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        // IfcRoot
        public override String TypeString()
        {
            return "IFCMATERIALCLASSIFICATIONRELATIONSHIP";
        }

        // ATTRIBUTES

        public SetOf_IfcClassificationNotationSelect_1_n MaterialClassifications
        {
            get { return materialClassifications; }
        }

        public IfcId ClassifiedMaterial
        {
            get { return classifiedMaterial; }
        }

        // FUNCTIONS

        public IfcMaterial GetClassifiedMaterial()
        {
            // The `as` cast gives null when the id points to an entity that is not an IfcMaterial,
            // and the method also returns null when no id was read.
            if (classifiedMaterial != null)
                return ifcDB.GetEntity(classifiedMaterial.DbId) as IfcMaterial;
            return null;
        }

        // IfcMaterialClassificationRelationship
        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter d = RStepDelimiter.Komma;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, d))
            {
                materialClassifications = new SetOf_IfcClassificationNotationSelect_1_n();

                IfcBase selObj;
                bool open = false;
                while (!open)
                {
                    // Items are read until the reader sets open through the ref argument; an item
                    // for which the call returns false is skipped, not added.
                    if (ReadIfcIdOrNamedType(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out selObj, ref open))
                        materialClassifications.Add(new IfcClassificationNotationSelect(selObj));
                }
                rs.reader.ReadListEnd(d);
            }
            // Only at nesting 0 is this the entity's last attribute, so KommaParen is expected;
            // when a subclass calls in with nesting raised, a plain comma follows instead.
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, d, ref classifiedMaterial);
        }
    }
}
