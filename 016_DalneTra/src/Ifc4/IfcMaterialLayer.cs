/*
 * Describes one material layer. It stores an optional material reference, a required thickness and
 * five optional descriptive fields, read in that order after the base reader, which consumes
 * nothing. Priority is the last field. IfcMaterialLayerWithOffsets continues reading after it, so
 * whether priority ends in a comma or a parenthesis depends on the nesting counter. GetMaterial
 * resolves the reference to an IfcMaterial.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcMaterialLayer : IfcMaterialDefinition
    {
        /// <summary>
        /// May remain null, because ReadStep reads this reference as optional.
        /// </summary>
        private IfcId material;
        private IfcNonNegativeLengthMeasure layerThickness;
        private IfcLogical? isVentilated;
        private IfcLabel? name;
        private IfcText? description;
        private IfcLabel? category;
        private IfcInteger? priority;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            
            ds.nesting--;
            // Fields print in record order; the material shows as an id rather than as the
            // resolved entity.
            DebugIfcId(material, ref ds.firstAttrib);
            IfcType.DebugType(layerThickness, ref ds.firstAttrib);
            IfcType.DebugType(isVentilated, ref ds.firstAttrib);
            IfcType.DebugType(name, ref ds.firstAttrib);
            IfcType.DebugType(description, ref ds.firstAttrib);
            IfcType.DebugType(category, ref ds.firstAttrib);
            IfcType.DebugType(priority, ref ds.firstAttrib);
            
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCMATERIALLAYER";
        }

        public IfcId Material { get { return material; } }

        public IfcMaterial? GetMaterial()
        {
            // Returns null for an absent reference, which is allowed here, or for an entity that
            // is not an IfcMaterial.
            return material != null ? ifcDB.GetEntity(material.DbId) as IfcMaterial : null;
        }

        public IfcNonNegativeLengthMeasure LayerThickness { get { return layerThickness; } }
        public IfcLogical? IsVentilated { get { return isVentilated; } }
        public IfcLabel? Name { get { return name; } }
        public IfcText? Description { get { return description; } }
        public IfcLabel? Category { get { return category; } }
        public IfcInteger? Priority { get { return priority; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            // The material is optional, so a record without it still moves on to the thickness
            // field.
            ReadNextIfcId(rs, RStepOccurrence.Optional, delim, ref material);
            // The thickness is the only required value; if it is not read, the field stays at its
            // default.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out string n_layerThickness))
                layerThickness = new IfcNonNegativeLengthMeasure(n_layerThickness);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string n_isVentilated))
                isVentilated = new IfcLogical(n_isVentilated);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string n_name))
                name = new IfcLabel(n_name);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string n_description))
                description = new IfcText(n_description);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string n_category))
                category = new IfcLabel(n_category);
            // Priority takes the closing parenthesis only when this class is the outermost one.
            // Under IfcMaterialLayerWithOffsets the counter is 1 here, so a comma follows.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string n_priority))
                priority = new IfcInteger(n_priority);
        }
    }
}
