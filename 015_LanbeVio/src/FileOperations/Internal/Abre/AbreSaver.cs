/*
 * Writes an AbreProjectData object graph into an XML document through an XmlWriter. Run opens the
 * document, WriteAbreElements writes one root element, and Run then closes the document. Inside
 * the root, the inherited Write* helpers and static savers such as ProjectSaver, LbInfoSaver,
 * BieterSaver, MbSaver and LueckenSaver all write to the writer returned by GetWriter(), so the
 * order of the calls is the element order in the file. PreisSaver and ContactSaver are created
 * over that same writer for one section and disposed at its end. Some collections are left out
 * entirely when empty, while others always produce their container element.
 */
using System;
using System.Xml;
using LanbeVio.Config;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Abre.Mb;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Preis;
using LanbeVio.FileOperations.Internal.Contact;
using LanbeVio.FileOperations.Internal.Parameter;
using LanbeVio.FileOperations.Internal.Prices;
using LanbeVio.FileOperations.Internal.Project;
using LanbeVio.FileOperations.Internal.Spiegel;
using LanbeVio.FileOperations.Internal.Texts;

namespace LanbeVio.FileOperations.Internal.Abre
{
    public class AbreSaver : XmlSaver
    {
        /// <summary>
        /// Hands the path and writer to XmlSaver. The path comes back as FilePath, which is passed
        /// to LbInfoSaver, ParameterVariableSaver, PreisSaver and ContactSaver.
        /// </summary>
        public AbreSaver(string path, XmlWriter writer) : base(path, writer)
        {
        }

        /// <summary>
        /// Brackets WriteAbreElements with the document start and end. WriteAbreElements is
        /// internal and writes only the root element and its children, so another saver can embed
        /// this content in a document it already opened.
        /// </summary>
        public void Run(AbreProjectData abreData)
        {
            WriteStartDocument();
            WriteAbreElements(abreData);
            WriteEndDocument();
        }

        internal void WriteAbreElements(AbreProjectData abreData)
        {
            // Opens the root element and passes "Version" and "1.9" along with it. The
            // WriteEndElement at the end of this method closes it, so everything written in
            // between is nested inside the root.
            WriteStartElementWithProgramVersion("SYDANIX-AVA-Abrechnung", "Version", "1.9");
            WriteString("ProjectName", abreData.Id.Name, false);
            WriteString("LVName", abreData.Id.LeistungsverzeichnisName, false);

            // The static savers receive the shared writer, so their output lands at this point in
            // the sequence. Moving a call here moves its element in the file.
            ProjectSaver.WriteHauptgruppen(GetWriter(), abreData.Hauptgruppen);
            ProjectSaver.WriteObergruppen(GetWriter(), abreData.Obergruppen);
            LbInfoSaver.WriteLocalLbs(GetWriter(), abreData, FilePath);
            ProjectSaver.WriteAkzList(GetWriter(), abreData.AkzCol);
            WriteZusatzauftragCol(abreData.ZusatzauftragCol);
            ProjectSaver.WriteLeistungsteile(GetWriter(), abreData.Leistungsteile);
            WritePosCol(abreData.Positions);
            // Current and original prices use the same writer under different container names.
            // Each container is skipped when its collection is null or empty, so either may be
            // missing from the file.
            WritePreisCol("AbrePreise", abreData.AbrePreise);
            WritePreisCol("OriginalAbrePreise", abreData.OriginalAbrePreise);
            BieterSaver.WriteDiscountDictionary(GetWriter(), abreData.Discounts);
            WriteAzCol(abreData.AzCol);
            WriteLzCol(abreData.LzCol);
            WriteAmBlCol("AmBlCol", abreData.AmBlCol);
            WriteAbrechnungsMengen(abreData.AbrechnungsMengen);
            ProjectSaver.WriteZusatzpositionen(GetWriter(), abreData.Zusatzpositionen);
            ProjectSaver.WriteZusatzpositionenTrashBin(GetWriter(), abreData.ZusatzpositionenTrashBin);
            WriteKenndaten(abreData.Kenndaten);
            WriteUmrechnungsprozente(abreData.Umrechnungsprozente);
            WriteKostentraeger(abreData.KostentraegerCol);
            ParameterVariableSaver.WriteLocalParameterLists(GetWriter(), abreData.LocalParameterLists, FilePath);

            // The null-conditional operators pass null instead of throwing when no group or LB is
            // selected. What WriteString does with null is decided by the base class.
            WriteString("SelectedHg", abreData.SelectedHg?.Nummer, false);
            WriteString("SelectedOg", abreData.SelectedOg?.Nummer, false);
            WriteString("SelectedLb", abreData.SelectedLb?.Nummer, false);
            WriteString("SelectedZa", abreData.SelectedZa, false);

            WriteString("LastSelectedLz", abreData.LastSelectedLz, false);

            WriteEndElement();
        }

