/*
 * Material layer entity made of a material reference, a positive thickness and a logical
 * ventilation flag. ReadStep reads the three attributes in schema order, building each value type
 * from the raw attribute string, and DoDebug prints them in the same order. GetMaterial resolves
 * the material id through the entity database.
 */
using System;
using DalneTra.Core;
using DalneTra.Step;
using DalneTra.Ifc2x3.Enums;

namespace DalneTra.Ifc2x3
{
    // TYPE IfcMaterialLayer
    // Material : IfcMaterial
    // LayerThickness : IfcPositiveLengthMeasure
    // IsVentilated : IfcLogical

    public class IfcMaterialLayer : IfcEntity
    {
        private IfcId material;
        private IfcPositiveLengthMeasure layerThickness;
        private IfcLogical isVentilated;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;

            DebugIfcId(material, ref ds.firstAttrib);
            IfcType.DebugType(layerThickness, ref ds.firstAttrib);
            IfcType.DebugType(isVentilated, ref ds.firstAttrib);
            
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        // IfcRoot
        public override String TypeString()
        {
            return "IFCMATERIALLAYER";
        }

        // ATTRIBUTES

        public IfcId Material
        {
            get { return material; }
        }

        public IfcPositiveLengthMeasure LayerThickness
        {
            get { return layerThickness; }
        }

        public IfcLogical IsVentilated
        {
            get { return isVentilated; }
        }


        // FUNCTIONS

        public IfcMaterial GetMaterial()
        {
            if (material != null)
                return ifcDB.GetEntity(material.DbId) as IfcMaterial;
            return null;
        }

        // IfcMaterialLayer

        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter d = RStepDelimiter.Komma;
            // The material reference is read as optional, so a missing value leaves material null
            // and GetMaterial then returns null.
            ReadNextIfcId(rs, RStepOccurrence.Optional, d, ref material);
            string s; 
            // The thickness is required; its text is handed unparsed to the
            // IfcPositiveLengthMeasure constructor.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, d, out s))
                layerThickness = new IfcPositiveLengthMeasure(s);
            // IsVentilated is the last attribute, so at nesting 0 its delimiter is KommaParen.
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;
            // Optional, so an absent value leaves isVentilated unset.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, d, out s))
                isVentilated = new IfcLogical(s);
        }
    }
}
