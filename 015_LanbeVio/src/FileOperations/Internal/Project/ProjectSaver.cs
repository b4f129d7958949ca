/*
 * Serializes one project object into an XML document by writing a fixed sequence of sections under
 * a single root element. Run opens the document, WriteProject chooses a format version from the
 * project's content and then calls every section writer in a set order, and the document is closed
 * at the end. Instance methods write through the base class's own writer. The public static
 * helpers take an XmlWriter, so other savers can reuse them, and this class passes them its own
 * writer through GetWriter. Nested savers such as ContactSaver, PreisSaver and BieterSaver receive
 * the same writer and FilePath, so their output lands inline at the current position. Most
 * sections are left out entirely when their data is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using LanbeVio.DataTypes.Contact.Gaeb;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.DataTypes.Project.Kenndaten.Gaeb;
using LanbeVio.DataTypes.Localization.PosTranslation;
using LanbeVio.FileOperations.Internal.Contact;
using LanbeVio.FileOperations.Internal.Elements;
using LanbeVio.FileOperations.Internal.Parameter;
using LanbeVio.FileOperations.Internal.Prices;
using LanbeVio.FileOperations.Internal.Spiegel;
using LanbeVio.FileOperations.Internal.Texts;
using LanbeVio.Logics.Parser;
using BieterSaver = LanbeVio.FileOperations.Internal.Spiegel.BieterSaver;

namespace LanbeVio.FileOperations.Internal.Project;

/// <summary>
/// Holds the project to save and turns each part of it into child elements of the root, skipping
/// optional parts that have no content.
/// </summary>
public class ProjectSaver : XmlSaver
{
    /// <summary>
    /// The project being written; the methods here only read from it.
    /// </summary>
    private readonly LvProjectData _p;

    /// <summary>
    /// Passes the target path to the base saver, so FilePath is available to the nested savers that
    /// take it.
    /// </summary>
    public ProjectSaver(LvProjectData p, string path) : base(path, null)
    {
        _p = p;
    }

    /// <summary>
    /// Gives the base saver no path, then calls the base class's HandleHashOnlyMode after the
    /// project has been stored.
    /// </summary>
    public ProjectSaver(LvProjectData p) : base(null, null)
    {
        _p = p;
        HandleHashOnlyMode();
    }

    /// <summary>
    /// The three calls must stay in this order: WriteProject assumes the document has been started,
    /// and the end call closes whatever elements are still open.
    /// </summary>
    public void Run()
    {
        WriteStartDocument();
        WriteProject();
        WriteEndDocument();
    }

    private void WriteProject()
    {
        const string main = "SYDANIX-AVA-Projekt";
        const string sub = "Version";
        // The || chain binds tighter than ?:, so the whole OR expression is the inner condition. A
        // non-empty Kostenkontrolle gives "2.7" no matter what else is present. Otherwise the
        // result is "2.6" if any element, or the base element of any inserted element, needs the
        // stair version, and "2.5" if none does.
        var version = _p.Kostenkontrolle.IsEmpty ?
            _p.ElementCol.Any(ElementsSaver.RequiresStairVersion) ||
            _p.InsertedElementCol.Any(e => ElementsSaver.RequiresStairVersion(e.BaseElement)
            ) ? "2.6" : "2.5"
            : "2.7";
        // Opens the root element with the chosen version; the WriteEndElement at the end of this
        // method closes it, so every section below becomes a child of it.
        WriteStartElementWithProgramVersion(main, sub, version);

        // The calls below fix the order of the child sections in the output, so moving a call
        // changes the file layout.
        WriteGeneralData();
        WriteKenndaten(_p.Kenndaten);
        WriteVergabebestimmungen(_p.Vergabe);
        // Local Leistungsbuch info is written by a separate saver on the shared writer and needs
        // the target path as well.
        LbInfoSaver.WriteLocalLbs(GetWriter(), _p, FilePath);
        WriteHauptgruppen(GetWriter(), _p.Hauptgruppen);
        WriteObergruppen(GetWriter(), _p.Obergruppen);
        WriteProjektpositionen();
        WriteLeistungsteile(GetWriter(), _p.Leistungsteile);
        WriteZusatzpositionen(GetWriter(), _p.Zusatzpositionen);
        WriteZusatzpositionenTrashBin(GetWriter(), _p.ZusatzpositionenTrashBin);
        WriteProjektZPreise();
        WriteKostenkontrolle();
        // BieterSaver writes into the same writer at this point in the sequence and is disposed as
        // soon as the bidder section is done.
        using (var writer = new BieterSaver(_p.LocalBieter, FilePath, GetWriter()))
            writer.WriteBieterProject();
        WriteAkzList(GetWriter(), _p.AkzCol);
        VariantenSaver.WriteVariantenGruppen(GetWriter(), _p.Varianten, FilePath);
        WriteZzDictionary();
        ElementsSaver.WriteProjectElementeDictionary(GetWriter(), _p);
        WriteInsertedElements();
        WriteExportMap();
        WriteTranslations();
        WriteLocalParameterLists();
        WriteVariablen();
        WriteEndElement();
    }

    private void WriteKostenkontrolle()
    {
        // An empty cost-control section produces no element at all, which matches the version
        // check in WriteProject that only selects "2.7" when it is non-empty.
        if (_p.Kostenkontrolle.IsEmpty)
            return;

        WriteStartElement("Kostenkontrolle");
        WriteKostenkontrollePreise(_p.Kostenkontrolle.Schaetzpreise);
        foreach (var otherLv in _p.Kostenkontrolle.WeitereLvs)
        {
            WriteStartElement("LV");
            // ProjectPath is written only when the other LV belongs to a different project file.
            // The paths are compared ignoring case, so "C:\A.avp" and "c:\a.avp" count as the same
            // and the element is omitted.
            if (!string.Equals(otherLv.Id.AvaProjectPath, _p.Id.AvaProjectPath, StringComparison.OrdinalIgnoreCase))
                WriteString("ProjectPath", otherLv.Id.AvaProjectPath);
            WriteString("ProjectName", otherLv.Id.Name);
            WriteString("LVName", otherLv.Id.LeistungsverzeichnisName);
            WriteKostenkontrollePreise(otherLv.Schaetzpreise);
            WriteEndElement();
        }
        WriteEndElement();
    }

    /// <summary>
    /// Writes nothing for an empty dictionary. Otherwise it writes one Preis element per entry,
    /// with the key as the PosIndex attribute and the value as a two-decimal Wert.
    /// </summary>
    private void WriteKostenkontrollePreise(Dictionary<string, decimal> preise)
    {
        if (preise.Count == 0)
            return;

        WriteStartElement("Schaetzpreise");
        // Sorting by key, ignoring case, keeps the output order stable whatever the dictionary's
        // internal order; keys "b1" and "A2" come out as "A2" and then "b1".
        foreach (var preis in preise.OrderBy(item => item.Key, StringComparer.OrdinalIgnoreCase))
        {
            WriteStartElement("Preis", "PosIndex", preis.Key);
            WriteDecimal("Wert", preis.Value, 2, true);
            WriteEndElement();
        }
        WriteEndElement();
    }



    /// <summary>
    /// Writes the project name, the last selections in the navigation levels and the text block as
    /// flat child elements of the root.
    /// </summary>
    private void WriteGeneralData()
    {
        WriteString("ProjectName", _p.Id.Name);
        WriteString("LVName", _p.Id.LeistungsverzeichnisName);
        WriteString("lastSelectedLB", _p.LastSelectedLb);
        WriteString("lastSelectedHG", _p.LastSelectedHg);
        WriteString("lastSelectedOG", _p.LastSelectedOg);
        WriteString("lastSelectedLG", _p.LastSelectedLg);
        WriteString("lastSelectedKG", _p.LastSelectedKg);
        WriteString("lastSelectedLT", _p.LastSelectedLt);
        WriteString("AssignedKostenkontrolle", _p.AssignedKostenkontrolle);
        WriteBool("ogUnited", _p.GetUnitedOg());
        WriteString("TextBlock", _p.TextBlock.Text);
        // The selected variant group is stored by number only while it is still contained in the
        // project's variant list, so a group that has been removed from that list is not written.
        if (_p.CurrentVariantengruppe != null && _p.Varianten.Contains(_p.CurrentVariantengruppe))
            WriteString("SelectedVariantengruppe", _p.CurrentVariantengruppe.Nummer);
    }

    /// <summary>
    /// Writes nothing when the collection is empty; otherwise one Hauptgruppe element per entry, in
    /// collection order.
    /// </summary>
    public static void WriteHauptgruppen(XmlWriter writer, HauptgruppeCollection hgs)
    {
        if (hgs.Count <= 0) return;
        writer.WriteStartElement("Hauptgruppen");
        foreach (var hg in hgs)
        {
            writer.WriteStartElement("Hauptgruppe");
            WriteString(writer, "Bezeichnung", hg.Bezeichnung);
            WriteBool(writer, "isOGunited", hg.IsOgUnited);
            WriteString(writer, "Nummer", hg.Nummer);
            writer.WriteEndElement();
        }
        writer.WriteEndElement();
    }

    /// <summary>
    /// Each Obergruppe refers to its parent Hauptgruppe and its Leistungsbuch by number only, not
    /// by a full copy; the parent reference is left out when no parent is set.
    /// </summary>
    public static void WriteObergruppen(XmlWriter writer, ObergruppeCollection ogs)
    {
        if (ogs.Count == 0)
            return;
        writer.WriteStartElement("Obergruppen");
        foreach (var og in ogs)
        {
            writer.WriteStartElement("Obergruppe");
            WriteString(writer, "Bezeichnung", og.Bezeichnung);
            if (og.HauptgruppeParent != null)
                WriteString(writer, "hauptgruppeParent", og.HauptgruppeParent.Nummer);
            WriteString(writer, "Leistungsbuch", og.Leistungsbuch.Nummer);
            WriteString(writer, "Nummer", og.Nummer);
            writer.WriteEndElement();
        }
        writer.WriteEndElement();
    }

    /// <summary>
    /// The section is skipped when there are no entries or every entry is empty. Once at least one
    /// entry has content, all entries are written, empty ones included.
    /// </summary>
    private void WriteZzDictionary()
    {
        if (_p.Zuordnungszeichen.Count < 1 || _p.Zuordnungszeichen.All(zz => zz.IsEmpty()))
            return;
        WriteStartElement("Zuordnungskennzeichen");
        foreach (var item in _p.Zuordnungszeichen)
        {
            WriteStartElement("ZuordnungsZeichen");
            WriteString("Bezeichnung", item.Bezeichnung);
            WriteString("Zeichen", item.Zeichen);
            // The Varianten wrapper is written whenever the list has entries, but variants without
            // a Number are skipped inside it, so the wrapper can end up with no children.
            if (item.Varianten.Count > 0)
            {
                WriteStartElement("Varianten");
                foreach (var variante in item.Varianten)
                    if (!string.IsNullOrEmpty(variante.Number))
                    {
                        WriteStartElement("Variante");
                        WriteString("Number", variante.Number);
                        WriteString("Bezeichnung", variante.Bezeichnung);
                        WriteEndElement();
                    }
                WriteEndElement();
            }

            WriteEndElement();
        }
        WriteEndElement();
    }

    /// <summary>
    /// Kenndaten is always written, even when its fields are empty; only the B2063 and GAEB
    /// sub-blocks skip themselves when empty.
    /// </summary>
    private void WriteKenndaten(LvKenndaten kd)
    {
        WriteStartElement("Kenndaten");
        WriteString("LVCode", kd.LvCode);
        WriteString("Vorhaben", kd.Vorhaben);
        WriteString("LVBezeichnung", kd.LvBezeichnung);
        WriteFormattedText("Notiz", kd.Notiz);
        // The ContactSaver shares this saver's writer, so the three companies and then the three
        // persons appear inline inside Kenndaten in this order.
        using (var contactSaver = new ContactSaver(FilePath, GetWriter()))
        {
            contactSaver.WriteFirma(kd.AuftraggeberFirma, "AuftraggeberCompany");
            contactSaver.WriteFirma(kd.VergebendeStelleFirma, "VergebendeStelleCompany");
            contactSaver.WriteFirma(kd.LvErstellerFirma, "LVErstellerCompany");
            contactSaver.WritePerson(kd.AuftraggeberPerson, "AuftrageberPerson");
            contactSaver.WritePerson(kd.VergebendeStellePerson, "VergebendeStellePerson");
            contactSaver.WritePerson(kd.LvErstellerPerson, "LVErstellerPerson");
        }
        WriteOldKenndaten(kd.B2063Data);
        WriteGaebKenndaten(kd.GaebData);
        WriteAvaDateTime("BearbeitungsstandDate", kd.BearbeitungsstandDate);
        WriteEnum("Angebotsbezug", kd.Angebotsbezug);
        WriteAvaDateTime("PreisbasisDate", kd.PreisbasisDate);
        WriteAvaDateTime("AngebotsfristDate", kd.AngebotsfristDate);
        WriteInt("BieterNr", kd.Bieternummer);
        WriteInt("Zusatzangebotsnummer", kd.ZusatzangebotsNumber);
        WriteString("Auftragcode", kd.AuftragCode);
        // The braces only group the five discount flags visually; all five flags are always
        // written inside AllowedDiscounts.
        WriteStartElement("AllowedDiscounts");
        {
            WriteBool("LV", kd.AllowedDiscounts.OnLv);
            WriteBool("HG", kd.AllowedDiscounts.OnHg);
            WriteBool("OG", kd.AllowedDiscounts.OnOg);
            WriteBool("LG", kd.AllowedDiscounts.OnLg);
            WriteBool("ULG", kd.AllowedDiscounts.OnUlg);
        }
        WriteEndElement();
        WriteEndElement();
    }

    private void WriteOldKenndaten(ProjektInfoB2063 b2063Data)
    {
        // Returns without writing anything when the B2063 data is empty, so the B2063Data element
        // is absent.
        if (b2063Data.IsEmpty()) return;
        WriteStartElement("B2063Data");
        WriteMultilineString("Ausschreiber", b2063Data.Ausschreiber);
        WriteAvaDateTime("AusschreiberDate", b2063Data.AusschreiberDate);
        WriteString("Auftragsbezeichnung", b2063Data.Auftragsbezeichnung);
        WriteMultilineString("Bauvorhaben", b2063Data.Bauvorhaben);
        WriteMultilineString("Planer", b2063Data.Planer);
        WriteAvaDateTime("PlanerDate", b2063Data.PlanerDate);
        WriteMultilineString("Bieter", b2063Data.Bieter);
        WriteAvaDateTime("BieterDate", b2063Data.BieterDate);
        WriteString("BieterNr", b2063Data.BieterNummer);
        WriteString("Alternativangebot", b2063Data.Alternativangebot);
        WriteBool("WritePreisbasis", b2063Data.WritePreisbasis);
        WriteEndElement();
    }

    private void WriteGaebKenndaten(ProjektInfoGaeb gaebData)
    {
        // Skips the whole GaebData element when the data is empty; several of the parts inside it
        // are also filtered one by one below.
        if (gaebData.IsEmpty()) return;
        WriteStartElement("GaebData");
        WriteString("ProjectName", gaebData.ProjektName);
        // All() returns true for an empty list, so an empty CPV list and a list of only empty
        // entries are both left out.
        if (!gaebData.CpvList.All(cpv => cpv.IsEmpty()))
            // only write non empty cpv list
            WriteCpvList(gaebData.CpvList);
        WriteFormattedText("ProjectDescription", gaebData.ProjektBeschreibung);
        if (!gaebData.VergabeInfo.IsEmpty())
            WriteGaebVergabeinfo(gaebData.VergabeInfo);
        // Each contact part is written only when it has content. Bedarfstraeger is written as a
        // whole once any of its entries has content, and each non-empty Ausfuehrungsort becomes
        // its own element.
        using (var contactSaver = new ContactSaver(FilePath, GetWriter()))
        {
            if (!gaebData.Auftraggeber.IsEmpty())
                contactSaver.WriteGaebAuftraggeber(gaebData.Auftraggeber);
            if (!gaebData.Bedarfstraeger.All(bt => bt.IsEmpty()))
                contactSaver.WriteGaebBedarfstraeger(gaebData.Bedarfstraeger);
            if (!gaebData.Bieter.IsEmpty())
                contactSaver.WriteGaebBieter(gaebData.Bieter);
            foreach (var ausfuehrungsort in gaebData.Ausfuehrungsorte)
                if (!ausfuehrungsort.IsEmpty())
                    contactSaver.WriteSiteGaeb("Ausfuehrungsort", ausfuehrungsort);
            if (!gaebData.Benachrichtungsort.IsEmpty())
                contactSaver.WriteSiteGaeb("Benachrichtungsort", gaebData.Benachrichtungsort);
        }
        WriteString("Currency", gaebData.Currency);
        WriteBool("EnableBieterKommentar", gaebData.EnableBieterKommentar);
        WriteBool("EnableNebenangebot", gaebData.EnableNebenangebot);
        WriteFormattedText("Zusatztext", gaebData.ZusatzText);
        WriteEndElement();
    }

    /// <summary>
    /// Callers only reach this method after checking that at least one entry has content, so
    /// CpvList gets at least one Cpv child; empty entries are skipped.
    /// </summary>
    private void WriteCpvList(CommonProcurementVocabularyCollection gaebDataCpvList)
    {
        WriteStartElement("CpvList");
        foreach (var cpv in gaebDataCpvList)
            if (!cpv.IsEmpty())
            {
                WriteStartElement("Cpv");
                WriteString("Number", cpv.Number);
                WriteString("Text", cpv.Text);
                WriteEndElement();
            }
        WriteEndElement();
    }

    /// <summary>
    /// Writes the GAEB award data. Date fields go through WriteAvaDateTime, and the two guarantee
    /// amounts use six decimal places while Skonto uses three.
    /// </summary>
    private void WriteGaebVergabeinfo(VergabeinformationGaeb gaebVergabeInfo)
    {
        WriteStartElement("Vergabeinfo");
        WriteString("LvGuid", gaebVergabeInfo.LvGuid);
        WriteEnum("VergabeArt", gaebVergabeInfo.VergabeArt);
        WriteEnum("VergabeArtSpezial", gaebVergabeInfo.VergabeArtSpezial);
        WriteString("Currency", gaebVergabeInfo.Currency);
        WriteAvaDateTime("AngebotsDate", gaebVergabeInfo.Angebotsdatum);
        WriteAvaDateTime("EroeffnungsterminDate", gaebVergabeInfo.Eroeffnungstermin);
        WriteAvaDateTime("ZuschlagsfristDate", gaebVergabeInfo.Zuschlagsfrist);
        WriteString("Abgabeort", gaebVergabeInfo.Abgabeort);
        WriteAvaDateTime("AusfuehrungsBeginnDate", gaebVergabeInfo.AusfuehrungBeginn);
        WriteAvaDateTime("AusfuehrungsEndeDate", gaebVergabeInfo.AusfuehrungEnde);
        WriteString("Auftragsnummer", gaebVergabeInfo.Auftragsnummer);
        WriteAvaDateTime("AuftragsDate", gaebVergabeInfo.Auftragsdatum);
        WriteString("Abnahmeart", gaebVergabeInfo.Abnahmeart);
        WriteAvaDateTime("AbnahmeDate", gaebVergabeInfo.Abnahmedatum);
        WriteInt("GewaehrleistungDauer", gaebVergabeInfo.GewaehrleistungDauer);
        WriteEnum("GewaehrleistungZeitEinheit", gaebVergabeInfo.GewaehrleistungZeitEinheit);
        WriteAvaDateTime("GewaehrleistungEnde", gaebVergabeInfo.GewaehrleistungEnde);
        WriteDecimal("Ausfuehrungsbuergschaft", gaebVergabeInfo.Ausfuehrungsbuergschaft, 6);
        WriteDecimal("Abrechnungsbuergschaft", gaebVergabeInfo.Abrechnungsbuergschaft, 6);
        WriteDecimal("Skonto", gaebVergabeInfo.Skonto, 3);
        WriteEndElement();
    }

    /// <summary>
    /// Always written; the award type is stored by its Name rather than as an enum value.
    /// </summary>
    private void WriteVergabebestimmungen(Vergabebestimmungen vb)
    {
        WriteStartElement("Vergabebestimmungen");
        WriteString("Art", vb.Art.Name);
        WriteAvaDateTime("Bekanntmachtung", vb.Bekanntmachtung);
        WriteAvaDateTime("Eroeffnungstermin", vb.Eroeffnungstermin);
        WriteAvaDateTime("Zuschlagsfrist", vb.Zuschlagsfrist);
        WriteEndElement();
    }

    /// <summary>
    /// A null or empty collection produces no Leistungsteile element.
    /// </summary>
    public static void WriteLeistungsteile(XmlWriter writer, LeistungsteilCollection leistungsteile)
    {
        if (leistungsteile != null && leistungsteile.Count > 0)
        {
            writer.WriteStartElement("Leistungsteile");
            foreach (var lt in leistungsteile)
            {
                writer.WriteStartElement("Leistungsteil");
                WriteInt(writer, "Number", lt.Number);
                WriteString(writer, "Bezeichnung", lt.Bezeichnung);
                WriteWarenkorbZuordnungArray(writer, lt);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
    }

    /// <summary>
    /// Mapping entries are written directly inside the surrounding Leistungsteil element with no
    /// wrapper; Abminderung is kept to two decimals.
    /// </summary>
    private static void WriteWarenkorbZuordnungArray(XmlWriter writer, Leistungsteil element)
    {
        foreach (var x in element.WarenkorbZ)
        {
            writer.WriteStartElement("WarenkorbMapping");
            WriteEnum(writer, "Type", x.Type);
            WriteString(writer, "Bezeichnung", x.Bezeichnung);
            WriteDecimal(writer, "Abminderung", x.Abminderung, 2);
            WriteString(writer, "Kategorie", x.Kategorie);
            writer.WriteEndElement();
        }
    }

    /// <summary>
    /// The key attribute has to be written immediately after the start element, because XmlWriter
    /// does not allow attributes once child content has been written.
    /// </summary>
    public static void WriteZusatzpositionen(XmlWriter writer, PositionstextCollection positionstextCol)
    {
        if (positionstextCol != null && positionstextCol.Count > 0)
        {
            writer.WriteStartElement("Zusatzpositionen");
            foreach (var zusatzposition in positionstextCol)
            {
                writer.WriteStartElement("Positionstext");
                writer.WriteAttributeString("key", zusatzposition.TextIndex);
                PositionstextSaver.WritePositionstext(writer, zusatzposition);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
    }

    /// <summary>
    /// Same layout as WriteZusatzpositionen, but under a ZusatzpositionenTrashBin wrapper, so the
    /// discarded texts stay separate from the active ones.
    /// </summary>
    public static void WriteZusatzpositionenTrashBin(XmlWriter writer, PositionstextCollection positionstextCol)
    {
        if (positionstextCol != null && positionstextCol.Count > 0)
        {
            writer.WriteStartElement("ZusatzpositionenTrashBin");
            foreach (var zusatzposition in positionstextCol)
            {
                writer.WriteStartElement("Positionstext");
                writer.WriteAttributeString("key", zusatzposition.TextIndex);
                PositionstextSaver.WritePositionstext(writer, zusatzposition);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
    }
    /// <summary>
    /// Writes the text index first through PositionstextSaver, then the group numbers only when the
    /// groups are set, and Mehrfachkennzahl in every case. Project positions and export-map entries
    /// both use this format.
    /// </summary>
    public static void WritePositionsIndex(XmlWriter writer, PositionsIndexClass pi)
    {
        PositionstextSaver.WriteTextIndex(writer, pi);
        if (pi.Hauptgruppe != null)
            WriteString(writer, "Hauptgruppe", pi.Hauptgruppe.Nummer);
        if (pi.Obergruppe != null)
            WriteString(writer, "Obergruppe", pi.Obergruppe.Nummer);
        WriteString(writer, "Mehrfachkennzahl", pi.Mehrfachkennzahl);
    }

    /// <summary>
    /// Skips only an empty collection. If every price in it is empty, an empty ProjektSchaetzpreise
    /// element is still written.
    /// </summary>
    private void WriteProjektZPreise()
    {
        if (_p.ProjektSchaetzpreise.Count == 0)
            return;
        // The wrapper element is opened on this saver while the prices are written by PreisSaver;
        // this nests correctly because both use the writer returned by GetWriter.
        using (var writer = new PreisSaver(FilePath, GetWriter()))
        {
            WriteStartElement("ProjektSchaetzpreise");
            foreach (var s in _p.ProjektSchaetzpreise.Where(sp => !sp.IsEmpty()))
                writer.WriteSchaetzpreis(s);
            WriteEndElement();
        }
    }

    /// <summary>
    /// Only LeistungsPosition entries are written, with PosIndex as the key attribute. Other entry
    /// types are skipped, so a list without any of them still produces an empty Projektpositionen
    /// element.
    /// </summary>
    private void WriteProjektpositionen()
    {
        var col = _p.Positions;
        if (col != null && col.Count > 0)
        {
            WriteStartElement("Projektpositionen");
            foreach (var t in _p.Positions)
            {
                if (t is LeistungsPosition leistungspos)
                {
                    WriteStartElement("Projektposition", "key", leistungspos.PosIndex);
                    WriteLeistungsposition(leistungspos);
                    WriteEndElement();
                }
            }
            WriteEndElement();
        }
    }

    /// <summary>
    /// Writes one position's fields in a fixed order, with the position index wrapped in its own
    /// PositionsIndex element.
    /// </summary>
    private void WriteLeistungsposition(LeistungsPosition lp)
    {
        WriteStartElement("PositionsIndex");
        WritePositionsIndex(GetWriter(), lp);
        WriteEndElement();
        // The position's ContentId is stored under the element name AlternativeText.
        WriteInt("AlternativeText", lp.ContentId);
        WriteString("Stichwort", lp.Stichwort);
        if (!string.IsNullOrEmpty(lp.Stichwortluecke))
            WriteString("Stichwortluecke", lp.Stichwortluecke);
        // Positions without a set unit skip the whole block of quantity, kind, flags,
        // Leistungsteil, Kostengruppe and tax id; for such a position only the index, the
        // keywords, the notes and the fields after this block are written.
        if (EinheitClass.IsSet(lp.Einheit))
        {
            WriteEinheit(lp.Einheit);
            WriteMenge(GetWriter(), lp.Menge);
            WritePosArt(lp);
            WriteString("Zuordnungszeichen", lp.Zuordnungszeichen);
            WriteString("Variante", lp.Variante);
            WriteBool("isWesentlicheposition", lp.IsWesentlichePosition);
            WriteBool("isGarantieposition", lp.IsGarantiePosition);
            WriteBool("isRegieposition", lp.IsRegiePosition);
            WriteString("Leistungsteil", lp.Leistungsteil);
            WriteString("Kostengruppe", lp.Kostengruppe);
            WriteInt("Steuerkennzahl", lp.TaxId);
        }
        WriteBool("Seitenvorschub", lp.Seitenvorschub);
        WriteFormattedText("Notiz", lp.Notiz);
        var alternatives = lp.AltPosInfo;
        // Alternatives, gaps and variables are each written only when their list exists and has
        // entries.
        if (alternatives != null && alternatives.Count > 0)
            WriteAltPosInfo(lp.AltPosInfo);
        PositionslueckenList posluecken = lp.Positionsluecken;
        if (posluecken != null && posluecken.Count > 0)
            LueckenSaver.WritePositionsluecken(GetWriter(), lp.Positionsluecken);
        VariableCollection varcol = lp.Variables;
        if (varcol != null && varcol.Count > 0)
            VariableSaver.WriteVariables(GetWriter(), lp.Variables);
        // Both dates are written whether or not they are set; WriteAvaDateTime receives them
        // unchanged.
        WriteAvaDateTime("StartDatum", lp.BzpStartDate);
        WriteAvaDateTime("EndDatum", lp.BzpEndDate);
        // Each referenced element becomes its own ReferencedElement entry holding only the
        // element's Index.
        if (lp.ReferencedElements != null)
            foreach (var element in lp.ReferencedElements)
                WriteString("ReferencedElement", element.Index);
    }

    /// <summary>
    /// The Menge element is always written, even with no entries. Each value keeps three decimals,
    /// and a missing calc group or price group is written as an empty string, so both elements are
    /// present in every entry.
    /// </summary>
    public static void WriteMenge(XmlWriter writer, MengeClass m)
    {
        writer.WriteStartElement("Menge");
        foreach (var menge in m.Entries)
        {
            writer.WriteStartElement("MengenEntry");
            WriteDecimal(writer, "Value", menge.Value, 3);
            WriteEnum(writer, "Type", menge.Type);
            WriteString(writer, "CalcGroup", menge.CalcGroup?.Index ?? "");
            WriteString(writer, "PriceGroup", menge.PriceGroup?.GetIndex() ?? "");
            writer.WriteEndElement();
        }
        writer.WriteEndElement();
    }

    private void WritePosArt(LeistungsPosition lp)
    {
        // The position kind is stored by its Name.
        WriteString("PosArt", lp.Art.Name);
    }

    /// <summary>
    /// An entry with HasSetAlternativeMenge false and IsTurnedOn true carries no information. For
    /// entries (false, true), (true, true) and (false, false) only the second and third are
    /// written, and only the third gets an IsTurnedOn element.
    /// </summary>
    private void WriteAltPosInfo(PositionAlternativeCollection altPosInfo)
    {
        // only write if at least one element is not default object
        if (altPosInfo.Any(pa => pa.HasSetAlternativeMenge || !pa.IsTurnedOn))
        {
            WriteStartElement("AltPosInfoCollection");
            foreach (var altPosInfoElement in altPosInfo)
            {
                // only write if element is not default object
                if (!altPosInfoElement.HasSetAlternativeMenge && altPosInfoElement.IsTurnedOn)
                    continue;

                WriteStartElement("AltPosInfo");
                WriteString("Variante", altPosInfoElement.CalcGroupString);
                WriteBool("HasSetAlternativeMenge", altPosInfoElement.HasSetAlternativeMenge);
                if (!altPosInfoElement.IsTurnedOn)
                    WriteBool("IsTurnedOn", altPosInfoElement.IsTurnedOn, true);
                WriteEndElement();
            }
            WriteEndElement();
        }
    }

    /// <summary>
    /// A null or empty collection produces no Auswertungskennzeichen element; each entry is written
    /// by name and number.
    /// </summary>
    public static void WriteAkzList(XmlWriter writer, AuswertungsKennZeichenCollection auswertungsKennZeichenCol)
    {
        if (auswertungsKennZeichenCol != null && auswertungsKennZeichenCol.Count > 0)
        {
            writer.WriteStartElement("Auswertungskennzeichen");
            foreach (var akz in auswertungsKennZeichenCol)
            {
                writer.WriteStartElement("Akz");
                WriteString(writer, "Name", akz.Bezeichnung);
                WriteString(writer, "Number", akz.Number);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }
    }

    /// <summary>
    /// Each inserted element is keyed by its base element's Index. The Hauptgruppe is taken from
    /// the Obergruppe's parent rather than stored separately, so it is left out whenever either
    /// link is missing.
    /// </summary>
    private void WriteInsertedElements()
    {
        if (_p.InsertedElementCol == null || _p.InsertedElementCol.Count <= 0)
            return;
        WriteStartElement("InsertedElemente");
        foreach (var insertedElement in _p.InsertedElementCol)
        {
            WriteStartElement("InsertedElement", "Key", insertedElement.BaseElement.Index);
            if (insertedElement.Obergruppe != null && insertedElement.Obergruppe.HauptgruppeParent != null)
                WriteString("Hauptgruppe", insertedElement.Obergruppe.HauptgruppeParent.Nummer);
            if (insertedElement.Obergruppe != null)
                WriteString("Obergruppe", insertedElement.Obergruppe.Nummer);
            WriteDecimal("Menge", insertedElement.Menge, 3);
            WriteEndElement();
        }
        WriteEndElement();
    }

    /// <summary>
    /// Each export entry records the norm used and two position indices, New and Original, both in
    /// the WritePositionsIndex format.
    /// </summary>
    private void WriteExportMap()
    {
        if (_p.ExportMap == null || _p.ExportMap.Count == 0)
            return;
        WriteStartElement("ExportMap");
        foreach (var expInfo in _p.ExportMap)
        {
            WriteStartElement("ExportInfo");
            WriteString("Norm", expInfo.UsedNorm.Name);
            WriteStartElement("New");
            WritePositionsIndex(GetWriter(), expInfo.PiNew);
            WriteEndElement();
            WriteStartElement("Original");
            WritePositionsIndex(GetWriter(), expInfo.PiOriginal);
            WriteEndElement();
            WriteEndElement();
        }
        WriteEndElement();
    }

    private void WriteTranslations()
    {
        // The section is skipped only when all four translation lists are empty. Because empty
        // items are filtered one by one below, a Translations element with no children can still
        // be written.
        if (
            _p.Translations == null || (
                _p.Translations.HgTranslation.Count == 0 &&
                _p.Translations.OgTranslation.Count == 0 &&
                _p.Translations.LuTranslation.Count == 0 &&
                _p.Translations.KtLuTranslation.Count == 0
            )) return;

        WriteStartElement("Translations");
        // Group names for Hauptgruppen and Obergruppen are written in the same shape and differ
        // only in the element name.
        foreach (TranslationGroup item in _p.Translations.HgTranslation)
            if (!item.IsEmpty())
            {
                WriteStartElement("TranslationHg");
                WriteString("Sprache", item.SprachId);
                WriteString("PosIndex", item.PosIndex.PosIndex);
                WriteString("BezeichnungTranslation", item.Bezeichnung);
                WriteEndElement();
            }

        foreach (TranslationGroup item in _p.Translations.OgTranslation)
            if (!item.IsEmpty())
            {
                WriteStartElement("TranslationOg");
                WriteString("Sprache", item.SprachId);
                WriteString("PosIndex", item.PosIndex.PosIndex);
                WriteString("BezeichnungTranslation", item.Bezeichnung);
                WriteEndElement();
            }

        // Gap translations are stored as formatted text, while the short-text gap translations
        // below are written as plain strings.
        foreach (var translationLuecke in _p.Translations.LuTranslation)
        {
            if (translationLuecke.IsEmpty()) continue;
            WriteStartElement("TranslationLuecke");
            WriteString("Index", translationLuecke.Index);
            WriteFormattedText("Text", translationLuecke.PosLuecke.Text);
            WriteEndElement();
        }

        foreach (var translationKurztextLuecke in _p.Translations.KtLuTranslation)
        {
            if (translationKurztextLuecke.IsEmpty()) continue;
            WriteStartElement("TranslationKurztextLuecke");
            WriteString("Index", translationKurztextLuecke.Index);
            WriteString("Text", translationKurztextLuecke.KurztextLuecke);
            WriteEndElement();
        }
        WriteEndElement();
    }

    /// <summary>
    /// Project-level variables use the same VariableSaver as position variables; no wrapper element
    /// is added here.
    /// </summary>
    private void WriteVariablen()
    {
        if (_p.Variables.Count == 0)
            return;

        VariableSaver.WriteVariables(GetWriter(), _p.Variables);
    }

    /// <summary>
    /// Local parameter lists are written by their own saver, which also receives the target path.
    /// </summary>
    private void WriteLocalParameterLists()
    {
        if (_p.LocalParameterLists.Count == 0)
            return;

        ParameterVariableSaver.WriteLocalParameterLists(GetWriter(), _p.LocalParameterLists, FilePath);
    }
}
