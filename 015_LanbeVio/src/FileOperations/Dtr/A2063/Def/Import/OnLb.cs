/*
 * Reads an onlb document through the reader in Xsd and reports its content to an IImportLb
 * callback as nested enter and leave events. Onlb is the entry point. It picks the schema version
 * from the namespace, reads the metadata and the header, then walks the nested lg, ulg and
 * grundtextnr lists. At each level it builds an LbPositionA2063, fills it from a group read and
 * hands it to the callback before going deeper. Position numbers grow level by level: each child
 * starts from its parent's Nummer and adds its own part.
 */
using System;
using System.Collections.Generic;
using LanbeVio.DataTypes;
using Schema = LanbeVio.FileOperations.Dtr.A2063.Def.Schema;
using Error = LanbeVio.DataTypes.Error;

namespace LanbeVio.FileOperations.Dtr.A2063.Def.Import;

public class OnLb : OnTypDef
{
    /// <summary>
    /// Calls come in document order. OnGrafiken, then OnSachgebietParameter when the schema has
    /// one, then OnEnterLb. Every Enter call is matched by its Leave call, and OnLeaveLb comes
    /// after the last OnLeaveLg.
    /// </summary>
    public interface IImportLb
    {
        void OnInit();

        void OnEnterLb(MetadatenA2063 md, LbKenndaten lb, LbKenndaten lbVor, LbKenndaten elb, LbKenndaten elbVor,
            LbPositionA2063 pos);

        void OnLeaveLb();

        void OnEnterLg(LbPositionA2063 pos);
        void OnLeaveLg();


        void OnEnterUlg(int progress, LbPositionA2063 pos);
        void OnLeaveUlg();


        void OnEnterGPos(LbPositionA2063 pos);
        void OnLeaveGPos();

        void OnFPos(LbPositionA2063 pos);
        void OnPos(int progress, LbPositionA2063 pos);

        void OnSachgebietParameter(List<Pl_Parameterliste> listParameter, bool schemaalt);

        void OnGrafiken(SortedDictionary<string, GrafikElementA2063> dictGrafik);
    }

    private readonly IImportLb _onlbCb;

    /// <summary>
    /// Xsd is the reader used by every group helper here, so it is set before any read.
    /// </summary>
    public OnLb(IImportLb onCb, A2063Reader reader)
    {
        _onlbCb = onCb;
        Xsd = reader;
    }

    protected void onlb_pos_group(LbPositionA2063 pos)
    {
        Xsd.Group(A2063.pos_eigenschaften, lb_wvb_pos_type, pos, true);
    }

