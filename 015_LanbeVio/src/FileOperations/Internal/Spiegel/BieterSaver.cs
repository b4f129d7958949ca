/*
 * Serializes one bidder and its prices to XML through the writer held by the XmlSaver base. Price,
 * contact, gap and variable elements are handed to PreisSaver, ContactSaver, LueckenSaver and
 * VariableSaver, which all write to the same writer. Run produces a complete standalone document
 * for a price-comparison bidder. WriteBieterProject instead emits a "LocalBieter" element inside a
 * document the caller already has open. Both paths share the private writers, which read the
 * bidder through _bieter or its BieterSpiegel view _bs, so the element order follows the call
 * order in each entry method.
 */
using System;
using System.Security;
using System.Xml;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Project;
using LanbeVio.FileOperations.Internal.Contact;
using LanbeVio.FileOperations.Internal.Texts;

namespace LanbeVio.FileOperations.Internal.Spiegel {
    public class BieterSaver : XmlSaver {
        private BieterClass _bieter;
        /// <summary>
        /// Same object as _bieter cast to BieterSpiegel, or null when the bidder is another kind;
        /// Run, the score-sheet writer and the error-protocol writer all read through it.
        /// </summary>
        private readonly DataTypes.Project.Spiegel.BieterSpiegel _bs;

        public BieterSaver(BieterClass b, string filePath, XmlWriter writer) : base(filePath, writer) {
            _bieter = b;
            _bs = _bieter as DataTypes.Project.Spiegel.BieterSpiegel;
        }

        public void Run() {
            // Nothing at all is written for a bidder that is not a BieterSpiegel, so the caller
            // gets no document rather than a partial one.
            if (_bs == null) return;
            WriteStartDocument();
            // This root element stays open until the WriteEndElement after the error protocol;
            // Characteristics opens inside it and closes right after the shared key data.
            WriteStartElementWithProgramVersion("SYDANIX-AVA-Bieter", "Version", "1.1");
            WriteStartElement("Characteristics");
            WriteInt("BieterNumber", _bs.BieterNumber);
            WriteBool("IsActive", _bs.IsActive);
            WriteString("SourceFileName", _bs.SourceFileName);
            WriteString("SourcePriceTableName", _bs.SourcePriceTableName);

            WriteColor("Color", _bs.Color);
            WriteFormattedText("Notiz", _bs.Notiz);
            WriteKenndatenCommon();
            WriteEndElement();

            WriteBieterPreistabelle();
            // The static discount writer always emits the "Discounts" element, even when no
            // discount has entries.
            WriteDiscountDictionary(GetWriter(), _bieter.Discounts);
            LueckenSaver.WritePositionsluecken(GetWriter(), _bs.LueckenDictionary);
            VariableSaver.WriteVariables(GetWriter(), _bs.Variables);
            WriteCalcPreise();
            WritePosDiscounts();
            WritePunktebewertung();
            WriteKontrollsummen();
            WritePreisSnapshots();
            WriteErrorProtocol();

            WriteEndElement();
            WriteEndDocument();
        }

        /// <summary>
        /// Writes the bidder as a nested "LocalBieter" element into the caller's open document.
        /// Unlike Run, it neither starts nor ends a document and does not need a BieterSpiegel. It
        /// leaves out notes, gaps, variables, score sheet and error protocol.
        /// </summary>
        public void WriteBieterProject() {
            // Empty bidders and bidders taken from a cost estimate are skipped entirely, so no
            // LocalBieter element appears for them.
            if (_bieter.IsEmpty() || _bieter.FromKostenschaetzung) return;
            WriteStartElement("LocalBieter");
            WriteStartElement("Characteristics");
            WriteKenndatenCommon();
            WriteEndElement();
            WriteBieterPreistabelle();
            WriteDiscountDictionary(GetWriter(), _bieter.Discounts);
            WriteCalcPreise();
            WritePosDiscounts();
            WriteKontrollsummen();
            WritePreisSnapshots();

            WriteEndElement();
        }

