/*
 * Material definition representation that adds one reference, the represented material, to the
 * attributes of its IfcProductRepresentation base. ReadStep reads the base attributes first and
 * then this id, DoDebug prints them in the same order, and GetRepresentedMaterial looks the id up
 * in the entity database.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    // TYPE IfcMaterialDefinitionRepresentation
    // ATTRIBUTES
    // RepresentedMaterial : IfcMaterial

    public class IfcMaterialDefinitionRepresentation : IfcProductRepresentation
    {
        private IfcId representedMaterial;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(representedMaterial, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        // IfcRoot
        public override String TypeString()
        {
            return "IFCMATERIALDEFINITIONREPRESENTATION";
        }

        // ATTRIBUTES

        public IfcId RepresentedMaterial
        {
            get { return representedMaterial; }
        }

        // FUNCTIONS

        public IfcMaterial GetRepresentedMaterial()
        {
            // Returns null both when the id is missing and when the stored entity is not an
            // IfcMaterial.
            if (representedMaterial != null)
                return ifcDB.GetEntity(representedMaterial.DbId) as IfcMaterial;
            return null;
        }

        // IfcMaterialDefinitionRepresentation
        public override void ReadStep(IfcReadStruct rs)
        {
            // The base attributes are not the end of this entity, so nesting is raised around the
            // base read to keep its last attribute on a plain comma delimiter.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;

            RStepDelimiter d = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, d, ref representedMaterial);
        }
    }
}