    /// <summary>
    /// Reads one positionen list of one or more grundtextnr elements. Each holds either an
    /// undivided position or a grundtext with one or more folgeposition elements, and each
    /// position's Nummer starts from ulgPraefix.
    /// </summary>
    protected void onlb_list_pos_group(PosNummerA2063 ulgPraefix)
    {
        Xsd.Element_Begin(A2063.positionen, true);
        Xsd.ComplexType_Begin(false);
        do // ASG - Grundtext-Referenz
        {
            Xsd.Element_Begin(A2063.grundtextnr, true);
            Xsd.Attrib(A2063.nr, gtnr_type, out string gtnr, true);
            Xsd.ComplexType_Begin(false);
            // Choice returns 1 when ungeteilteposition is found and 2 when grundtext is found.
            switch (Xsd.Choice(true, A2063.ungeteilteposition, A2063.grundtext))
            {
                case 1:
                {
                    // Block mit Standard-Factory-Einbindung ist spezifisch für die POS-Position nötig und wird 
                    // nicht in onlb_pos_group() ausgelagert
                    LbPositionA2063 pos = new(PositionsTypA2063.TypPos)
                    {
                        Nummer = ulgPraefix
                    };
                    // Gtnr is set after Nummer is assigned, so it lands on the prefix-based
                    // number. For example, Lg 01 and Ulg 02 with nr 0A give a number holding all
                    // three parts.
                    pos.Nummer.Gtnr = gtnr;

                    Xsd.ComplexType_Begin(false);
                    onlb_pos_group(pos);
                    // The callback gets the position only after its properties group has been
                    // read.
                    _onlbCb.OnPos(Xsd.Progress, pos);
                    Xsd.ComplexType_End();

                    // Closes the ungeteilteposition element before the grundtextnr type ends.
                    Xsd.Element_End(A2063.unknown);
                }
                    break;

                case 2: //  ASG - Grundtext (Kopfgrundtext mit Folgepositionen)
                {
                    LbPositionA2063 pos = new(PositionsTypA2063.TypGpos)
                    {
                        Nummer = ulgPraefix
                    };
                    pos.Nummer.Gtnr = gtnr;
                    Xsd.Group(A2063.grundtext, lb_grundtext_type, pos, true);
                    // OnEnterGPos fires after the grundtext group is read and before the first
                    // follow position. OnLeaveGPos fires after the last one.
                    _onlbCb.OnEnterGPos(pos);
                    // At least one folgeposition is required, and the loop repeats while
                    // TestElement finds another.
                    do
                    {
                        LbPositionA2063 FPos = new(PositionsTypA2063.TypFpos);
                        // Block mit Standard-Factory-Einbindung ist spezifisch für die POS-Position nötig und wird 
                        // nicht in onlb_pos_group() ausgelagert
                        Xsd.Element_Begin(A2063.folgeposition, true);
                        Xsd.Attrib(A2063.ftnr, ftnr_type, out string ftnr, true);
                        // Each follow position starts from the grundtext's number, which already
                        // carries Gtnr, and adds its own Ftnr from the ftnr attribute.
                        FPos.Nummer = pos.Nummer;
                        FPos.Nummer.Ftnr = ftnr;

                        Xsd.ComplexType_Begin(false);
                        onlb_pos_group(FPos);
                        _onlbCb.OnPos(Xsd.Progress, FPos);
                        Xsd.ComplexType_End();

                        Xsd.Element_End(A2063.unknown); //< folgeposition>
                    } while (Xsd.TestElement(A2063.folgeposition));

                    _onlbCb.OnLeaveGPos();
                }
                    break;
            } // End_Block
            Xsd.ComplexType_End(); //</ grundtextnr>
            Xsd.Element_End(A2063.unknown);
        } while (Xsd.TestElement(A2063.grundtextnr));
        Xsd.ComplexType_End();
        Xsd.Element_End(A2063.unknown); //</ positionen>
    }

    /// <summary>
    /// Reads ulg_liste. Each ulg takes lgPraefix as its number and adds the nr attribute as Ulg. It
    /// reads its properties, reports OnEnterUlg, reads its positions and then reports OnLeaveUlg.
    /// </summary>
    protected void onlb_list_ulg_group(PosNummerA2063 lgPraefix)
    {
        Xsd.Element_Begin(A2063.ulg_liste, true); //<ulg_liste>
        Xsd.ComplexType_Begin(false);
        do // AO 
        {
            LbPositionA2063 ulg = new(PositionsTypA2063.TypUlg1);
            Xsd.Element_Begin(A2063.ulg, true);
            ulg.Nummer = lgPraefix;
            Xsd.Attrib(A2063.nr, ulgnr_type, out ulg.Nummer.Ulg, true);
            Xsd.ComplexType_Begin(false);
            Xsd.Group(A2063.ulg_eigenschaften, lb_ulg_type, ulg, true);
            // Xsd.Progress is passed for each ulg and each position; the lg level gets none.
            _onlbCb.OnEnterUlg(Xsd.Progress, ulg);
            // The ulg's number, now holding Lg and Ulg, is the prefix for its positions.
            onlb_list_pos_group(ulg.Nummer);
            _onlbCb.OnLeaveUlg();
            Xsd.ComplexType_End();
            Xsd.Element_End(A2063.unknown);
        } while (Xsd.TestElement(A2063.ulg));
        Xsd.ComplexType_End();
        Xsd.Element_End(A2063.unknown);
    }

