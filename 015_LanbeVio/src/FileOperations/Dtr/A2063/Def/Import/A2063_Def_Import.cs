/*
 * Reads the root element and contents of three A2063 document kinds through the A2063Reader kept
 * in the inherited Xsd field. Each entry method opens its root element, sends an error and returns
 * false if the root is missing, checks the schema version, then reads metadata, header groups and
 * lists in a fixed order. Every Element_Begin or ComplexType_Begin is closed by its matching End
 * call in reverse order. OnBGS hands each parsed part to an IImportBgs callback as soon as it is
 * read, while OnBPEK and OnBPEL return their results through out parameters.
 */
using LanbeVio.FileOperations;
using LanbeVio.DataTypes.Mb;
using System;
using System.Collections.Generic;
using System.Xml.Schema;

namespace LanbeVio.FileOperations.Dtr.A2063.Def.Import
{
    class OnBGS : OnTypDef
    {
        /// <summary>
        /// Receives metadata, then classification systems, then parameter lists, each in its own
        /// call.
        /// </summary>
        private readonly IImportBgs _onbgsCb;
        public OnBGS(IImportBgs onCb, A2063Reader reader)
        {
            Xsd = reader;
            _onbgsCb = onCb;
        }
        /// <summary>
        /// When the root element is missing, this returns false before any callback has been
        /// called. Otherwise the three callbacks run in a fixed order, and all of them finish
        /// before the closing tags are read.
        /// </summary>
        public bool Onbgs()
        {
            // The root element is requested as not required, so this method reports the missing
            // root itself, with the element's printed name.
            if (!Xsd.Element_Begin(A2063.onbgs, false))
            {
                Xsd.SendError("Stammknoten", LanbeVio.DataTypes.Error.MsgTypeId.Error, "Datenträger enthält kein BIM-Gliederungssystem {0}!",
                    Xsd.Element_PrintName());
                return false;
            }
            TestSchemaVersion(Schema.Version.E20210301);
            Xsd.ComplexType_Begin(false);
            // metadaten_group fills this object in place, so it must run before the object is
            // passed to OnMetadaten.
            MetadatenA2063 sMd = new();
            metadaten_group(sMd);
            _onbgsCb.OnMetadaten(sMd);
            _onbgsCb.OnGldSysteme(ek_gliederungssysteme_group());
            _onbgsCb.OnParameterlisten(pl_parameterlisten_group());
            Xsd.ComplexType_End();
            Xsd.Element_End(A2063.onbgs);
            return true;
        }
    }
    class OnBPEK : OnTypDef
    {
        public OnBPEK(A2063Reader reader)
        {
            Xsd = reader;
        }
        /// <summary>
        /// Reads the header in sequence: kenndaten is required and kenndatenpreise is optional. The
        /// four group readers follow in a fixed order.
        /// </summary>
        protected BPEK_Header onbpek_header_group()
        {
            BPEK_Header sHd = new ();
            Xsd.Element(A2063.kenndaten, bpek_kenndaten_type, out sHd.kenndaten, true);
            Xsd.Element(A2063.kenndatenpreise, ek_kenndaten_preise_type, out sHd.kenndatenpreise, false);
            sHd.gliederungssysteme = ek_gliederungssysteme_group();
            sHd.parameterlisten = pl_parameterlisten_group();
            sHd.parameterwerte = kw_kennwerte_group();
            sHd.verwendetelbs = ek_verwendetelbs_group();
            return sHd;
        }
        public bool onbpek(out MetadatenA2063 sMd, out BPEK_Header sHd, out List<BPEK_AekVerwendet> aeks)
        {
            // The outputs are set to null first, so a caller always finds them null when the
            // method returns false.
            sMd = null;
            sHd = null;
            aeks = null;
            if (!Xsd.Element_Begin(A2063.onbpek, false))
            {
                Xsd.SendError("Stammknoten", LanbeVio.DataTypes.Error.MsgTypeId.Error, "Datenträger enthält keinen Projekt-Elementkatalog {0}!",
                    Xsd.Element_PrintName());
                return false;
            }
            TestSchemaVersion(Schema.Version.E20210301);
            Xsd.ComplexType_Begin(false);
            sMd = new MetadatenA2063();
            metadaten_group (sMd);
            sHd = onbpek_header_group();
            aeks = bpek_verwendeteaeks_group();
            Xsd.ComplexType_End();
            Xsd.Element_End(A2063.onbpek);
            return true;
        }
    }
    class OnBPEL : OnTypDef
    {
        public OnBPEL(A2063Reader reader)
        {
            Xsd = reader;
        }
        protected BPEL_Header onbpel_header_group()
        {
            BPEL_Header sHd = new();
            Xsd.Element(A2063.kenndaten, bpel_kenndaten_type, out sHd.kenndaten, true);
            sHd.ifcdateien = pel_ifcdateien_group();
            Xsd.Element(A2063.kenndatenbpek, bpek_kenndaten_type, out sHd.kenndatenbpek, true);
            Xsd.Element(A2063.kenndatenpreise, ek_kenndaten_preise_type, out sHd.kenndatenpreise, false);
            sHd.gliederungssysteme = ek_gliederungssysteme_group();
            sHd.parameterlisten = pl_parameterlisten_group();
            sHd.parameterwerte = kw_kennwerte_group();
            sHd.verwendetelbs = ek_verwendetelbs_group();
            return sHd;
        }
        /// <summary>
        /// Returns null only when the elementinstanz element is absent and required is false.
        /// Otherwise it builds the instance from its attribute and then reads its child elements in
        /// sequence.
        /// </summary>
        private ElementInstanz GetElementInstanz(bool required)
        {
            ElementInstanz sInstanz = null;
            if(Xsd.Element_Begin(A2063.elementinstanz, required))
            {
                sInstanz = new();
                Xsd.Attrib(A2063.elementinstanznummer, ek_elementinstanznummer_type, out sInstanz.elementinstanznummer, true);
                Xsd.ComplexType_Begin(false);
                Xsd.Element(A2063.aekkennung, aek_kennung_type, out sInstanz.aekkennung, true);
                Xsd.Element(A2063.idnr, ek_idnrinklmfv_type, out sInstanz.idnr, true);
                sInstanz.ifc_instanzlinks = ifc_instanzlink_group();
                // Classification assignments are read only when their element is present. If the
                // element is absent, the field keeps its default.
                if(Xsd.TestElement(A2063.gliederungssystemzuordnungen))
                {
                    sInstanz.gldzuordnungen = ek_gliederungssystemzuordnungen_group();
                }
                Xsd.Element(A2063.bpelreferenz, pel_code_type, out sInstanz.bpelreferenz, false);
                // The value of optional is thrown away. Only whether the element is present
                // decides the flag.
                if(Xsd.Element(A2063.optional, text_type, out string _, false))
                {
                    sInstanz.optional = true;
                }
                Xsd.Element(A2063.terminvon, datum_type, out sInstanz.terminvon, false);
                Xsd.Element(A2063.terminbis, datum_type, out sInstanz.terminbis, false);
                // The abrechnung block is optional. status is assigned only when its element is
                // read, so in every other case the field keeps its initial value.
                if (Xsd.Element_Begin(A2063.abrechnung, false))
                {
                    Xsd.ComplexType_Begin(false);
                    if (Xsd.Element(A2063.status, ek_abrechnungsstatus_type, out EK_AbrechnungsStatus rStat, false))
                    {
                        sInstanz.status = rStat;
                    }
                    Xsd.Element(A2063.lz, lz_type, out sInstanz.lz, false);
                    Xsd.ComplexType_End();
                    Xsd.Element_End(A2063.abrechnung);
                }
                // The einheitswerte wrapper is required, but the result of this call is ignored.
                // Reading goes on into its complex type in either case.
                Xsd.Element_Begin(A2063.einheitswerte, true);
                Xsd.ComplexType_Begin(false);
                sInstanz.ehparameterwerte = kw_kennwerte_group();
                Xsd.Element(A2063.ehpreis, betragmitpreisanteilen_type, out sInstanz.ehpreis, false);
                Xsd.ComplexType_End();
                Xsd.Element_End(A2063.einheitswerte);
                Xsd.Element(A2063.mengenberechnung, ek_berechnungsansatz_type, out sInstanz.mengenberechnung, true);
                Xsd.Element(A2063.menge, berechnetemenge_type, out sInstanz.menge, true);
                // The elementwerte wrapper is required and has the same structure as
                // einheitswerte: parameter values first, then an optional price.
                Xsd.Element_Begin(A2063.elementwerte, true);
                Xsd.ComplexType_Begin(false);
                sInstanz.parameterwerte = kw_kennwerte_group();
                Xsd.Element(A2063.elementpreis, betragmitpreisanteilen_type, out sInstanz.elementpreis, false);
                Xsd.ComplexType_End();
                Xsd.Element_End(A2063.elementwerte);
                Xsd.ComplexType_End();
                Xsd.Element_End(A2063.elementinstanz);
            }
            return sInstanz;
        }
        public bool onbpel(out MetadatenA2063 sMd, out BPEL_Header sHd, out List<BPEK_AekVerwendet> aeks, out List<ElementInstanz> instanzen)
        {
            sMd = null;
            sHd = null;
            aeks = null;
            instanzen = null;
            if (!Xsd.Element_Begin(A2063.onbpel, false))
            {
                Xsd.SendError("Stammknoten", LanbeVio.DataTypes.Error.MsgTypeId.Error, "Datenträger enthält keine Projekt-Elementliste {0}!",
                    Xsd.Element_PrintName());
                return false;
            }
            TestSchemaVersion(Schema.Version.E20210301);
            Xsd.ComplexType_Begin(false);
            sMd = new MetadatenA2063();
            metadaten_group(sMd);
            sHd = onbpel_header_group();
            aeks = bpek_verwendeteaeks_group();
            // The elementinstanzen wrapper is requested as required, so at least one instance is
            // expected inside it.
            Xsd.Element_Begin(A2063.elementinstanzen, true);
            Xsd.ComplexType_Begin(false);
            ElementInstanz sAek;
            // instanzen==null makes only the first instance required. For a document with two
            // instances, the calls pass true, false and false, and the third call returns null to
            // end the loop, leaving a list of 2. instanzen is created only when the first instance
            // arrives.
            while((sAek = GetElementInstanz(instanzen==null)) != null)
            {
                instanzen ??= new List<ElementInstanz>();
                instanzen.Add(sAek);
            }
            Xsd.ComplexType_End();
            Xsd.Element_End(A2063.elementinstanzen);
            Xsd.ComplexType_End();
            Xsd.Element_End(A2063.onbpel);
            return true;
        }
    }
}