        /// <summary>
        /// Writes nothing at all, not even an empty container, when the collection is null or has
        /// no entries.
        /// </summary>
        private void WritePreisCol(string name, PositionPreisCollection ppCol)
        {
            if (ppCol == null || ppCol.Count == 0)
                return;

            WriteStartElement(name);

            // The PreisSaver shares this writer and FilePath and is disposed when the loop ends,
            // before the container element is closed.
            using (var preisSaver = new PreisSaver(FilePath, GetWriter()))
            {
                foreach (PositionPreis pp in ppCol)
                {
                    // Indexed prices go to the dedicated indexed writer, and every other
                    // PositionPreis goes to the plain one. Both kinds can therefore appear mixed
                    // inside one container.
                    if (pp is PositionPreisIndexed abrePreisIndexed)
                        preisSaver.WritePositionPreisIndexed(abrePreisIndexed);
                    else
                        preisSaver.WritePositionPreis(pp);
                }
            }

            WriteEndElement();
        }

        /// <summary>
        /// Skips the whole ZusatzauftragCol element for a null or empty collection. Otherwise it
        /// writes one Zusatzauftrag element per entry.
        /// </summary>
        private void WriteZusatzauftragCol(ZusatzAuftragCol zusatzauftragCol)
        {
            if (zusatzauftragCol == null || zusatzauftragCol.Count == 0)
                return;

            WriteStartElement("ZusatzauftragCol");

            foreach (Zusatzauftrag zusatzauftrag in zusatzauftragCol)
            {
                WriteStartElement("Zusatzauftrag");
                WriteInt("Number", zusatzauftrag.Number, false);
                WriteString("Title", zusatzauftrag.Title, false);
                WriteBool("Applied", zusatzauftrag.Applied, false);
                WriteBool("LockZusatzauftragMengen", zusatzauftrag.LockZusatzauftragMengen, false);
                // Reuses the AuftragsKenndaten writer under the element name "Kenndaten". This is
                // the same helper WriteKenndaten calls with "AuftragsKenndaten".
                WriteAuftragsKenndaten(zusatzauftrag.Kenndaten, "Kenndaten");
                WriteEnum("ZaTyp", zusatzauftrag.ZaTyp, false);

                WriteEndElement();
            }

            WriteEndElement();
        }

        /// <summary>
        /// A null Kenndaten object produces no element. Otherwise the fixed fields come first, then
        /// the contacts, then the currency and date fields.
        /// </summary>
        private void WriteKenndaten(AbreKenndaten kenndaten)
        {
            if (kenndaten == null)
                return;

            WriteStartElement("Kenndaten");
            WriteString("LvCode", kenndaten.LvCode, false);
            WriteString("Vorhaben", kenndaten.Vorhaben, false);
            WriteString("AuftragCode", kenndaten.AuftragCode, false);
            WriteAuftragsKenndaten(kenndaten.AuftragsKenndaten, "AuftragsKenndaten");

            // A single ContactSaver writes all eight contacts. Each Firma or Person is written
            // only when IsEmpty() returns false, so a reader must treat every contact element as
            // optional.
            using (var cSaver = new ContactSaver(FilePath, GetWriter()))
            {
                if (!kenndaten.AuftraggeberFirma.IsEmpty())
                    cSaver.WriteFirma(kenndaten.AuftraggeberFirma, "AuftraggeberFirma");
                if (!kenndaten.AuftraggeberPerson.IsEmpty())
                    cSaver.WritePerson(kenndaten.AuftraggeberPerson, "AuftraggeberPerson");

                if (!kenndaten.VergebendeStelleFirma.IsEmpty())
                    cSaver.WriteFirma(kenndaten.VergebendeStelleFirma, "VergebendeStelleFirma");
                if (!kenndaten.VergebendeStellePerson.IsEmpty())
                    cSaver.WritePerson(kenndaten.VergebendeStellePerson, "VergebendeStellePerson");

                if (!kenndaten.LvErstellerFirma.IsEmpty())
                    cSaver.WriteFirma(kenndaten.LvErstellerFirma, "LvErstellerFirma");
                if (!kenndaten.LvErstellerPerson.IsEmpty())
                    cSaver.WritePerson(kenndaten.LvErstellerPerson, "LvErstellerPerson");

                // The contractor company uses the element name "AuftragnehmerCompany", unlike the
                // "...Firma" names above. Any reader has to use this exact name.
                if (!kenndaten.AuftragnehmerFirma.IsEmpty())
                    cSaver.WriteFirma(kenndaten.AuftragnehmerFirma, "AuftragnehmerCompany");
                if (!kenndaten.AuftragnehmerPerson.IsEmpty())
                    cSaver.WritePerson(kenndaten.AuftragnehmerPerson, "AuftragnehmerPerson");
            }

            WriteString("Currency", kenndaten.Currency, false);
            WriteEnum("Angebotsbezug", kenndaten.Angebotsbezug, false);
            WriteAvaDateTime("AngebotsfristDate", kenndaten.AngebotsfristDate, false);
            WriteAvaDateTime("PreisbasisDate", kenndaten.PreisbasisDate, false);

            WriteEndElement();
        }

