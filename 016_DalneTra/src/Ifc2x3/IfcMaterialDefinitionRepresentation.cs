/*
 * Extends the product-representation reader with one required reference to the material being
 * represented. ReadStep reads the base attributes with nesting raised and then reads the material
 * id. GetRepresentedMaterial resolves the id through the entity database and returns null when the
 * id is absent or the entity is not an IfcMaterial.
 */
namespace DalneTra.Ifc2x3 {
    using System;
    using DalneTra.Core;
    using DalneTra.Step;
    using DalneTra.Ifc2x3.Enums;

    public class IfcMaterialDefinitionRepresentation : IfcProductRepresentation {
        
        private IfcId representedMaterial;
        
        public override void DoDebug(ref DebugStruct ds) {
            // begin
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // RepresentedMaterial
            DebugIfcId(representedMaterial, ref ds.firstAttrib);
            // end
            if (ds.nesting == 0) Console.WriteLine(")");
        }
        
        public override string TypeString() {
            return "IFCMATERIALDEFINITIONREPRESENTATION";
        }
        
        public IfcId RepresentedMaterial {
            get { return representedMaterial; }
        }
        public IfcMaterial GetRepresentedMaterial()
        {
            if (representedMaterial != null) {
                return ifcDB.GetEntity(representedMaterial.DbId) as IfcMaterial;
            }
            return null;
        }

        public override void ReadStep(IfcReadStruct rs) {
            // Raising nesting keeps the base's last attribute on a plain comma, because this class
            // still has the material id to read. That id then takes the closing delimiter at
            // nesting 0.
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref representedMaterial);
        }
        public IfcMaterialDefinitionRepresentation() {
        }
    }
}
