/*
 * Holds one required material reference, which GetMaterial resolves through the entity database.
 * ReadStep calls no base reader, so the id is the record's first and only attribute.
 */
namespace DalneTra.Ifc2x3 {
    using System;
    using DalneTra.Core;
    using DalneTra.Step;
    using DalneTra.Ifc2x3.Enums;

    public class IfcMaterialProperties : IfcEntity {
        
        private IfcId material;
        
        /// <summary>
        /// The outermost debug line is closed with " ... " rather than ")".
        /// </summary>
        public override void DoDebug(ref DebugStruct ds) {
            // begin
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Material
            DebugIfcId(material, ref ds.firstAttrib);
            // end
            if (ds.nesting == 0) Console.WriteLine(" ... ");
        }
        
        public override string TypeString() {
            return "IFCMATERIALPROPERTIES";
        }
        
        public IfcId Material {
            get { return material; }
        }
        /// <summary>
        /// Returns null when no id was read or the entity found is not an IfcMaterial.
        /// </summary>
        public IfcMaterial GetMaterial()
        {
            if (material != null) {
                return ifcDB.GetEntity(material.DbId) as IfcMaterial;
            }
            return null;
        }

        public override void ReadStep(IfcReadStruct rs) {
            RStepDelimiter delim = RStepDelimiter.Komma;
            // The single attribute closes the record when nesting is 0. Otherwise it is followed
            // by a comma before a subtype's attributes.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref material);
        }
        public IfcMaterialProperties() {
        }
    }
}