        /// <summary>
        /// Has no null check and always writes the element under the name the caller supplies. Both
        /// callers pass their Kenndaten object straight through.
        /// </summary>
        private void WriteAuftragsKenndaten(AuftragsKenndaten kenndaten, string name)
        {
            WriteStartElement(name);
            WriteFormattedText("Notiz", kenndaten.Notiz);
            WriteString("LvBezeichnung", kenndaten.LvBezeichnung, false);
            WriteAvaDateTime("BearbeitungsstandDate", kenndaten.BearbeitungsstandDate, false);
            WriteEndElement();
        }

        /// <summary>
        /// An empty list writes nothing. The collection is not checked for null.
        /// </summary>
        private void WriteKostentraeger(KostentraegerCollection ktList)
        {
            if (ktList.Count == 0)
                return;

            WriteStartElement("KostentraegerList");

            foreach (Kostentraeger kt in ktList)
            {
                WriteStartElement("Kostentraeger");
                WriteString("Name", kt.Name, false);
                WriteString("ShortName", kt.ShortName, false);
                // The overall percentage is written first. Each AKZ-specific override then follows
                // as its own Key/Value element. All amounts and percentages in this file pass 2 as
                // the third argument of WriteDecimal, while IstMenge passes 4.
                WriteDecimal("Percentage", kt.Percentage.Value, 2, false);
                foreach (var kvp in kt.Percentage.AkzSpecificValue)
                {
                    WriteStartElement("PercentageAkzSpecificValue");
                    WriteString("Key", kvp.Key, false);
                    WriteDecimal("Value", kvp.Value, 2, false);
                    WriteEndElement();
                }

                // Writes one UserData element per invoice entry of the cost bearer. Its index is
                // written under the name "Rechnung".
                foreach (KostentraegerRechnungUserData rech in kt.UserData)
                {
                    WriteStartElement("UserData");
                    WriteString("Rechnung", rech.Index, false);
                    WriteString("RechnungsnummerExtern", rech.RechnungsnummerExtern, false);
                    WriteAvaDateTime("RechnungsDatum", rech.RechnungsDatum, false);
                    WriteDecimal("RechnungsSum", rech.RechnungsSum, 2, false);
                    WriteDecimal("AngewiesenSum", rech.AngewiesenSum, 2, false);
                    WriteDecimal("Sicherstellung", rech.Sicherstellung, 2, false);
                    WriteDecimal("Ruecklass", rech.Ruecklass, 2, false);
                    WriteEndElement();
                }

                WriteEndElement();
            }

            WriteEndElement();
        }

        /// <summary>
        /// Always writes the AbrechnungsMengen container, even when it has no collections, and
        /// writes one MengenEntryCol per AZ collection.
        /// </summary>
        private void WriteAbrechnungsMengen(AbrechnungsMengen mengenEntries)
        {
            WriteStartElement("AbrechnungsMengen");

            foreach (AzMengenEntryCol azMengenEntryCol in mengenEntries)
            {
                WriteMengenEntryCol(azMengenEntryCol);
            }

            WriteEndElement();
        }

        /// <summary>
        /// The header values AzIndex, AmBlNumber and AmBlName are written before the entries are
        /// filtered. A collection whose entries are all empty therefore still yields a
        /// MengenEntryCol element with just its header.
        /// </summary>
        private void WriteMengenEntryCol(AzMengenEntryCol azMengenEntryCol)
        {
            WriteStartElement("MengenEntryCol");
            WriteString("AzIndex", azMengenEntryCol.Index, false);
            WriteString("AmBlNumber", azMengenEntryCol.AmBlNumber, false);
            WriteString("AmBlName", azMengenEntryCol.AmBlName, false);

            foreach (AzMengenEntry entry in azMengenEntryCol)
            {
                // Entries that report IsEmpty() are dropped, so entry counts in the file can be
                // lower than in memory.
                if (!entry.IsEmpty())
                    WriteMengenEntry(entry);
            }

            WriteEndElement();
        }

