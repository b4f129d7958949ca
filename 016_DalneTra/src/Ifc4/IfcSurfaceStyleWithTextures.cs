/*
 * Adds a required list of texture references to the inherited presentation attributes. ReadStep
 * collects the ids into a new list and DoDebug prints each one; the list holds ids, not resolved
 * entities.
 */
using System;
using DalneTra.Core;
using DalneTra.Ifc4.Enums;
using DalneTra.Step;

namespace DalneTra.Ifc4 {
    // TYPE: IfcSurfaceStyleWithTextures
    public class IfcSurfaceStyleWithTextures : IfcPresentationItem {

        private ListOf_IfcSurfaceTexture_1_n textures;

        public override void DoDebug(ref IfcEntity.DebugStruct ds) {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // Separator flag for the list's own elements, kept apart from the attribute flag.
            bool isFirst = true;
            if (IfcEntity.DebugListOpen(Textures, ref ds.firstAttrib)) {
                foreach (var a_Textures in Textures) {
                    DebugIfcId(a_Textures, ref isFirst);
                }
                Console.Write(")");
            }
            if (ds.nesting == 0)
                Console.WriteLine(")");
         }

        public override string TypeString() {
            return "IFCSURFACESTYLEWITHTEXTURES";
        }

        public ListOf_IfcSurfaceTexture_1_n Textures {
            get { return textures; }
        }

        public override void ReadStep(IfcReadStruct rs) {
            rs.reader.nesting++;
            base.ReadStep(rs);
            rs.reader.nesting--;
            // The list is the only attribute and also the last, so the delimiter is set before
            // reading it.
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0)
                delimiter = RStepDelimiter.KommaParen;
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter)) {
                textures = new ListOf_IfcSurfaceTexture_1_n();
                bool listEnd = false;
                while (!listEnd) {
                    IfcId temp_0;
                    // Elements are read until the reader sets listEnd; an id read that returns
                    // false adds nothing.
                    if (IfcEntity.ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out temp_0, ref listEnd)) {
                        textures.Add(temp_0);
                    }
                }
                rs.reader.ReadListEnd(delimiter);
            }
        } 
    }
}
