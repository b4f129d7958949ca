/*
 * Adds a material reference to a product representation. The reference is read after all
 * attributes handled by IfcProductRepresentation and is the entity's final field.
 * GetRepresentedMaterial resolves it through the entity database.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcMaterialDefinitionRepresentation : IfcProductRepresentation
    {
        private IfcId representedMaterial;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            
            ds.nesting--;
            DebugIfcId(representedMaterial, ref ds.firstAttrib);
            
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCMATERIALDEFINITIONREPRESENTATION";
        }

        public IfcId RepresentedMaterial { get { return representedMaterial; } }

        public IfcMaterial? GetRepresentedMaterial()
        {
            // The result is null when no id is stored or the entity is not an IfcMaterial.
            return representedMaterial != null ? ifcDB.GetEntity(representedMaterial.DbId) as IfcMaterial : null;
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            // With only one own attribute, the delimiter choice is made before reading: a comma
            // for subclasses, the closing parenthesis at top level.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            ReadNextIfcId(rs, RStepOccurrence.Required, delim, ref representedMaterial);
        }
    }
}