        /// <summary>
        /// A null AzIndex, Lz or Akz is replaced with "", so these elements are always written with
        /// an empty value instead of receiving null. PosRef has no such guard.
        /// </summary>
        private void WriteMengenEntry(AzMengenEntry azMengenEntryOld)
        {
            WriteStartElement("MengenEntry");
            WriteString("PosIndex", azMengenEntryOld.PosRef.Index, false);
            WriteString("SourceAzIndex", azMengenEntryOld.AzIndex ?? "", false);
            // Quantities pass 4 as the third argument, unlike the 2 used for amounts elsewhere in
            // this file.
            WriteDecimal("IstMenge", azMengenEntryOld.IstMenge, 4, false);
            WriteString("Lz", azMengenEntryOld.Lz?.GetIndex() ?? "", false);
            WriteString("Akz", azMengenEntryOld.Akz?.GetIndex() ?? "", false);
            WriteEndElement();
        }

        /// <summary>
        /// Always writes the container. Only AbrePosition instances are written, and any other
        /// Position in the collection is left out without notice.
        /// </summary>
        private void WritePosCol(PositionCollection posCollection)
        {
            WriteStartElement("PositionsCol");

            foreach (Position pos in posCollection)
            {
                if (pos is AbrePosition abrePos)
                    WritePos("Position", abrePos);
            }

            WriteEndElement();
        }

        private void WritePos(string name, AbrePosition pos)
        {
            WriteStartElement(name);
            // The positions index gets its own wrapper element, and ProjectSaver fills in its
            // content.
            WriteStartElement("PositionsIndex");
            ProjectSaver.WritePositionsIndex(GetWriter(), pos);
            WriteEndElement(); // PositionsIndex

            WriteString("Stichwort", pos.Stichwort, false);
            WriteString("Stichwortluecke", pos.Stichwortluecke, false);

            // Unit, quantity, kind, flags, tax id, estimated target quantity and Leistungsteil are
            // written only when a unit is set. A position without a unit keeps just its index,
            // Stichwort texts, gaps, tags and custom-insert flag.
            if (EinheitClass.IsSet(pos.Einheit))
            {
                WriteEinheit(pos.Einheit);
                ProjectSaver.WriteMenge(GetWriter(), pos.Menge);
                WriteString("Art", pos.Art.Name, false);
                WriteBool("IsWesentlichePosition", pos.IsWesentlichePosition, false);
                WriteBool("IsGarantiePosition", pos.IsGarantiePosition, false);
                WriteBool("IsRegieposition", pos.IsRegiePosition, false);
                WriteInt("TaxId", pos.TaxId, false);
                // SollMengeEstimated is omitted when it has no value, so a reader must treat the
                // missing element as null.
                if (pos.SollMengeEstimated.HasValue)
                {
                    WriteDecimal("SollMengeEstimated", pos.SollMengeEstimated.Value, 2, false);
                }
                WriteString("Leistungsteil", pos.Leistungsteil, false);
            }

            // The property pattern checks for null and a positive count in one test. The gaps
            // element is written only when at least one gap exists.
            if (pos.Positionsluecken is { Count: > 0 })
            {
                LueckenSaver.WritePositionsluecken(GetWriter(), pos.Positionsluecken);
            }

            WriteIntList("AuftragTags", pos.AuftragTags, "Auftrag", false);
            WriteBool("IsCustomInsert", pos.IsCustomInsert, false);
            WriteEndElement(); // Position
        }

        private void WriteAmBlCol(string tag, AbreAmBlCollection amBlCollection)
        {
            WriteStartElement(tag);

            foreach (var abrMb in amBlCollection.GetListBySortId())
            {
                if (abrMb.AutoGenerated)
                    continue;

                WriteStartElement("AbreMb");

                // Each Mengenberechnung goes through WriteMbElement, which writes nothing when the
                // calculation has no lines. Either element may therefore be missing.
                WriteMbElement("Hilfsberechnung", abrMb.Hilfsberechnung);
                WriteMbElement("AmBl", abrMb.AmBr);
                WriteString("AzIndex", abrMb.Az.Index, false);
                WriteString("AmBlNumber", abrMb.AmBlNumber, false);
                WriteString("AmBlName", abrMb.AmBlName, false);
                WriteString("EditMode", abrMb.EditMode.Name, false);
                WriteBool("ValidationComplete", abrMb.ValidationComplete, false);

                WriteEndElement(); // AbreMb
            }

            WriteEndElement(); // AmBlCol
        }

        /// <summary>
        /// Always writes AzCol. Each Az entry holds its dates, its global auxiliary calculation,
        /// its comment, at most one main invoice and its additional invoices.
        /// </summary>
        private void WriteAzCol(AuswertungsZeitraumCollection azCollection)
        {
            WriteStartElement("AzCol");

            foreach (AuswertungsZeitraum az in azCollection)
            {
                WriteStartElement("Az");
                WriteString("AzIndex", az.Index, false);
                WriteAvaDateTime("StartDate", az.StartDate, false);
                WriteAvaDateTime("EndDate", az.EndDate, false);
                WriteMbElement("Hilfsberechnung", az.GlobalHilfsberechnung);
                WriteFormattedText("Comment", az.Comment);

                // The Schlussrechnung test comes before the general case, so such an invoice is
                // written as Schlussrechnung without an ArNumber. Any other non-null value is
                // written as Abschlagsrechnung. A null value writes neither element.
                if (az.Abschlagsrechnung is Schlussrechnung sr)
                {
                    WriteSchlussrechnung(sr);
                }
                else if (az.Abschlagsrechnung != null)
                {
                    WriteAbschlagsrechnung(az.Abschlagsrechnung);
                }

                WriteEinzelrechnungList(az.AdditionalRechnungen);

                WriteEndElement(); // Az
            }

            WriteEndElement(); // AzCol
        }

