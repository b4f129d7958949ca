/*
 * Describes one constituent of a material constituent set: a name and description, a required
 * material reference, a fraction and a category. ReadStep takes these in that order after the base
 * reader, which reads nothing. The last field switches to the closing delimiter only at top level.
 * GetMaterial turns the stored id into the IfcMaterial entity.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcMaterialConstituent : IfcMaterialDefinition
    {
        private IfcLabel? name;
        private IfcText? description;
        private IfcId material;
        private IfcNormalisedRatioMeasure? fraction;
        private IfcLabel? category;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            
            ds.nesting--;
            IfcType.DebugType(name, ref ds.firstAttrib);
            IfcType.DebugType(description, ref ds.firstAttrib);
            // The material is printed as an entity id between the plain attributes, matching its
            // position in the record.
            DebugIfcId(material, ref ds.firstAttrib);
            IfcType.DebugType(fraction, ref ds.firstAttrib);
            IfcType.DebugType(category, ref ds.firstAttrib);
            
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCMATERIALCONSTITUENT";
        }

        public IfcLabel? Name { get { return name; } }
        public IfcText? Description { get { return description; } }
        public IfcId Material { get { return material; } }

        public IfcMaterial? GetMaterial()
        {
            // The stored id is looked up in the database, and the result is null if the id is
            // missing or points to something other than an IfcMaterial.
            return material != null ? ifcDB.GetEntity(material.DbId) as IfcMaterial : null;
        }

        public IfcNormalisedRatioMeasure? Fraction { get { return fraction; } }
        public IfcLabel? Category { get { return category; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string n_name))
                name = new IfcLabel(n_name);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string n_description))
                description = new IfcText(n_description);
            // The material is the only required field here. The optional fields around it stay
            // null when the reader does not report a value.
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref material);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string n_fraction))
                fraction = new IfcNormalisedRatioMeasure(n_fraction);
            // For a top-level record such as (name, description, #12, fraction, category), the
            // first four fields end in commas and the category ends at the parenthesis.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string n_category))
                category = new IfcLabel(n_category);
        }
    }
}
