/*
 * Serialises a BAEK document through the Writer inherited from OnTypDef. After StartDocument it
 * opens the root element in a namespace made of a fixed prefix plus Schemaversion.ShortDisplay. It
 * then writes metadata, header and element body in that order, and finally closes the root element
 * and the document.
 */
using LanbeVio.FileOperations.Dtr.A2063;
using LanbeVio.FileOperations.Dtr.A2063.Def.Export;
using System;
using System.Collections.Generic;
using LanbeVio.FileOperations.Dtr.A2063.Def;
using static LanbeVio.FileOperations.Dtr.A2063.Def.EK_Element;

namespace LanbeVio.FileOperations.Dtr.A2063.Def.Export
{
    class OnBAEK : OnTypDef
    {
        /// <summary>
        /// Sets the inherited Writer and Schemaversion, both of which onbaek needs before it writes
        /// anything.
        /// </summary>
        public OnBAEK(A2063Writer wrt, Schema.Version sversion)
        {
            Writer = wrt; Schemaversion = sversion;
        }

        /// <summary>
        /// kenndaten is always written, but the previous-version identification block and both
        /// price blocks are omitted when null. The tables and lists are handed to their group
        /// writers as they are.
        /// </summary>
        protected void onbaek_header_group(BAEK_Header hd)
        {
            baek_kenndaten_type(A2063.kenndaten, hd.kenndaten);
            if (hd.kenndaten_vorversion != null)
                baek_kenndaten_type(A2063.kenndaten_vorversion, hd.kenndaten_vorversion);
            if (hd.kenndatenpreise != null)
                ek_kenndaten_preise_type(A2063.kenndatenpreise, hd.kenndatenpreise);
            if (hd.kenndatenpreise_vorversion != null)
                ek_kenndaten_preise_type(A2063.kenndatenpreise_vorversion, hd.kenndatenpreise_vorversion);
            grafiktabelle_group(hd.grafiktabelle);
            dateitabelle_group(hd.dateitabelle);
            ek_gliederungssysteme_group(hd.gliederungssysteme);
            pl_parameterlisten_group(hd.parameterlisten);
            kw_kennwerte_group(hd.parameterwerte);
            ek_verwendetelbs_group(hd.verwendetelbs);
        }
        protected void onbaek_body_group(List<EK_Element> list)
        {
            ek_elemente_group(list);
        }
        public void onbaek(MetadatenA2063 md, BAEK_Header hd, List<EK_Element> body)
        {
            Writer.StartDocument();
            string scheme = "http://www.oenorm.at/schema/A2063/" + Schemaversion.ShortDisplay;
            Writer.BeginElement(A2063.onbaek, scheme);
            metadaten_group(md);
            onbaek_header_group(hd);
            onbaek_body_group(body);
            Writer.EndElement(A2063.onbaek);
            Writer.EndDocument();
        }
    }
}