        /// <summary>
        /// An empty collection writes no EinzelrechnungList element.
        /// </summary>
        private void WriteEinzelrechnungList(RechnungCollection rechnungen)
        {
            if (rechnungen.Count > 0)
            {
                WriteStartElement("EinzelrechnungList");

                foreach (Rechnung er in rechnungen)
                {
                    // Dispatch tests Regierechnung, then Einzelrechnung, then Teilschlussrechnung.
                    // A Rechnung matching none of these types is skipped, and a value matching
                    // several goes to the first branch that matches.
                    if (er is Regierechnung rr)
                        WriteRegierechnung(rr);
                    else if (er is Einzelrechnung erech)
                        WriteEinzelrechnung(erech);
                    else if (er is Teilschlussrechnung tsr)
                        WriteTeilschlussrechnung(tsr);
                }

                WriteEndElement();
            }
        }

        /// <summary>
        /// Einzel- and Regierechnung both write their AmBl collection under "AmBlEzCol". They
        /// differ only in their wrapper name and number element, and the shared invoice fields
        /// follow from WriteRechnungContent.
        /// </summary>
        private void WriteEinzelrechnung(Einzelrechnung er)
        {
            WriteStartElement("Einzelrechnung");
            WriteInt("ErNumber", er.ErNumber, false);
            WriteAmBlCol("AmBlEzCol", er.AmBlEzCollection);
            WriteRechnungContent(er);
            WriteEndElement();
        }

        private void WriteRegierechnung(Regierechnung rr)
        {
            WriteStartElement("Regierechnung");
            WriteInt("RrNumber", rr.RrNumber, false);
            WriteAmBlCol("AmBlEzCol", rr.AmBlEzCollection);
            WriteRechnungContent(rr);
            WriteEndElement();
        }

        /// <summary>
        /// Only the main invoice types carry an ArNumber. Schlussrechnung writes just the shared
        /// content.
        /// </summary>
        private void WriteAbschlagsrechnung(Abschlagsrechnung ar)
        {
            WriteStartElement("Abschlagsrechnung");
            WriteInt("ArNumber", ar.ArNumber, false);
            WriteRechnungContent(ar);
            WriteEndElement();
        }

        private void WriteSchlussrechnung(Schlussrechnung sr)
        {
            WriteStartElement("Schlussrechnung");
            WriteRechnungContent(sr);
            WriteEndElement();
        }

        private void WriteTeilschlussrechnung(Teilschlussrechnung tsr)
        {
            WriteStartElement("Teilschlussrechnung");
            WriteInt("TsrNumber", tsr.TsrNumber, false);
            WriteInt("ArNumber", tsr.ArNumber, false);
            WriteBool("AllesModus", tsr.AllesModus, false);

            // Each pair becomes its own repeated element: "AkzPairs", "PosIndexPairs" or
            // "LzPairs". A list with no pairs writes no elements.
            foreach (var pair in tsr.AkzPairs)
            {
                WriteTuple("AkzPairs", new Tuple<string, string>(pair.Item1, pair.Item2));
            }

            foreach (var pair in tsr.PosIndexPairs)
            {
                WriteTuple("PosIndexPairs", new Tuple<string, string>(pair.Item1, pair.Item2));
            }

            foreach (var pair in tsr.LzPairs)
            {
                WriteTuple("LzPairs", new Tuple<string, string>(pair.Item1, pair.Item2));
            }

            // Key, Netto, Brutto and Skonto are written flat inside one container without a
            // per-entry wrapper. For two entries the sequence is Key, Netto, Brutto, Skonto, Key,
            // Netto, Brutto, Skonto, so a reader must group them by position.
            if (tsr.ZugeordneteBetraege.Count > 0)
            {
                WriteStartElement("ZugeordneteBetraege");

                foreach (var kvp in tsr.ZugeordneteBetraege)
                {
                    WriteString("Key", kvp.Key, false);
                    WriteDecimal("Netto", kvp.Value.Netto, 2, false);
                    WriteDecimal("Brutto", kvp.Value.Brutto, 2, false);
                    WriteDecimal("Skonto", kvp.Value.Skonto, 2, false);
                }

                WriteEndElement();
            }

            // The shared invoice content follows the type-specific fields, the same as in the
            // other invoice writers.
            WriteRechnungContent(tsr);
            WriteEndElement();
        }

