/*
 * Reads a required list of surface texture references and prints them in debug output as one
 * parenthesised list attribute.
 */
using DalneTra.Core;
using DalneTra.Step;
using System;

namespace DalneTra.Ifc2x3
{
    public class IfcSurfaceStyleWithTextures : IfcEntity
    {
        // From: IfcSurfaceStyleWithTextures : IFCSURFACESTYLEWITHTEXTURES
        // Attributes
        private ListOf_IfcSurfaceTexture_1_n textures;

        public override void DoDebug(ref IfcEntity.DebugStruct ds)
        {
            ds.nesting++;
            base.DoDebug(ref ds);
            ds.nesting--;
            // A separate first flag places the commas between list items, while ds.firstAttrib
            // governs the list's place among the entity's attributes.
            bool first = true;
            if (DebugListOpen(Textures, ref ds.firstAttrib))
            {
                foreach (var item in Textures) DebugIfcId(item, ref first);
                Console.Write(")");
            }
            if (ds.nesting==0) Console.WriteLine(")");
        }

        public override string TypeString()
        {
            return "IFCSURFACESTYLEWITHTEXTURES";
        }

        public ListOf_IfcSurfaceTexture_1_n Textures { get { return textures; } }

        public override void ReadStep(IfcReadStruct rs)
        {
            RStepDelimiter delimiter = RStepDelimiter.Komma;
            if (rs.reader.nesting == 0) delimiter = RStepDelimiter.KommaParen;
            // The list is created only when ReadListBegin succeeds; otherwise textures stays null
            // and Textures returns null.
            if (rs.reader.ReadListBegin(RStepOccurrence.Required, delimiter))
            {
                textures = new ListOf_IfcSurfaceTexture_1_n();
                bool last = false;
                while (!last)
                {
                    // Every item is read with KommaParen so the list's closing parenthesis can end
                    // it. The loop runs until ReadIfcId sets last, and items for which it returns
                    // false are not added.
                    if (ReadIfcId(rs, RStepOccurrence.Optional, RStepDelimiter.KommaParen, out IfcId id, ref last)) textures.Add(id);
                }
                rs.reader.ReadListEnd(delimiter);
            }
        }
    }
}
