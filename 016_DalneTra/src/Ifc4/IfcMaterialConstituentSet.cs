/*
 * Groups material constituents under an optional name and description. The constituents are stored
 * as a set of entity ids, and ReadStep reads that set last, after the base reader, which consumes
 * nothing. Debug output prints the ids as a parenthesized list.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcMaterialConstituentSet : IfcMaterialDefinition
    {
        private IfcLabel? name;
        private IfcText? description;
        private SetOf_IfcMaterialConstituent_1_n materialConstituents;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            
            ds.nesting--;
            IfcType.DebugType(name, ref ds.firstAttrib);
            IfcType.DebugType(description, ref ds.firstAttrib);
            // The constituent ids use a local comma flag, so separators inside the list do not
            // affect the attribute-level flag.
            bool first = true;
            if (DebugListOpen(MaterialConstituents, ref ds.firstAttrib))
            {
                // Only the ids are printed; the constituent entities themselves are not resolved
                // here.
                foreach (IfcId id in MaterialConstituents)
                    DebugIfcId(id, ref first);
                Console.Write(")");
            }
            
            if (ds.nesting == 0)
            {
                Console.WriteLine(")");
            }
        }

        public override string TypeString()
        {
            return "IFCMATERIALCONSTITUENTSET";
        }

        public IfcLabel? Name { get { return name; } }
        public IfcText? Description { get { return description; } }
        public SetOf_IfcMaterialConstituent_1_n MaterialConstituents { get { return materialConstituents; } }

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
            // The list is the last attribute, so its closing delimiter is chosen before the list
            // is opened.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            // The list is optional, so the set stays null when no list begins.
            if (rs.reader.ReadListBegin(RStepOccurrence.Optional, delim))
            {
                materialConstituents = new SetOf_IfcMaterialConstituent_1_n();
                bool done = false;
                while (!done)
                {
                    // Each element is read up to a comma or the list's parenthesis; done becomes
                    // true at the parenthesis.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId? id, ref done))
                        materialConstituents.Add(id!);
                }
                // The delimiter after the list is consumed here, which at top level is the
                // record's own closing parenthesis.
                rs.reader.ReadListEnd(delim);
            }
        }
    }
}
