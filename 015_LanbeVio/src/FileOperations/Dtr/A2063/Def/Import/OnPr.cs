/*
 * Reads an A2063 price data carrier rooted at the onlb element through the inherited Xsd reader
 * and passes its content to an IImportPr callback as it is parsed. Onpr is the entry point: it
 * sets the schema version from the namespace, reads metadata and the header, then walks the nested
 * Lg, Ulg and position lists. Each level is bracketed by enter and leave calls, so the callback
 * receives a depth-first stream in document order. Every list is read with a do-while loop, so one
 * entry is consumed before the next element is tested.
 */
using System.Collections.Generic;
using LanbeVio.DataTypes;
using Error = LanbeVio.DataTypes.Error;

namespace LanbeVio.FileOperations.Dtr.A2063.Def.Import
{
    public class OnPr : OnTypDef
    {
        /// <summary>
        /// Enter calls are paired with the matching leave call, which comes only after all nested
        /// entries have been reported.
        /// </summary>
        public interface IImportPr
        {
            // LB-Preise
            void OnEnterLb(MetadatenA2063 md, PreisKenndaten pkd, LbKenndaten lbkd, LbKenndaten erglbkd);
            void OnLeaveLb();
            void OnEnterLg(PreisPositionA2063 pos);
            void OnLeaveLg();
            void OnEnterUlg(PreisPositionA2063 pos);
            void OnLeaveUlg();
            void OnEnterGPos(PreisPositionA2063 pos);
            void OnLeaveGPos();
            void OnFPos(PreisPositionA2063 pos);
            void OnPos(PreisPositionA2063 pos);
            void OnKwParameterListe(List<Pl_Parameterliste> listSp);
            void OnKwKennwerte(List<Pl_Parameterwert> listKw);
        }

        private readonly IImportPr _onprCb;

        /// <summary>
        /// The reader is stored in the inherited Xsd property, which every reading method here goes
        /// through.
        /// </summary>
        public OnPr(IImportPr onCb, A2063Reader reader)
        {
            _onprCb = onCb;
            Xsd = reader;
        }

        #region lb-preise_2015_des
        /// <summary>
        /// Reads the position's property group, its price and its key values into pos, in that
        /// order; the caller must already have opened the position's complex type.
        /// </summary>
        public void onpr_pos_group(PreisPositionA2063 pos)
        {
            Xsd.Group(A2063.pos_eigenschaften, lb_element_simple_type, pos);

            Xsd.Element(A2063.preis, betragmitpreisanteilen_type, out pos.PreisA2063, false);
            pos.ListKw = kw_kennwerte_group();
        }

        /// <summary>
        /// Reads the positions below one Ulg; each grundtextnr entry has a number attribute and
        /// holds either an undivided position or a base text with follow-up positions, numbered
        /// from ulgPraefix with Gtnr taken from the attribute.
        /// </summary>
        public void onpr_list_pos_group(PosNummerA2063 ulgPraefix)
        {
            Xsd.Element_Begin(A2063.positionen);
            Xsd.ComplexType_Begin(false);
            do
            {
                Xsd.Element_Begin(A2063.grundtextnr);
                Xsd.Attrib(A2063.nr, gtnr_type, out string strNr);
                Xsd.ComplexType_Begin(false);
                // Case 1 matches an ungeteilteposition and case 2 a grundtext, following the order
                // of the names passed to Choice.
                switch (Xsd.Choice(true, A2063.ungeteilteposition, A2063.grundtext))
                {
                    case 1:
                        PreisPositionA2063 preisPositionA2063 = new PreisPositionA2063(PositionsTypA2063.TypPos)
                        {
                            Nummer = ulgPraefix
                        };
                        preisPositionA2063.Nummer.Gtnr = strNr;
                        Xsd.ComplexType_Begin(false);
                        onpr_pos_group(preisPositionA2063);
                        _onprCb.OnPos(preisPositionA2063);
                        Xsd.ComplexType_End();
                        Xsd.Element_End();
                        break;
                    case 2:
                        PreisPositionA2063 grundpos = new PreisPositionA2063(PositionsTypA2063.TypGpos)
                        {
                            Nummer = ulgPraefix
                        };
                        grundpos.Nummer.Gtnr = strNr;
                        // A base text is bracketed by OnEnterGPos and OnLeaveGPos; its follow-up
                        // positions are reported through OnPos and carry the base number plus
                        // their own Ftnr.
                        _onprCb.OnEnterGPos(grundpos);
                        // At least one folgeposition is read, and the loop repeats while the next
                        // element is another folgeposition.
                        do
                        {
                            PreisPositionA2063 folgepos = new PreisPositionA2063(PositionsTypA2063.TypFpos);
                            Xsd.Element_Begin(A2063.folgeposition);
                            Xsd.Attrib(A2063.ftnr, ftnr_type, out string strFtNr);
                            folgepos.Nummer = grundpos.Nummer;
                            folgepos.Nummer.Ftnr = strFtNr;
                            Xsd.ComplexType_Begin(false);
                            onpr_pos_group(folgepos);
                            _onprCb.OnPos(folgepos);
                            Xsd.ComplexType_End();
                            Xsd.Element_End();
                        }
                        while (Xsd.TestElement(A2063.folgeposition));
                        _onprCb.OnLeaveGPos();
                        break;
                }
                Xsd.ComplexType_End();
                Xsd.Element_End();
            }
            while (Xsd.TestElement(A2063.grundtextnr));
            Xsd.ComplexType_End();
            Xsd.Element_End();
        }