        /// <summary>
        /// Holds the fields common to every invoice type, written in a fixed order. Status,
        /// identifiers, settings, surcharges, Skonto data, cumulative and current amounts, approved
        /// amounts and the header text block follow one another.
        /// </summary>
        private void WriteRechnungContent(Rechnung r)
        {
            WriteEnum("RechnungsStatus", r.RechnungsStatus, false);
            WriteInt("Id", r.Id, false);
            WriteString("Currency", r.Currency, false);
            WriteAvaDateTime("Rechnungsdatum", r.Rechnungsdatum, false);
            WriteString("RechnungsNumber", r.RechnungsNumberInternal, false);
            WriteString("RechnungsNumberExternal", r.RechnungsNumberExternal, false);
            WriteMultilineString("Kommentar", r.Kommentar);
            WriteEnum("RuecklassCalc", r.Settings.Ruecklass, false);
            // This is the only WriteDecimal call in WriteRechnungContent that passes true as the
            // last argument. Every other field here passes false.
            WriteDecimal("RuecklassPercentage", r.Settings.RuecklassValue, 2, true);
            WriteBool("UseSicherstellung", r.Settings.UseSicherstellung, false);
            WriteDecimal("SicherstellungSum", r.Settings.SicherstellungValue, 2, false);
            WriteString("SicherstellungText", r.Settings.SicherstellungText, false);
            WriteAufschlaegeAbschlaegeCol("AufschlaegeAbschlaegeCol", r.AufschlaegeAbschlaegeCol);
            WriteEnum("UmrechnungCalcMode", r.UmrechnungCalcMode, false);
            WriteSkontoAbre("SkontoData", r.Settings.SkontoData);
            WriteInt("Zahlungsziel", r.Settings.Zahlungsziel, false);
            WriteDecimal("KumulierterRechnungsbetrag", r.KumulierterRechnungsbetrag, 2, false);
            WriteDecimal("KumulierteSteuer", r.KumulierteSteuer, 2, false);
            WriteDecimal("KumuliertesEntgelt", r.KumuliertesEntgelt, 2, false);
            WriteDecimal("Entgelt", r.Entgelt, 2, false);
            WriteDecimal("Steuerbetrag", r.Steuerbetrag, 2, false);
            WriteDecimal("Rechnungsbetrag", r.Rechnungsbetrag, 2, false);
            WriteDecimal("Zahlungsbetrag", r.Zahlungsbetrag, 2, false);
            WriteDecimal("Skontobetrag", r.Skontobetrag, 2, false);

            // The approved amounts are written only when they exist. A reader must handle a
            // missing AngewiesenBetr element.
            if (r.AngewiesenBetr != null)
                WriteAngewiesenCol("AngewiesenBetr", r.AngewiesenBetr);

            WriteDecimal("Ruecklass", r.Ruecklass, 2, false);
            // The header text block has no null check and is always written.
            WriteHeaderTextblock("HeaderTextblock", r.HeaderTextblock);
        }

        /// <summary>
        /// Writes one Angewiesen element per AKZ key with its amount, passing true as the last
        /// argument for both Key and Value.
        /// </summary>
        private void WriteAngewiesenCol(string name, AngewiesenerBetrag angewiesenCol)
        {
            WriteStartElement(name);
            foreach (var kvp in angewiesenCol.BetragPerAkz)
            {
                WriteStartElement("Angewiesen");
                WriteString("Key", kvp.Key, true);
                WriteDecimal("Value", kvp.Value, 2, true);
                WriteEndElement();
            }
            WriteEndElement();
        }

        /// <summary>
        /// Writes the four print flags, then the left and right text lines, each line as a "Line"
        /// element inside its list.
        /// </summary>
        private void WriteHeaderTextblock(string name, HeaderTextblockInfo hti)
        {
            WriteStartElement(name);
            WriteBool("PrintOnSumSheet", hti.PrintOnSumSheet, false);
            WriteBool("PrintOnNormalPage", hti.PrintOnNormalPage, false);
            WriteBool("PrintTextblockLeft", hti.PrintTextblockLeft, false);
            WriteBool("PrintTextblockRight", hti.PrintTextblockRight, false);
            WriteStringList(
                "HeaderTextblockLeft", 
                hti.HeaderTextblockLeft, "Line", false);
            WriteStringList(
                "HeaderTextblockRight", 
                hti.HeaderTextblockRight, "Line", false);
            WriteEndElement();
        }

