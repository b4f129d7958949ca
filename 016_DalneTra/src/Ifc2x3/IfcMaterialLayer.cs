/*
 * Describes one material layer with an optional material reference, a required thickness and an
 * optional ventilation flag, read in that order. GetMaterial resolves the reference through the
 * entity database. DoDebug prints the three attributes after the base ones.
 */
namespace DalneTra.Ifc2x3 {
    using System;
    using DalneTra.Core;
    using DalneTra.Step;
    using DalneTra.Ifc2x3.Enums;

    public class IfcMaterialLayer : IfcEntity {
        
        private IfcId material;
        private IfcPositiveLengthMeasure layerThickness;
        private IfcLogical isVentilated;
        
        public override void DoDebug(ref DebugStruct ds) {
            // begin
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Material (Optional)
            DebugIfcId(material, ref ds.firstAttrib);
            // LayerThickness
            IfcType.DebugType(layerThickness, ref ds.firstAttrib);
            // IsVentilated (Optional)
            IfcType.DebugType(isVentilated, ref ds.firstAttrib);
            // end
            if (ds.nesting == 0) Console.WriteLine(")");
        }
        
        public override string TypeString() {
            return "IFCMATERIALLAYER";
        }
        
        public IfcId Material {
            get { return material; }
        }
        /// <summary>
        /// A layer without a material gives null here, and so does a reference to an entity that is
        /// not an IfcMaterial.
        /// </summary>
        public IfcMaterial GetMaterial()
        {
            if (material != null) {
                return ifcDB.GetEntity(material.DbId) as IfcMaterial;
            }
            return null;
        }
        public IfcPositiveLengthMeasure LayerThickness {
            get { return layerThickness; }
        }
        public IfcLogical IsVentilated {
            get { return isVentilated; }
        }

        public override void ReadStep(IfcReadStruct rs) {
            RStepDelimiter delim = RStepDelimiter.Komma;
            // Material is optional, so the reader may return no id and leave material null. The
            // thickness that follows is required.
            ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref material);
            string attr;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out attr))
                layerThickness = new IfcPositiveLengthMeasure(attr);
            // IsVentilated is the last attribute, so it alone may end on the record's closing
            // parenthesis.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out attr))
                isVentilated = new IfcLogical(attr);
        }
        public IfcMaterialLayer() {
        }
    }
}
