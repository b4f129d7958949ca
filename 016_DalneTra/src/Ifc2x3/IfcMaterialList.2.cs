/*
 * Material list entity with one required list of material references. ReadStep collects the ids
 * into a new ListOf_IfcMaterial_1_n, and DoDebug prints them inside parentheses after the base
 * attributes. The list keeps ids, not IfcMaterial objects.
 */
using DalneTra.Core;
using DalneTra.Ifc2x3.Enums;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    // TYPE IfcMaterialList 
    // Materials : LIST [1 : ?] OF UNIQUE IfcMaterial;

    public class IfcMaterialList : IfcEntity
    {
        private ListOf_IfcMaterial_1_n materials;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            
            bool firstAttrib = true;
            if (DebugListOpen(Materials, ref ds.firstAttrib))
            {
                foreach (IfcId l in Materials)
                    DebugIfcId(l, ref firstAttrib);
                Console.Write(")");
            }
            if (ds.nesting == 0)
                Console.WriteLine(")");
        }

        // IfcRoot
        public override String TypeString()
        {
            return "IFCMATERIALLIST";
        }

        // ATTRIBUTES

        public ListOf_IfcMaterial_1_n Materials
        {
            get { return materials; }
        }

        // IfcMaterialList

        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter d = RStepDelimiter.Komma;
            // The list is the only attribute and so also the last, so the delimiter that follows
            // it is chosen before reading: KommaParen at nesting 0.
            if (rs.reader.nesting == 0)
                d = RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, d))
            {
                // Created only when the list opening is read; otherwise materials stays null.
                materials = new ListOf_IfcMaterial_1_n();

                bool open = false;
                while (!open)
                {
                    IfcId id;
                    // Ids are added until the reader sets open; items for which ReadIfcId returns
                    // false are left out.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out id, ref open))
                        materials.Add(id);
                }
                // The delimiter chosen above is consumed after the list closes.
                rs.reader.ReadListEnd(d);
            }
        }
    }
}