        /// <summary>
        /// An empty collection writes nothing. The entry type is stored as the text from its
        /// ToString.
        /// </summary>
        private void WriteAufschlaegeAbschlaegeCol(string name, AufschlaegeAbschlaegeCollection aaCol)
        {
            if (aaCol.Count == 0)
                return;

            WriteStartElement(name);
            foreach (AufschlaegeAbschlaege aa in aaCol)
            {
                WriteStartElement("AufschlaegeAbschlaege");
                WriteInt("Id", aa.Id, false);
                WriteString("Title", aa.Title, false);
                WriteDecimal("Value", aa.Value, 2, false);
                WriteBool("IsRelative", aa.IsRelative, false);
                WriteString("Type", aa.Type.ToString(), false);
                WriteEndElement();
            }

            WriteEndElement();
        }

        private void WriteSkontoAbre(string name, SkontoAbre skonto)
        {
            WriteStartElement(name);
            WriteDecimal("Value", skonto.Value, 2, false);
            WriteInt("Zahlungsziel", skonto.Zahlungsziel, false);
            WriteBool("SkontoActive", skonto.SkontoActive, false);
            WriteString("Text", skonto.Text, false);
            WriteEnum("SkontoRef", skonto.SkontoRef, false);

            WriteEndElement();
        }

        /// <summary>
        /// Always writes LzCol, even with no periods. Each period is stored only as its Year and
        /// Month.
        /// </summary>
        private void WriteLzCol(LeistungsZeitraumCollection lzCol)
        {
            WriteStartElement("LzCol");

            foreach (LeistungsZeitraum lz in lzCol)
            {
                WriteStartElement("Lz");
                WriteInt("Year", lz.Year, false);
                WriteInt("Month", lz.Month, false);
                WriteEndElement();
            }

            WriteEndElement();
        }

        /// <summary>
        /// An empty calculation writes no element. Each line is dispatched first by its LType and
        /// then by its concrete class. The five if blocks test different LType values, so each line
        /// is written at most once.
        /// </summary>
        private void WriteMbElement(string name, Mengenberechnung mb)
        {
            if (mb.Count == 0)
                return;

            WriteStartElement(name);

            foreach (MbLine mblin in mb)
            {
                // For Position, Formel and Zwischensumme lines, only the Abre subclasses are
                // written, and a line of any other class with that LType is dropped.
                if (mblin.LType == MbLineType.Position)
                {
                    if (mblin is MblAbrePosition mblAbrePosition)
                        WriteAmBlPosition(mblAbrePosition);
                }

                if (mblin.LType == MbLineType.Hilfsberechnung)
                {
                    // Hilfsberechnung and Kommentar lines fall back to the generic MbSaver writers
                    // when they are not Abre subclasses. The fallback Hilfsberechnung gets a
                    // wrapper with the same element name but without AbrechnungsId or correction
                    // flag.
                    if (mblin is MblAbreHilfsberechnung mblAbreHilfsberechnung)
                        WriteAmBlHilfsberechnung(mblAbreHilfsberechnung);
                    else if (mblin is MblHilfsberechnung mblHilfsberechnung)
                    {
                        WriteStartElement("Hilfsberechnung");
                        MbSaver.WriteMblHilfsberechnungContent(GetWriter(), mblHilfsberechnung);
                        WriteEndElement();
                    }
                }

                if (mblin.LType == MbLineType.Formel)
                {
                    if (mblin is MblAbreFormel mblAbreFormel)
                        WriteAmBlMblFormel(mblAbreFormel);
                }

                if (mblin.LType == MbLineType.Kommentar)
                {
                    if (mblin is MblAbreKommentar mblAbreKommentar)
                        WriteAmBlKommentar(mblAbreKommentar);
                    else if (mblin is MblKommentar mblKommentar)
                    {
                        MbSaver.WriteMblKommentar("Kommentar", GetWriter(), mblKommentar);
                    }
                }

                if (mblin.LType == MbLineType.Zwischensumme)
                {
                    if (mblin is MblAbreZwischensumme mblAbreZwischensumme)
                        WriteAmBlZwischensumme(mblAbreZwischensumme);
                }
            }

            WriteEndElement();
        }

        /// <summary>
        /// Every Abre line writer stores AbrechnungsId as text and the CreatedByCorrection flag.
        /// The line content follows through MbSaver, and a nested Updated... element is written
        /// only when an updated version exists.
        /// </summary>
        private void WriteAmBlPosition(MblAbrePosition mblAbrePos)
        {
            WriteStartElement("Position");
            WriteString("AbrechnungsId", mblAbrePos.AbrechnungsId.ToString(), false);
            WriteBool("CreatedByCorrection", mblAbrePos.CreatedByCorrection, false);
            MbSaver.WriteMblPositionContent(GetWriter(), mblAbrePos);
            // The variable is read with GetVar(true) and written after the position content.
            WriteString("Variable", mblAbrePos.GetVar(true), false);

            if (mblAbrePos.UpdatedPosition != null)
            {
                WriteStartElement("UpdatedPosition");
                MbSaver.WriteMblPositionContent(GetWriter(), mblAbrePos.UpdatedPosition);
                WriteEndElement(); // UpdatedPosition
            }

            WriteEndElement(); // Position
        }