    /// <summary>
    /// Reads lg_liste, the top of the tree. Each lg is a new position whose Lg comes only from its
    /// nr attribute, so it has no prefix.
    /// </summary>
    protected void onlb_list_lg_group()
    {
        Xsd.Element_Begin(A2063.lg_liste, true); //<lg_liste>
        Xsd.ComplexType_Begin(false);
        do
        {
            // AG 
            LbPositionA2063 lg = new(PositionsTypA2063.TypLg);

            Xsd.Element_Begin(A2063.lg, true);
            Xsd.Attrib(A2063.nr, lgnr_type, out lg.Nummer.Lg, true);
            Xsd.ComplexType_Begin(false);
            Xsd.Group(A2063.lg_eigenschaften, lb_lg_type, lg, true);
            _onlbCb.OnEnterLg(lg);
            onlb_list_ulg_group(lg.Nummer);
            _onlbCb.OnLeaveLg();

            Xsd.ComplexType_End();
            Xsd.Element_End(A2063.unknown);
        } while (Xsd.TestElement(A2063.lg));
        Xsd.ComplexType_End();
        Xsd.Element_End(A2063.unknown);
    }

    protected void onlb_header_group(MetadatenA2063 md)
    {
        // Header:

        Xsd.Element(A2063.lbkenndaten, lb_kenndaten_type, out LbKenndaten lb, true);
        // Only lbkenndaten is required; this one and the two vorversion elements are optional.
        Xsd.Element(A2063.erglbkenndaten, lb_kenndaten_type, out LbKenndaten elb, false);
        Xsd.Element(A2063.lbkenndaten_vorversion, lb_kenndaten_type, out LbKenndaten lbVor, false);
        Xsd.Element(A2063.erglbkenndaten_vorversion, lb_kenndaten_type, out LbKenndaten elbVor, false);
        _onlbCb.OnGrafiken(grafiktabelle_group());

        // Relies on the ordering of Schema.Version. Versions before E20150715 read no parameter
        // list and skip OnSachgebietParameter.
        if (Schemaversion >= Schema.Version.E20150715)
        {
            // Parameterliste 2015/8 (spätere Versionen)
            Pl_Parameterliste? pl_alternativparameterliste;

            // E20150715 has a single optional parameterliste, wrapped in a one-item list and
            // flagged true. Later versions pass the lists from pl_parameterlisten_group flagged
            // false.
            if (Schemaversion == Schema.Version.E20150715)
            {
                pl_alternativparameterliste = new Pl_Parameterliste();
                Xsd.Element(A2063.parameterliste, kw_parameterliste_sachgebiet_type,
                    out pl_alternativparameterliste.parametersets, false);
                _onlbCb.OnSachgebietParameter([pl_alternativparameterliste], true);
            }
            else
            {
                _onlbCb.OnSachgebietParameter(pl_parameterlisten_group(), false);
            }
        }

        LbPositionA2063 lbPos = new(PositionsTypA2063.TypLb);
        Xsd.Group(A2063.svb, lb_svb_type, lbPos, true);

        // The arguments go in the order lb, lbVor, elb, elbVor, which differs from the order they
        // were read above.
        _onlbCb.OnEnterLb(md, lb, lbVor, elb, elbVor, lbPos);

    } /* End_Group onlb_header */


    public bool Onlb()
    {
        // Returns false before any callback when no onlb element is begun.
        if (!Xsd.Element_Begin(A2063.onlb, false))
            return false;

        // The schema version comes from the last segment of the namespace, matched against the
        // versions' ShortDisplay, with E20090601 as the default.
        string fileName = System.IO.Path.GetFileName(Xsd.Namespace());
        Schemaversion = (Schema.Version)AvaEnumType.InitFromShortDisplay(Schema.Version.E20090601, fileName, out bool bOk);
        // An unknown name only raises a warning and parsing goes on. The message says the data is
        // read with schema E20090601.
        if (!bOk)
        {
            Xsd.SendError("Unbekannte Schemaversion", Error.MsgTypeId.Warning,
                @"Datenträger wird mit Schema {0} interpretiert! (Angegeben {1})",
                Schema.Version.E20090601.ShortDisplay, fileName);
        }

        Xsd.ComplexType_Begin(false);

        MetadatenA2063 md = new();
        // The metadata are read first and handed to the callback later through OnEnterLb.
        metadaten_group(md);

        onlb_header_group(md);
        onlb_list_lg_group();

        // OnLeaveLb closes the bracket opened by OnEnterLb in onlb_header_group, after all lg
        // entries.
        _onlbCb.OnLeaveLb();
        Xsd.ComplexType_End();
        Xsd.Element_End(A2063.unknown);

        return true;
    }
}
