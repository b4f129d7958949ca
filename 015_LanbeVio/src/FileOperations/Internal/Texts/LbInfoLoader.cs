/*
 * Reads and writes the XML description of a Leistungsbuch. The loader opens the file through
 * `SharedFileTransaction.OpenJournaledRead`, parses it into `Doc` and checks the version. It then
 * sends each child of the root, by element name, to a reader that fills the given `Leistungsbuch`
 * in place. The saver writes the same sections in reverse: a header element with `Version` 2.1,
 * then `Info`, `LgUlgGroups`, the three texts and `ParameterList`. `WriteLocalLbs` reuses the
 * saver on a caller's writer to embed several Leistungsbuch records inside another document,
 * without their parameter lists.
 */
using LanbeVio.FileOperations.Access;
using LanbeVio.FileOperations.Internal.Contact;
using LanbeVio.FileOperations.Internal.Parameter;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project.Enums;
using System;
using System.Xml.Linq;

namespace LanbeVio.FileOperations.Internal.Texts
{
    public class LbInfoLoader : XmlLoader
    {
        /// <summary>
        /// Filled in place by `Run` rather than replaced, so any property whose element is absent
        /// from the file keeps the value the caller's instance already had.
        /// </summary>
        private Leistungsbuch _leistungsbuch;