        #endregion

        #region lb-preise_2020plus_des

        /// <summary>
        /// Each Ulg starts from the Lg number, takes its Ulg number from the nr attribute and reads
        /// its properties before OnEnterUlg, so the callback receives them already filled in.
        /// </summary>
        protected void onpr_list_ulg_group(PosNummerA2063 lgPraefix)
        {
            Xsd.Element_Begin(A2063.ulg_liste);
            Xsd.ComplexType_Begin(false);
            do
            {
                PreisPositionA2063 pos = new PreisPositionA2063(PositionsTypA2063.TypUlg1);
                Xsd.Element_Begin(A2063.ulg);
                pos.Nummer = lgPraefix;
                Xsd.Attrib(A2063.nr, ulgnr_type, out pos.Nummer.Ulg);
                Xsd.ComplexType_Begin(false);
                Xsd.Group(A2063.ulg_eigenschaften, lb_element_simple_type, pos);
                // OnEnterUlg comes before the positions are read so that their OnPos calls nest
                // inside it.
                _onprCb.OnEnterUlg(pos);
                onpr_list_pos_group(pos.Nummer);
                _onprCb.OnLeaveUlg();
                Xsd.ComplexType_End();
                Xsd.Element_End();
            }
            while (Xsd.TestElement(A2063.ulg));
            Xsd.ComplexType_End();
            Xsd.Element_End();
        }

        /// <summary>
        /// Top level of the tree: each Lg gets its number and properties, is announced, then has
        /// its Ulg list read before OnLeaveLg.
        /// </summary>
        protected void onpr_list_lg_group()
        {
            Xsd.Element_Begin(A2063.lg_liste);
            Xsd.ComplexType_Begin(false);
            do
            {
                PreisPositionA2063 pos = new PreisPositionA2063(PositionsTypA2063.TypLg);
                Xsd.Element_Begin(A2063.lg);
                Xsd.Attrib(A2063.nr, lgnr_type, out pos.Nummer.Lg);
                Xsd.ComplexType_Begin(false);
                Xsd.Group(A2063.lg_eigenschaften, lb_element_simple_type, pos);
                _onprCb.OnEnterLg(pos);
                onpr_list_ulg_group(pos.Nummer);
                _onprCb.OnLeaveLg();
                Xsd.ComplexType_End();
                Xsd.Element_End();
            }
            while (Xsd.TestElement(A2063.lg));
            Xsd.ComplexType_End();
            Xsd.Element_End();
        }

        /// <summary>
        /// Reads the price key data, the LB key data and the supplementary key data, then opens the
        /// LB bracket with OnEnterLb.
        /// </summary>
        protected void onpr_header_group(MetadatenA2063 md)
        {
            Xsd.Element(A2063.kenndaten_preisdatenbestand, lb_kenndaten_preisdatenbestand_type,
                out PreisKenndaten pkd);
            Xsd.Element(A2063.lbkenndaten, lb_kenndaten_type, out LbKenndaten lbkd);
            Xsd.Element(A2063.erglbkenndaten, lb_kenndaten_type, out LbKenndaten erglbkd,
                false);
            _onprCb.OnEnterLb(md, pkd, lbkd, erglbkd);

            // Parameter lists are read only from schema E20150715 on: that exact version uses the
            // kw_parameterliste layout, later versions the pl_parameterlisten layout, and older
            // files get no OnKwParameterListe call.
            if (Schemaversion >= Schema.Version.E20150715)
            {
                var listPl = Schemaversion == Schema.Version.E20150715
                    ? kw_parameterliste_group()
                    : pl_parameterlisten_group();

                _onprCb.OnKwParameterListe(listPl);
            }
        }

        #endregion

        /// <summary>
        /// Returns false without reading anything when the current element is not onlb; otherwise
        /// parses the whole carrier and returns true.
        /// </summary>
        public bool Onpr()
        {
            if (!Xsd.Element_Begin(A2063.onlb, false))
                return false;
            // Only the last path segment of the namespace is kept and compared with the schema
            // versions' short display names.
            var strNS = System.IO.Path.GetFileName(Xsd.Namespace());
            // Wenn ein Default-Schema angegeben wird so ist das bis DA82 das letzte
            Schemaversion = (Schema.Version)AvaEnumType.InitFromShortDisplay(Schema.Version.E20090601, strNS, out var schemaKnown);
            // An unknown name falls back to E20090601 and only raises a warning, so parsing goes
            // on.
            if (!schemaKnown)
                Xsd.Ae.Report("Unbekannte Schemaversion", Error.MsgTypeId.Warning, "Datenträger wird mit Schema {0} interpretiert! (Angegeben {1})",
                    Schema.Version.E20090601.ShortDisplay, strNS);
            Xsd.ComplexType_Begin(false);
            MetadatenA2063 md = new MetadatenA2063();
            metadaten_group(md);
            onpr_header_group(md);
            onpr_list_lg_group();
            // Closes the bracket opened by OnEnterLb in onpr_header_group, after every Lg has been
            // reported.
            _onprCb.OnLeaveLb();
            Xsd.ComplexType_End();
            Xsd.Element_End();
            return true;
        }
    }
}
