/*
 * Reads one root element through the shared reader Xsd and returns its contents as three parts:
 * metadata, a header and a list of elements. onbaek opens the root, checks the schema version,
 * then reads the metadata, header and body in that sequence inside one complex type before closing
 * the root.
 */
using System;
using System.Collections.Generic;
using LanbeVio.DataTypes;
using Error = LanbeVio.DataTypes.Error;

namespace LanbeVio.FileOperations.Dtr.A2063.Def.Import
{
    class OnBAEK : OnTypDef
    {
        public OnBAEK(A2063Reader reader)
        {
            // Every group method reads through Xsd, so the constructor sets it before onbaek can
            // run.
            this.Xsd = reader;
        }

        /// <summary>
        /// Builds the header by reading each part through Xsd, one after another, in the order the
        /// calls appear here.
        /// </summary>
        protected BAEK_Header onbaek_header_group()
        {
            BAEK_Header hd = new BAEK_Header();
            Xsd.Element(A2063.kenndaten, baek_kenndaten_type, out hd.kenndaten);
            Xsd.Element(A2063.kenndaten_vorversion, baek_kenndaten_type, out hd.kenndaten_vorversion, false);
            Xsd.Element(A2063.kenndatenpreise, ek_kenndaten_preise_type, out hd.kenndatenpreise, false);
            Xsd.Element(A2063.kenndatenpreise_vorversion, ek_kenndaten_preise_type, out hd.kenndatenpreise_vorversion, false);
            hd.grafiktabelle = grafiktabelle_group();
            hd.dateitabelle = dateitabelle_group();
            hd.gliederungssysteme = ek_gliederungssysteme_group();
            hd.parameterlisten = pl_parameterlisten_group();
            hd.parameterwerte = kw_kennwerte_group();
            hd.verwendetelbs = ek_verwendetelbs_group();

            return hd;
        }

        protected List<EK_Element> onbaek_body_group()
        {
            return ek_elemente_group();
        }

        public bool onbaek(out MetadatenA2063 md, out BAEK_Header hd, out List<EK_Element> body)
        {
            // Out parameters must be assigned before the early return, so a false result leaves
            // all three null.
            md = null;
            hd = null;
            body = null;

            if (!Xsd.Element_Begin(A2063.onbaek))
            {
                // The message names the element actually found in place of the expected root.
                Xsd.SendError("Stammknoten", Error.MsgTypeId.Error, "Datenträger enthält keinen allgemeinen Elementkatalog {0}!", Xsd.Element_PrintName());
                return false;
            }

            // The version check runs after the root is opened and before any of its content is
            // read.
            TestSchemaVersion(Schema.Version.E20210301);
            Xsd.ComplexType_Begin();
            md = new MetadatenA2063();
            metadaten_group(md);
            hd = onbaek_header_group();
            body = onbaek_body_group();
            Xsd.ComplexType_End();

            Xsd.Element_End(A2063.onbaek);
            return true;
        }
    }
}
