/*
 * Material property sets holding a required set of property references, an optional description
 * and a required name, read after the material properties base. The set is read as a parenthesized
 * list of entity ids. Description and name follow as scalar attributes, and only the name may end
 * the record. Debug output prints the list as its own parenthesized group between the base's
 * attributes and the two scalars.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcExtendedMaterialProperties : IfcMaterialProperties
    {
        private SetOf_IfcProperty_1_n extendedProperties;
        private IfcText description;
        private IfcLabel name;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // A separate flag for list items, so the first id inside the list gets no leading
            // separator regardless of the outer attribute flag.
            bool firstAttrib = true;
            if (IfcEntity.DebugListOpen(ExtendedProperties, ref ds.firstAttrib))
            {
                foreach (IfcId elemId in ExtendedProperties)
                {
                    DebugIfcId(elemId, ref firstAttrib);
                }
                Console.Write(")");
            }
            IfcType.DebugType(description, ref ds.firstAttrib);
            IfcType.DebugType(name, ref ds.firstAttrib);
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCEXTENDEDMATERIALPROPERTIES";
        }

        public SetOf_IfcProperty_1_n ExtendedProperties
        {
            get { return extendedProperties; }
        }

        public IfcText Description
        {
            get { return description; }
        }

        public IfcLabel Name
        {
            get { return name; }
        }

        public override void ReadStep(IfcReadStruct rs)
        {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            string attrValue;
            // The set is created only when ReadListBegin reports an opened list. Otherwise
            // extendedProperties keeps its prior value, which is null on a fresh object.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                extendedProperties = new SetOf_IfcProperty_1_n();
                bool listEnd = false;
                while (!listEnd)
                {
                    IfcId item;
                    // Each item may end at a comma or at the closing parenthesis, and ReadIfcId
                    // sets listEnd at the last one. Items it does not report as read are not
                    // added.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out item, ref listEnd))
                    {
                        extendedProperties.Add(item);
                    }
                }
                // Consumes what follows the list's closing parenthesis. It is a plain comma here
                // because description and name still follow.
                rs.reader.ReadListEnd(delimiter);
            }
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Optional, delimiter, out attrValue))
            {
                description = new IfcText(attrValue);
            }
            // The name is the final attribute, so only it switches to the closing delimiter at
            // nesting 0.
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadNextAttrib(RStepOccurrence.Required, delimiter, out attrValue))
            {
                name = new IfcLabel(attrValue);
            }
        }
    }
}