        /// <summary>
        /// Writes the key data shared by both entry points into whatever element the caller has
        /// opened: name, currency, discount terms (value passed 4 as precision), the cost-estimate
        /// flag, and company and person when present.
        /// </summary>
        private void WriteKenndatenCommon() {
            WriteString("DisplayName", _bieter.DisplayName);            
            WriteString("Currency", _bieter.Currency);
            WriteStartElement("SkontoData");
            WriteDecimal("Value", _bieter.SkontoData.Value, 4);
            WriteInt("Zahlungsziel", _bieter.SkontoData.Zahlungsziel);
            WriteEndElement();
            WriteBool("FromKostenschaetzung", _bieter.FromKostenschaetzung);
            WriteString("DisplayName", _bieter.DisplayName);

            using ContactSaver cs = new ContactSaver(FilePath, GetWriter());
            // Company and person are written only when non-empty, so a reader must treat both
            // elements as optional.
            if (!_bieter.Company.IsEmpty()) cs.WriteFirma(_bieter.Company, "BieterFirma");
            if (!_bieter.Person.IsEmpty()) cs.WritePerson(_bieter.Person, "BieterPerson");
        }

        private void WriteBieterPreistabelle() {
            // A null or empty project price list writes no "PreisTable" element at all rather than
            // an empty one.
            if (_bieter.ProjectPreise == null || _bieter.ProjectPreise.Count == 0) { return; }

            WriteStartElement("PreisTable");

            using var ps = new Prices.PreisSaver(FilePath, GetWriter());

            // Empty position prices are dropped, so the table can hold fewer entries than
            // ProjectPreise.
            foreach (PositionPreis pp in _bieter.ProjectPreise)
                if (!pp.IsEmpty()) ps.WritePositionPreis(pp);
            WriteEndElement();
        }


