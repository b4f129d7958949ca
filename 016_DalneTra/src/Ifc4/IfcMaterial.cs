/*
 * Holds a material record of three string-like attributes: a required name, an optional
 * description and an optional category. They are read after the base reader, which consumes
 * nothing. The same order is used for debug output.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcMaterial : IfcMaterialDefinition
    {
        private IfcLabel? name;
        private IfcText? description;
        private IfcLabel? category;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            
            ds.nesting--;
            // All three values are printed through one shared flag, so commas are placed between
            // them in record order.
            IfcType.DebugType(name, ref ds.firstAttrib);
            IfcType.DebugType(description, ref ds.firstAttrib);
            IfcType.DebugType(category, ref ds.firstAttrib);
            
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCMATERIAL";
        }

        public IfcLabel? Name { get { return name; } }
        public IfcText? Description { get { return description; } }
        public IfcLabel? Category { get { return category; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            // IfcMaterialDefinition.ReadStep reads nothing, so the name is the record's first
            // field.
            base.ReadStep(rs);
            
            rs.reader.nesting--;
            RStepDelimiter delim = RStepDelimiter.Komma;
            // The name is read as required, the other two as optional; a field the reader reports
            // as not read stays null.
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delim, out string n_name))
                name = new IfcLabel(n_name);
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string n_description))
                description = new IfcText(n_description);
            // The category is last, so at top level it is closed by a parenthesis.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delim, out string n_category))
                category = new IfcLabel(n_category);
        }
    }
}
