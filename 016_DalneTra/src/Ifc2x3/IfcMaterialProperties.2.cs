/*
 * Base for material property sets; it holds one required reference to the material they describe.
 * IfcMechanicalMaterialProperties raises the reader nesting before calling this ReadStep, so in
 * that case the reference is read with a plain comma. GetMaterial turns the id into an IfcMaterial
 * through the entity database.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
    // TYPE IfcMaterialProperties
    // ENTITY TYPES
    // Material : IfcMaterial

    public class IfcMaterialProperties : IfcEntity
    {
        private IfcId material;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            
            DebugIfcId(material, ref ds.firstAttrib);

            if (ds.nesting == 0)
                Console.WriteLine(" ... ");
        }
        
        // IfcRoot
        public override String TypeString()
        {
            return "IFCMATERIALPROPERTIES";
        }

        // ATTRIBUTES

        public IfcId Material
        {
            get { return material; }
        }


        // FUNCTIONS

        public IfcMaterial GetMaterial()
        {
            // Null if no id was read or if the entity is not an IfcMaterial.
            if (material != null)
                return ifcDB.GetEntity(material.DbId) as IfcMaterial;
            return null;
        }

        // IfcMaterialProperties

        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter d = RStepDelimiter.Komma;
            // When this class is read directly, the material is the last attribute and needs
            // KommaParen.
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, d, ref material);
        }
    }
}
