/*
 * Writes a BPEK document: metadata, the BPEK header, then the list of used BAEKs, all inside a
 * root element whose namespace ends with the schema version's short display.
 */
using System.Collections.Generic;
using LanbeVio.FileOperations.Dtr.A2063.Def;

namespace LanbeVio.FileOperations.Dtr.A2063.Def.Export
{
    class OnBPEK : OnTypDef
    {
        public OnBPEK(A2063Writer wrt, Schema.Version sversion)
        {
            Writer = wrt; Schemaversion = sversion;
        }
        /// <summary>
        /// kenndaten is written unconditionally, while the price block is skipped when null; the
        /// remaining lists go to their group writers as they are.
        /// </summary>
        protected void onbpek_header_group(BPEK_Header hd)
        {
            bpek_kenndaten_type(A2063.kenndaten, hd.kenndaten);
            if (hd.kenndatenpreise != null)
                ek_kenndaten_preise_type(A2063.kenndatenpreise, hd.kenndatenpreise);
            ek_gliederungssysteme_group(hd.gliederungssysteme);
            pl_parameterlisten_group(hd.parameterlisten);
            kw_kennwerte_group(hd.parameterwerte);
            ek_verwendetelbs_group(hd.verwendetelbs);
        }
        /// <summary>
        /// The used BAEKs in aeks are written after the header, so in the output they follow all
        /// header content.
        /// </summary>
        public void onbpek(MetadatenA2063 md, BPEK_Header hd, List<BPEK_AekVerwendet> aeks)
        {
            Writer.StartDocument();
            string scheme = "http://www.oenorm.at/schema/A2063/" + Schemaversion.ShortDisplay;
            Writer.BeginElement(A2063.onbpek, scheme);
            metadaten_group(md);
            onbpek_header_group(hd);
            bpek_verwendeteaeks_group(aeks);
            Writer.EndElement(A2063.onbpek);
            Writer.EndDocument();
        }
    }
}