        /// <summary>
        /// `ae` may be null; `Run` then opens the file with a default cancellation token, and
        /// errors go to whatever `SendError` does without an error object.
        /// </summary>
        public LbInfoLoader(Leistungsbuch lb, string pathLbInfo, DataTypes.Error.AvaError? ae) : base(pathLbInfo, ae)
        {
            _leistungsbuch = lb;
        }
        public void Run()
        {
            try
            {
                // The read gets the Leistungsbuch's `AvaTextePath` and the error object's
                // cancellation token. The stream is closed at the end of the using block, because
                // the whole document is already held in `Doc`.
                using (var input = SharedFileTransaction.OpenJournaledRead(
                    FilePath,
                    _leistungsbuch.AvaTextePath,
                    Ae?.Ct ?? default))
                {
                    Doc = XDocument.Load(input);
                }

                // A document without a root element is skipped silently: no version check, no
                // error, and the Leistungsbuch stays unchanged.
                if (Doc.Root == null) return;
                // Runs before any element is applied, so if it throws, the catch below reports the
                // message and nothing from this file has reached the Leistungsbuch.
                VersionOkOrException();

                foreach (var element in Doc.Root.Elements())
                {
                    // `XName.ToString` puts a namespace in braces in front of the local name, so
                    // only elements without a namespace match these cases; everything else falls
                    // to `default`.
                    switch (element.Name.ToString())
                    {
                        case "Info":
                            LeistungsbuchLoader.ReadLeistungsbuch(element, _leistungsbuch, FilePath, Ae); break;
                        case "LgUlgGroups":
                            LeistungsbuchLoader.ReadLgUlgGroups(element, _leistungsbuch, FilePath, Ae); break;
                        case "LbStructure":
                            // For a Leistungsbuch based on `Norm.A2063`, the stored structure is
                            // ignored and the existing `Structure` is kept.
                            if (_leistungsbuch.BasedOnNorm != Norm.A2063)
                            {
                                LeistungsbuchLoader.ReadLbStructure(element, _leistungsbuch, FilePath, Ae);
                            }
                            break;
                        case "Vorbemerkungen":
                            // `Value` is the element's whole text content, so the CDATA written by
                            // `WriteFormattedText` comes back as plain text.
                            _leistungsbuch.LbBestimmungen = element.Value; break;
                        case "VorbemerkungenKommentar":
                            _leistungsbuch.LbBestimmungenKommentar = element.Value; break;
                        case "Notiz":
                            _leistungsbuch.Notiz = element.Value; break;
                        // Both element names are read by the same code, so files that use the
                        // older name still load their parameters.
                        case "Parameterliste":   //Legacy
                        case "ParameterList":
                            _leistungsbuch.ParameterList = ParameterVariableLoader.ReadParameterListContent(element,
                                FilePath, Ae); break;
                        // An unknown element is reported but does not stop the loop; the remaining
                        // siblings are still read.
                        default: AddUnknownNodeError(element); break;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception ends the run at that point; elements processed before it stay
                // applied to the Leistungsbuch.
                SendError(e.Message);
            }
        }

        protected override decimal GetVersion()
        {
            // The same value the saver writes into the `Version` attribute of its header element.
            return 2.1m;
        }
    }
    public class LbInfoSaver : XmlSaver
    {
        private Leistungsbuch _leistungsbuch;

        /// <summary>
        /// With a writer passed in, the base class opens no file stream and does not dispose that
        /// writer. `WriteLocalLbs` uses this form and calls only the section writers, not `Run`.
        /// </summary>
        public LbInfoSaver(Leistungsbuch lb, string filePath, System.Xml.XmlWriter writer = null)
            : base(filePath, writer)
        {
            _leistungsbuch = lb;
        }

        public static void WriteLocalLbs(System.Xml.XmlWriter writer, DataTypes.Project.ILvManagement lvm, string filePath)
        {
            // A null or empty list writes nothing at all, not even an empty `LocalLBs` element.
            if (lvm.LocalLBs == null || lvm.LocalLBs.Count == 0) { return; }
            writer.WriteStartElement("LocalLBs");
            foreach (var lb in lvm.LocalLBs)
            {
                writer.WriteStartElement("Leistungsbuch");
                writer.WriteAttributeString("Key", lb.Nummer);
                // Disposing this saver leaves the shared writer open, because the base class
                // disposes only writers it created itself.
                using (var infoSaver = new LbInfoSaver(lb, filePath, writer))
                {
                    infoSaver.WriteLbInfo();
                    infoSaver.WriteLgDictionary();
                    // Unlike `WriteLeistungsbuch`, no `ParameterList` is written for embedded
                    // Leistungsbücher.
                    infoSaver.WriteVorbemerkungenAndNotiz();
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        public void Run()
        {
            // Creates the writer on the file stream opened by the constructor, so `Run` only works
            // on a saver constructed with a path. It also closes writer and stream at the end, so
            // it can run only once.
            WriteStartDocument();
            WriteLeistungsbuch();
            WriteEndDocument();
        }

        private void WriteLeistungsbuch()
        {
            //Header
            WriteStartElement("SYDANIX-AVA-LBINFO", "Version", "2.1");
            WriteLbInfo();
            WriteLgDictionary();
            WriteVorbemerkungenAndNotiz();
            // Written last and only when a list exists; the loader accepts this element under its
            // current name or the older `Parameterliste`.
            WriteParameterList();
            WriteEndElement();
        }

        public void WriteLbInfo()
        {
            WriteStartElement("Info");
            // Each of the four Kenndaten records is written only when it is not empty, under its
            // own element name, so readers must treat a missing record as empty.
            if (!_leistungsbuch.Kenndaten.IsEmpty())
            {
                WriteLbKenndatenRecord(_leistungsbuch.Kenndaten, "Kenndaten");
            }
            if (!_leistungsbuch.KenndatenErgaenzungsLb.IsEmpty())
            {
                WriteLbKenndatenRecord(_leistungsbuch.KenndatenErgaenzungsLb, "KenndatenErgaenzungsLB");
            }
            if (!_leistungsbuch.KenndatenLbPrecede.IsEmpty())
            {
                WriteLbKenndatenRecord(_leistungsbuch.KenndatenLbPrecede, "KenndatenLBPrecede");
            }
            if (!_leistungsbuch.KenndatenErgaenzungsLbPrecede.IsEmpty())
            {
                WriteLbKenndatenRecord(_leistungsbuch.KenndatenErgaenzungsLbPrecede, "KenndatenErgaenzungsLBPrecede");
            }
            WriteString("Norm", _leistungsbuch.BasedOnNorm.Name);
            WriteString("Number", _leistungsbuch.Nummer);
            // The structure is nested inside `Info` here, together with norm, number and type.
            WriteLbStructure();
            WriteString("Type", _leistungsbuch.Art);
            // The change log is written by `PositionstextSaver` on the same writer, so its
            // elements nest inside `Info`.
            if (!_leistungsbuch.LbChangeLog.IsEmpty())
            {
                PositionstextSaver.WriteTextChangeLog(GetWriter(), _leistungsbuch.LbChangeLog);
            }
            WriteEndElement();
        }

        public void WriteLbStructure()
        {
            WriteStartElement("LbStructure");
            // `WriteBool` omits false values, so a false `AllowFlexibleStructure` produces no
            // element at all.
            WriteBool("AllowIncompleteStructure", _leistungsbuch.Structure.AllowFlexibleStructure);

            // Seven levels follow, from Lg down to Folgeposition, each wrapped in its own element
            // so the reader can tell the levels apart even when some are empty.
            WriteStartElement("LgStructure");
            WriteStructureItem(_leistungsbuch.Structure.GetItem(PosTyp.Lg));
            WriteEndElement();

            WriteStartElement("UlgStructure");
            WriteStructureItem(_leistungsbuch.Structure.GetItem(PosTyp.Ulg));
            WriteEndElement();

            WriteStartElement("UUlgStructure");
            WriteStructureItem(_leistungsbuch.Structure.GetItem(PosTyp.UUlg));
            WriteEndElement();

            WriteStartElement("UuUlgStructure");
            WriteStructureItem(_leistungsbuch.Structure.GetItem(PosTyp.UuUlg));
            WriteEndElement();

            WriteStartElement("UuuUlgStructure");
            WriteStructureItem(_leistungsbuch.Structure.GetItem(PosTyp.UuuUlg));
            WriteEndElement();

            WriteStartElement("PosStructure");
            WriteStructureItem(_leistungsbuch.Structure.GetItem(PosTyp.Grundposition));
            WriteEndElement();

            WriteStartElement("FPosStructure");
            WriteStructureItem(_leistungsbuch.Structure.GetItem(PosTyp.Folgeposition));
            WriteEndElement();

            WriteEndElement();
        }
        private void WriteStructureItem(PosNumberStructureItem item)
        {
            // Flags are written only when true and `Length` only when non-zero; for example, an
            // item with only `AllowNumbers` true and `Length` 0 produces just
            // `<AllowNumbers>True</AllowNumbers>`.
            WriteBool("AllowNumbers", item.AllowNumbers);
            WriteBool("AllowUpper", item.AllowUpper);
            WriteBool("AllowLower", item.AllowLower);
            WriteBool("AllowSpecialSigns", item.AllowSpecialSigns);
            WriteInt("Length", item.Length);
        }

        private void WriteLbKenndatenRecord(LeistungsbuchKenndaten kd, string kdSectionName)
        {
            WriteStartElement(kdSectionName);
            WriteString("Bezeichnung", kd.Bezeichnung);
            // `ContactSaver` writes to the same writer, so the publisher company and person
            // elements nest inside this Kenndaten element.
            var cs = new ContactSaver(FilePath, GetWriter());
            cs.WriteFirma(kd.HerausgeberFirma, "HerausgeberCompany");
            cs.WritePerson(kd.HerausgeberPerson, "HerausgeberPerson");
            WriteString("Kennung", kd.LbKennung);
            WriteInt("VersionsNummer", kd.VersionsNummer);
            // Skipped when `VersionsDatum` is null or not valid; a `VersionsNummer` of 0 is
            // skipped as well.
            WriteAvaDateTime("Versionsdatum", kd.VersionsDatum);
            WriteString("DownloadUrl", kd.DownloadUrl);
            WriteString("BezeichnungTeilausgabe", kd.BezTeilausgabe);
            WriteEndElement();
        }
        public void WriteLgDictionary()
        {
            // With no groups, no `LgUlgGroups` element is written; the loader then leaves the
            // member list as it was.
            if (_leistungsbuch.MemberLgUlg.Count == 0) { return; }
            WriteStartElement("LgUlgGroups");
            foreach (var lgGroup in _leistungsbuch.MemberLgUlg)
            {
                WriteStartElement("LgUlgGroup");
                WriteString("Leistungsgruppe", lgGroup.Leistungsgruppe);
                WriteString("Unterleistungsgruppe", lgGroup.Unterleistungsgruppe);
                // `Herkunft` is stored by its `Name`, like the norm in `WriteLbInfo`.
                WriteString("Herkunft", lgGroup.Herkunft.Name);
                WriteString("Stichwort", lgGroup.Stichwort);
                WriteBool("IsEinheitInGroup", lgGroup.IsEinheitInGroup);
                WriteBool("IsZPosInGroup", lgGroup.IsZPosInGroup);
                WriteEndElement();
            }
            WriteEndElement();
        }

        public void WriteVorbemerkungenAndNotiz()
        {
            // Each text becomes a CDATA section and is omitted when empty.
            WriteFormattedText("Vorbemerkungen", _leistungsbuch.LbBestimmungen);
            WriteFormattedText("VorbemerkungenKommentar", _leistungsbuch.LbBestimmungenKommentar);
            WriteFormattedText("Notiz", _leistungsbuch.Notiz);
        }
        public void WriteParameterList()
        {
            // A null list writes no element; any other list gets an element, with its content
            // written by `ParameterVariableSaver`.
            if (_leistungsbuch.ParameterList == null) { return; }
            WriteStartElement("ParameterList");
            ParameterVariableSaver.WriteParameterListContent(GetWriter(), _leistungsbuch.ParameterList, FilePath);
            WriteEndElement();
        }
    }
}