        /// <summary>
        /// Static and parameterized by writer, so it can write a discount block to any XmlWriter.
        /// Discounts without entries are skipped. Each entry writes its absolute flag, its value
        /// and one element per PpValue slot named by 1-based index; for example, a PpValue of
        /// length 3 gives P1, P2 and P3.
        /// </summary>
        public static void WriteDiscountDictionary(XmlWriter writer, DataTypes.Preis.Discount.NachlassCollection discounts) {
            writer.WriteStartElement("Discounts");
            foreach (DataTypes.Preis.Discount.Nachlass nachlass in discounts) {
                if (nachlass.Entries.Count == 0) { continue; }
                writer.WriteStartElement("Discount");
                // A discount without a parent is written with no Position element.
                if (nachlass.Parent != null) WriteString(writer, "Position", nachlass.Parent.PosIndex);
                foreach (DataTypes.Preis.Discount.NachlassEntry entry in nachlass.Entries) {
                    writer.WriteStartElement("Entry");
                    WriteBool(writer, "IsAbsolut", entry.IsAbsolut);
                    WriteDecimal(writer, "Value", entry.Value, 4);
                    for (int i = 0; i < entry.PpValue.Length; i++)
                        WriteDecimal(writer, "P" + (i + 1), entry.PpValue[i], 4);
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        private void WriteCalcPreise() {
            // An empty list writes no CalcPreise element. Only items that are CalcPreis are
            // written; other PositionPreis entries are passed over.
            if (_bieter.CalculationPreise.Count == 0) { return; }
            WriteStartElement("CalcPreise");
            Prices.PreisSaver ps = new Prices.PreisSaver(FilePath, GetWriter());
            foreach (PositionPreis preis in _bieter.CalculationPreise) {
                if (preis is not CalcPreis cp) continue;
                ps.WriteCalcPreis(cp);
            }
            WriteEndElement();
        }

        private void WritePosDiscounts() {
            if (_bieter.PosDiscounts.Count == 0) { return; }
            WriteStartElement("PosDiscounts");
            foreach (PosDiscount pd in _bieter.PosDiscounts) {
                // The position index goes into an "Index" attribute of the PosDiscount element,
                // and the value (precision 4) into a child element.
                WriteStartElement("PosDiscount", "Index", pd.Index);
                WriteDecimal("Value", pd.Value, 4);
                WriteEndElement();
            }
            WriteEndElement();
        }

        /// <summary>
        /// Always writes the ScoreSheet with both criteria groups, even if they are empty. Entries
        /// whose runtime type does not match their group are skipped. Each entry refers to its
        /// criterion by number only; the criterion definitions themselves are written by
        /// SpiegelSaver.
        /// </summary>
        private void WritePunktebewertung() {
            WriteStartElement("ScoreSheet");
            WriteStartElement("Eignungskriterien");
            foreach (DataTypes.Project.Spiegel.Punktebewertung.KriteriumPunkte kp in _bs.Eignungskriterien) {
                if (kp is not DataTypes.Project.Spiegel.Punktebewertung.KriteriumPunkteEignung @eig) continue;
                WriteStartElement("Eignungskriterium");
                WriteString("Number", eig.Kriterium.Nummer);
                WriteBool("Value", eig.Value, true);
                WriteString("Comment", eig.Kommentar);
                WriteEndElement();
            }
            WriteEndElement();
            WriteStartElement("Zuschlagskriterien");
            foreach (DataTypes.Project.Spiegel.Punktebewertung.KriteriumPunkte kp in _bs.Zuschlagskriterien) {
                if (kp is not DataTypes.Project.Spiegel.Punktebewertung.KriteriumPunkteZuschlag @zg) continue;
                WriteStartElement("Zuschlagskriterium");
                WriteString("Number", zg.Kriterium.Nummer);
                WriteDecimal("ScoreValue", zg.ScoreValue, 2);
                WriteString("CategoryValue", zg.CategoryValue);
                WriteString("Comment", zg.Kommentar);
                WriteEndElement();
            }
            WriteEndElement();
            WriteEndElement();
        }

        private void WriteKontrollsummen() {
            // A null or empty check-sum list writes no CheckSums element.
            if (_bieter.Kontrollsummen == null || _bieter.Kontrollsummen.Count == 0) { return; }
            WriteStartElement("CheckSums");
            using var ps = new Prices.PreisSaver(FilePath, GetWriter());
            foreach (DataTypes.Preis.Spiegel.Kontrollpreis kp in _bieter.Kontrollsummen) {
                ps.WriteKontrollpreis(kp);
            }
            WriteEndElement();
        }

        private void WritePreisSnapshots() {
            // No Snapshots element is written when the list is null or empty. One PreisSaver is
            // created here and shared by all snapshots.
            if (_bieter.PreisSnapshots == null || _bieter.PreisSnapshots.Count == 0) return;
            WriteStartElement("Snapshots");
            using var ps = new Prices.PreisSaver(FilePath, GetWriter());
            foreach (PreisSnapshot snapshot in _bieter.PreisSnapshots) {
                WritePreisSnapshot(snapshot, ps);
            }
            WriteEndElement();
        }

        /// <summary>
        /// Each snapshot records its date, the two change values, the position count and the
        /// original date, then the bidder's position prices under "Data". Unlike the price table,
        /// empty position prices are not filtered out here.
        /// </summary>
        private void WritePreisSnapshot(PreisSnapshot snap, Prices.PreisSaver ps) {
            WriteStartElement("Snapshot");
            WriteAvaDateTime("Date", snap.Date);
            WriteDecimal("Pa1Change", snap.Pa1Change, 2);
            WriteDecimal("Pa2Change", snap.Pa2Change, 2);
            WriteInt("PosCount", snap.PosCount);
            WriteAvaDateTime("OriginalDate", snap.OriginalDate);
            WriteStartElement("Data");
            foreach (PositionPreis pp in snap.DataBieter) {
                ps.WritePositionPreis(pp);
            }
            WriteEndElement();
            WriteEndElement();
        }

        /// <summary>
        /// Always written, even when both error lists are empty. The price-check errors come from a
        /// PreisSaver that is disposed before the import errors are written.
        /// </summary>
        private void WriteErrorProtocol() {
            WriteStartElement("ErrorProtocol");
            using (Prices.PreisSaver sw = new Prices.PreisSaver(FilePath, GetWriter())) {
                foreach (PriceInputError pice in _bs.PreisInputErrors) {
                    sw.WritePreisCheckError(pice);
                }
            }
            // The import errors follow the price check errors, as "DtrImportError" elements.
            foreach (ErrorData ve in _bs.DtrImportErrors)
                WriteDtrImportError(ve);
            WriteEndElement();
        }

        /// <summary>
        /// Maps one import error record to child elements, with its Type enum written through
        /// WriteEnum.
        /// </summary>
        private void WriteDtrImportError(ErrorData ve) {
            WriteStartElement("DtrImportError");
            WriteString("PreFix", ve.Prefix);
            WriteString("Prefix2", ve.Prefix2);
            WriteString("Message", ve.Message);
            WriteBool("IsHtml", ve.IsXml);
            WriteEnum("Type", ve.Type);
            WriteEndElement();
        }
    }
}
