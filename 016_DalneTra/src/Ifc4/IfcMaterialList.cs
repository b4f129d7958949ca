/*
 * Holds a plain list of materials as entity ids. ReadStep reads only that list, without calling
 * the base reader or raising the nesting counter. Debug output prints the ids as one parenthesized
 * attribute.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc4
{
    public class IfcMaterialList : IfcEntity
    {
        private ListOf_IfcMaterial_1_n materials;

        public override void DoDebug(ref DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            
            ds.nesting--;
            bool first = true;
            // The ids use a local comma flag so the list's separators stay apart from the
            // attribute-level flag.
            if (DebugListOpen(Materials, ref ds.firstAttrib))
            {
                foreach (IfcId id in Materials)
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
            return "IFCMATERIALLIST";
        }

        public ListOf_IfcMaterial_1_n Materials { get { return materials; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter delim = RStepDelimiter.Komma;
            // The list is the only field, so its closing delimiter is fixed before it is opened: a
            // parenthesis at top level, otherwise a comma.
            if (rs.reader.nesting == 0) delim = RStepDelimiter.KommaParen;
            // The list is created only when one begins, so it stays null otherwise.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delim))
            {
                materials = new ListOf_IfcMaterial_1_n();
                bool done = false;
                while (!done)
                {
                    // Ids are added in file order; done turns true at the list's closing
                    // parenthesis, and empty slots are skipped.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId? id, ref done))
                        materials.Add(id!);
                }
                rs.reader.ReadListEnd(delim);
            }
        }
    }
}