        /// <summary>
        /// Has the same shape as WriteAmBlPosition. The updated formula is written with the same
        /// MbSaver content method inside its own element.
        /// </summary>
        public void WriteAmBlMblFormel(MblAbreFormel mblFormel)
        {
            WriteStartElement("Formel");
            WriteString("AbrechnungsId", mblFormel.AbrechnungsId.ToString(), false);
            WriteBool("CreatedByCorrection", mblFormel.CreatedByCorrection, false);

            MbSaver.WriteMblFormelContent(GetWriter(), mblFormel);

            if (mblFormel.UpdatedFormel != null)
            {
                WriteStartElement("UpdatedFormel");
                MbSaver.WriteMblFormelContent(GetWriter(), mblFormel.UpdatedFormel);
                WriteEndElement(); // UpdatedFormel
            }

            WriteEndElement(); //Formel
        }

        private void WriteAmBlHilfsberechnung(MblAbreHilfsberechnung mblHilfsberechnung)
        {
            // In this writer the content is written before AbrechnungsId and CreatedByCorrection,
            // the reverse of the Position and Formel writers, and a reader following element order
            // must expect this.
            WriteStartElement("Hilfsberechnung");
            MbSaver.WriteMblHilfsberechnungContent(GetWriter(), mblHilfsberechnung);
            WriteString("AbrechnungsId", mblHilfsberechnung.AbrechnungsId.ToString(), false);
            WriteBool("CreatedByCorrection", mblHilfsberechnung.CreatedByCorrection, false);

            if (mblHilfsberechnung.UpdatedHilfsberechnung != null)
            {
                WriteStartElement("UpdatedHilfsberechnung");
                MbSaver.WriteMblHilfsberechnungContent(GetWriter(), mblHilfsberechnung.UpdatedHilfsberechnung);
                WriteEndElement(); // UpdatedHilfsberechnung
            }

            WriteEndElement(); // Hilfsberechnung
        }

        private void WriteAmBlKommentar(MblAbreKommentar mblKommentar)
        {
            WriteStartElement("Kommentar");
            WriteString("AbrechnungsId", mblKommentar.AbrechnungsId.ToString(), false);
            WriteBool("CreatedByCorrection", mblKommentar.CreatedByCorrection, false);

            MbSaver.WriteMblKommentarContent(GetWriter(), mblKommentar);

            if (mblKommentar.UpdatedKommentar != null)
            {
                // The updated comment is written through WriteMblKommentar, which receives the
                // element name "UpdatedKommentar". No explicit wrapper is opened here.
                MbSaver.WriteMblKommentar("UpdatedKommentar", GetWriter(), mblKommentar.UpdatedKommentar);
            }

            WriteEndElement(); // Kommentar
        }

        private void WriteAmBlZwischensumme(MblAbreZwischensumme mblZwischensumme)
        {
            WriteStartElement("Zwischensumme");
            WriteString("AbrechnungsId", mblZwischensumme.AbrechnungsId.ToString(), false);
            WriteBool("CreatedByCorrection", mblZwischensumme.CreatedByCorrection, false);
            MbSaver.WriteMblZwischensummeContent(GetWriter(), mblZwischensumme);

            if (mblZwischensumme.UpdatedZwischensumme != null)
            {
                // The updated subtotal is written the same way as the updated comment, with the
                // element name handed to MbSaver.
                MbSaver.WriteMblZwischensumme("UpdatedZwischensumme", GetWriter(), mblZwischensumme.UpdatedZwischensumme);
            }

            WriteEndElement(); // Zwischensumme
        }


        /// <summary>
        /// An empty collection writes nothing. Entries without a ReferenceLt are skipped, so a
        /// collection where every entry lacks one still yields an empty Umrechnungsprozente
        /// element.
        /// </summary>
        private void WriteUmrechnungsprozente(UmrechnungsprozenteCollection pgCol)
        {
            if (pgCol.Count == 0)
                return;

            WriteStartElement("Umrechnungsprozente");

            foreach (UmrechnungsprozenteEntry entry in pgCol)
            {
                if (entry.ReferenceLt == null)
                    continue;

                // Each entry is written under the element name "PreisGleitungEntry". PA1 and PA2
                // are the values GetUrProzent returns for 1 and 2.
                WriteStartElement("PreisGleitungEntry");
                WriteAvaDateTime("StartDate", entry.StartDate, false);
                WriteString("ReferenceLt", entry.ReferenceLt.Index, false);
                WriteDecimal("PA1", entry.GetUrProzent(1), 2, false);
                WriteDecimal("PA2", entry.GetUrProzent(2), 2, false);
                WriteEndElement();
            }

            WriteEndElement();
        }
    }
}
