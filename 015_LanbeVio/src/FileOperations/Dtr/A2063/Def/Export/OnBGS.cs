/*
 * Writes a document holding only metadata, structuring systems and parameter lists, opening and
 * closing the root element and the document around them in the same pattern as the other
 * exporters.
 */
using LanbeVio.FileOperations.Dtr.A2063;
using LanbeVio.FileOperations.Dtr.A2063.Def.Export;
using System.Collections.Generic;

namespace LanbeVio.FileOperations.Dtr.A2063.Def.Export
{
    class OnBGS : OnTypDef
    {
        public OnBGS(A2063Writer wrt, Schema.Version sversion)
        {
            Writer = wrt; Schemaversion = sversion;
        }
        /// <summary>
        /// The namespace string is built from Schemaversion, so the constructor must have set it
        /// before this call.
        /// </summary>
        public void onbgs(MetadatenA2063 md, List<EK_GliederungsSystem> gldsystem, List<Pl_Parameterliste> parameterlisten)
        {
            Writer.StartDocument();
            string scheme = "http://www.oenorm.at/schema/A2063/" + Schemaversion.ShortDisplay;
            Writer.BeginElement(A2063.onbgs, scheme);
            metadaten_group(md);
            ek_gliederungssysteme_group(gldsystem);
            pl_parameterlisten_group(parameterlisten);
            Writer.EndElement(A2063.onbgs);
            Writer.EndDocument();
        }
    }
}
