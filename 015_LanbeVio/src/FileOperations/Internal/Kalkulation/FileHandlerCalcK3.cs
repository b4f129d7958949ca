/*
 * Reads and writes the K3 part of a calculation as XML. K3Loader.Run loads the file and hands each
 * K3 element under the root to ReadK3Elements. That method fills a K3Data field by field and
 * passes the three tables (Lohn, Arbeitszeit and Dpnk lines) to their own readers, which drop
 * rejected lines with a warning, so the first of two contained copies is kept. Unknown elements at
 * any level are reported through AddUnknownNodeError, and reading continues. K3Saver writes the
 * same element names back under a root whose Version attribute is 1.1, the value GetVersion
 * returns, and places WochenarbeitszeitKv after the Arbeitszeit table because the loader stores it
 * on that table's object.
 */
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Kalkulation;
using System.Xml;
using System.Xml.Linq;

namespace LanbeVio.FileOperations.Internal.Kalkulation
{
    /// <summary>
    /// Loader für FileKV3.ava
    /// </summary>
    internal class K3Loader : XmlLoader
    {
        /// <summary>
        /// Passes an empty string as the base's first argument and hands on the error collector ae,
        /// available later as Ae, through which the warnings and errors of this load are reported.
        /// </summary>
        public K3Loader(AvaError ae)
            : base("", ae)
        {
        }

        /// <summary>
        /// Version this loader expects; K3Saver.Run writes "1.1" into the root's Version attribute
        /// to match, so both must change together.
        /// </summary>
        protected override decimal GetVersion() => 1.1M;

        /// <summary>
        /// Returns null when loading throws before a K3 element is read, or when the root has no K3
        /// element. Every exception is caught and handed to SendError as its message, so callers
        /// must check the result and the error collector rather than catch anything. cd is passed
        /// on only so that K2Ref can be resolved.
        /// </summary>
        public K3Data? Run(string filePath, KalkulationData? cd)
        {
            // Stays null unless a K3 element is found; if the root holds several, the last one
            // read replaces the earlier ones.
            K3Data? dr = null;

            // Set before loading because ReadK3Elements passes FilePath on to RestoreKRef.
            FilePath = filePath;

            try
            {
                Doc = XDocument.Load(FilePath);
                if (Doc.Root == null)
                    throw new XmlException("Datei hat keinen Inhalt!");

                // Runs after the root check and before any element is read; anything it throws
                // lands in the catch below like the other load failures.
                VersionOkOrException();

                // Only direct children of the root are scanned here; the K3 fields sit one level
                // down, inside the K3 element that the saver writes.
                foreach (XElement ele in Doc.Root.Elements())
                {
                    if (ele.Name.ToString() == "K3")
                    {
                        dr = ReadK3Elements(ele, cd);
                    }
                    else
                    {
                        // probably new
                        AddUnknownNodeError(ele);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is reported. dr keeps whatever was assigned before the
                // exception, and that value is still returned.
                SendError(ex.Message);
            }

            return dr;
        }


        /// <summary>
        /// Builds a fresh K3Data from the children of one K3 element in document order, so a later
        /// element overwrites anything an earlier one set for the same field. Missing elements
        /// leave the K3Data defaults in place. cd is used only for K2Ref.
        /// </summary>
        public K3Data? ReadK3Elements(XElement el, KalkulationData? cd)
        {
            K3Data dr = new();

            foreach (XElement ele in el.Elements())
            {
                switch (ele.Name.ToString())
                {
                    // A plain Bezeichnung fills both names; a FileBezeichnung or BmBezeichnung
                    // that appears after it overrides only its own name. The saver writes only the
                    // two separate names.
                    case "Bezeichnung":
                        dr.FileBezeichnung = ele.Value;
                        dr.BmBezeichnung = ele.Value;
                        break;

                    case "FileBezeichnung": // Anweisung K3 nur in FileName
                        dr.FileBezeichnung = ele.Value;
                        break;

                    case "GewichtungManuell":
                        dr.GewichtungManuell = ReadBool(ele);
                        break;

                    case "BmBezeichnung": // Anweisung K3 nur in BmName
                        dr.BmBezeichnung = ele.Value;
                        break;

                    case "K3LohnCol":
                        dr.LohnCol = ReadPreisLines(ele);
                        break;

                    case "K3ArbeitszeitCol":
                        dr.ArbeitszeitCol = ReadArbeitszeitLines(ele);
                        break;

                    // Stored on ArbeitszeitCol, so it must follow K3ArbeitszeitCol in the file.
                    // Reading that table assigns a new collection object, and a value read before
                    // it would be set on the object that is then replaced. The saver writes it
                    // right after the table.
                    case "WochenarbeitszeitKv":
                        dr.ArbeitszeitCol.WochenarbeitszeitKv = ReadDecimal(ele);
                        break;

                    case "L3BGewichtetesEntgelt":
                        dr.L3BGewichtetesEntgelt = ReadDecimal(ele);
                        break;
                    case "L4UnproduktiveZeitenAnteil":
                        dr.L4UnproduktiveZeitenAnteil = ReadDecimal(ele);
                        break;
                    case "L6AusserKvEntgeltAnteil":
                        dr.L6AusserKvEntgeltAnteil = ReadDecimal(ele);
                        break;
                    case "L7ZulagenAnteil":
                        dr.L7ZulagenAnteil = ReadDecimal(ele);
                        break;
                    case "L8ArbeitszeitzuschlaegeAnteil":
                        dr.L8ArbeitszeitzuschlaegeAnteil = ReadDecimal(ele);
                        break;
                    case "L12DirektePersonalnebenkostenAnteil":
                        dr.L12DirektePersonalnebenkostenAnteil = ReadDecimal(ele);
                        break;

                    case "K3DpnkCol":
                        dr.DpnkCol = ReadDpnkLines(ele);
                        break;

                    case "L13UmgelegtePersonalnebenkostenAnteil":
                        dr.L13UmgelegtePersonalnebenkostenAnteil = ReadDecimal(ele);
                        break;
                    case "L14WeiterePersonalnebenkostenAnteil":
                        dr.L14WeiterePersonalnebenkostenAnteil = ReadDecimal(ele);
                        break;
                    case "L16Personalgemeinkosten":
                        dr.L16Personalgemeinkosten = ReadDecimal(ele);
                        break;
                    // The element name ends in Gemass while the property ends in Anteil; the saver
                    // uses the same element name, so any rename must change both sides.
                    case "L20GesamtzuschlagGemass":
                        dr.L20GesamtzuschlagAnteil = ReadDecimal(ele);
                        break;
                    case "L9BAbgabepflichtigeAufwandsentschaedigung":
                        dr.L9BAbgabepflichtigeAufwandsentschaedigung = ReadDecimal(ele);
                        break;
                    case "L11BNichtAbgabepflichtigePersonalkosten":
                        dr.L11BNichtAbgabepflichtigePersonalkosten = ReadDecimal(ele);
                        break;

                    // Resolves the stored index against cd. The result is cast with as, so
                    // anything that is not a K2Line becomes null. A missing K2Ref element leaves
                    // the default, which matches the saver omitting it when K2Ref is null.
                    case "K2Ref":
                        dr.K2Ref = (FileHandlerCalc.RestoreKRef<K2Line>(ele.Value, cd!, Ae, FilePath)) as K2Line;
                        break;
                    case "KvBezeichnung":
                        dr.KvBezeichnung = ele.Value;
                        break;
                    case "KvDatum":
                        dr.KvDatum = ReadAvaDateTime(ele);
                        break;
                    // Unknown elements are reported, and the remaining siblings are still read.
                    default:
                        AddUnknownNodeError(ele);
                        break;
                }
            }

            return dr;
        }

        /// <summary>
        /// Reads each K3DpnkLine child into a K3DpnkLine. A line is kept only if DpnkNr is above
        /// zero and its Index is not yet in the collection, so a repeated Index keeps the first
        /// line. Rejected lines give a warning with the line's text content. Children with any
        /// other name give an unknown-node error and are skipped.
        /// </summary>
        private K3DpnkLineCol ReadDpnkLines(XElement element)
        {
            K3DpnkLineCol col = new();
            foreach (var node in element.Elements())
            {
                // Compares the XName with a string through the implicit conversion, so only the
                // name without a namespace matches.
                if (node.Name != "K3DpnkLine")
                {
                    AddUnknownNodeError(node);
                    continue;
                }

                K3DpnkLine newLine = new();


                foreach (XElement child in node.Elements())
                {
                    switch (child.Name.ToString())
                    {
                        case "Nr":
                            newLine.DpnkNr = ReadInt(child);
                            break;
                        case "Bezeichnung":
                            newLine.DpnkName = child.Value;
                            break;
                        case "Aktiv":
                            newLine.DpnkActive = ReadBool(child);
                            break;
                        case "Wert":
                            newLine.DpnkValue = ReadDecimal(child);
                            break;
                        default:
                            AddUnknownNodeError(child);
                            break;
                    }
                }

                // Example: a line with Nr 0 fails the first test and is dropped with the warning
                // below, even if its other values are filled.
                if (newLine.DpnkNr > 0 && (col.Contains(newLine.Index) == false))
                    col.Add(newLine);
                else
                    SendWarning("Ungültige Zeile der direkten Personalnebenkosten: '{0}'", node.Value);
            }


            return col;
        }


        /// <summary>
        /// Reads the wage table. Each K3LohnLine is parsed by ReadLohnLine and added only when it
        /// is not empty and not already contained, so a duplicate keeps the first copy and is
        /// reported as a warning with the node's text.
        /// </summary>
        private K3LohnLineCol ReadPreisLines(XElement el)
        {
            K3LohnLineCol col = new();
            foreach (var node in el.Elements())
            {
                if (node.Name.ToString() == "K3LohnLine")
                {
                    K3LohnLine newLine = ReadLohnLine(node);
                    if (!newLine.IsEmpty() && !col.Contains(newLine))
                        col.Add(newLine);
                    else
                        SendWarning("Ungültige Zeile K3-Lohntafel: '{0}'", node.Value);
                }
                else
                {
                    AddUnknownNodeError(node);
                }
            }
            return col;
        }

        /// <summary>
        /// Fills only from the elements present; missing ones keep the K3LohnLine defaults, and
        /// those defaults feed the IsEmpty check in ReadPreisLines.
        /// </summary>
        private K3LohnLine ReadLohnLine(XElement el)
        {
            K3LohnLine tmpLine = new();
            foreach (var node in el.Elements())
            {
                switch (node.Name.ToString())
                {
                    case "Gruppe":
                        tmpLine.Gruppe = node.Value;
                        break;
                    case "Bezeichnung":
                        tmpLine.Bezeichnung = node.Value;
                        break;
                    // This element name contains a hyphen and differs from the property name; the
                    // saver writes the same spelling.
                    case "KV-Entgelt":
                        tmpLine.KvEntgelt = ReadDecimal(node);
                        break;
                    case "Anzahl":
                        tmpLine.Anzahl = ReadDecimal(node);
                        break;
                    case "Anteil":
                        tmpLine.Anteil = ReadDecimal(node);
                        break;
                    default:
                        AddUnknownNodeError(node);
                        break;
                }
            }
            return tmpLine;
        }

        /// <summary>
        /// Follows the same pattern as ReadPreisLines for the working-time table: empty or already
        /// contained lines are dropped with a warning. WochenarbeitszeitKv is not read here but
        /// from a sibling element in ReadK3Elements.
        /// </summary>
        private K3ArbeitszeitLineCol ReadArbeitszeitLines(XElement el)
        {
            K3ArbeitszeitLineCol col = new();
            foreach (var node in el.Elements())
            {
                if (node.Name.ToString() == "K3ArbeitszeitLine")
                {
                    K3ArbeitszeitLine line = ReadArbeitszeitline(node);
                    if (!line.IsEmpty() && !col.Contains(line))
                        col.Add(line);
                    else
                        SendWarning("Ungültige Zeile K3-Arbeitszeit '{0}'", node.Value);
                }
                else
                {
                    AddUnknownNodeError(node);
                }
            }
            return col;
        }

        /// <summary>
        /// Parses one working-time line, with Nr going through ReadInt and the amounts through
        /// ReadDecimal; unknown children are reported and skipped.
        /// </summary>
        private K3ArbeitszeitLine ReadArbeitszeitline(XElement el)
        {
            K3ArbeitszeitLine line = new();
            foreach (var node in el.Elements())
            {
                switch (node.Name.ToString())
                {
                    case "Nr":
                        line.Nr = ReadInt(node);
                        break;
                    case "Bezeichnung":
                        line.Bezeichnung = node.Value;
                        break;
                    case "Stunden":
                        line.Stunden = ReadDecimal(node);
                        break;
                    case "Zuschlag":
                        line.Zuschlag = ReadDecimal(node);
                        break;
                    default:
                        AddUnknownNodeError(node);
                        break;
                }
            }
            return line;
        }
    }

    /// <summary>
    /// Saver für FileKV3.ava
    /// </summary>
    internal class K3Saver(string path, XmlWriter writer) : XmlSaver(path, writer)
    {
        /// <summary>
        /// Writes a whole document to the writer given to the constructor: the declaration, the
        /// root with Version 1.1, one K3 element, then closes the root and the document.
        /// </summary>
        public void Run(K3Data container)
        {
            WriteStartDocument();
            WriteStartElement("SYDANIX-AVA-K3", "Version", "1.1");

            WriteK3Elements(container);

            WriteEndElement();
            WriteEndDocument();
        }

        /// <summary>
        /// Writes the K3 element with children that ReadK3Elements reads back. Most fields may come
        /// in any order, but WochenarbeitszeitKv must follow K3ArbeitszeitCol, which
        /// WriteK3Zeitarbeitstafel ensures.
        /// </summary>
        public void WriteK3Elements(K3Data data)
        {
            WriteStartElement("K3");

            WriteString("FileBezeichnung", data.FileBezeichnung);
            WriteString("BmBezeichnung", data.BmBezeichnung);
            WriteBool("GewichtungManuell", data.GewichtungManuell);

            WriteK3LohnTafelElement(data.LohnCol);
            WriteK3Zeitarbeitstafel(data.ArbeitszeitCol);

            WriteDecimal("L3BGewichtetesEntgelt", data.L3BGewichtetesEntgelt, 3);
            WriteDecimal("L4UnproduktiveZeitenAnteil", data.L4UnproduktiveZeitenAnteil, 3);
            WriteDecimal("L6AusserKvEntgeltAnteil", data.L6AusserKvEntgeltAnteil, 3);
            WriteDecimal("L7ZulagenAnteil", data.L7ZulagenAnteil, 3);
            WriteDecimal("L8ArbeitszeitzuschlaegeAnteil", data.L8ArbeitszeitzuschlaegeAnteil, 3);
            WriteDecimal("L12DirektePersonalnebenkostenAnteil", data.L12DirektePersonalnebenkostenAnteil, 3);

            // The Dpnk table is left out when it is empty, so on load DpnkCol keeps its K3Data
            // default. Lines are written in GetListBySortId order.
            if (data.DpnkCol.Count > 0)
            {
                WriteStartElement("K3DpnkCol");
                foreach (var line in data.DpnkCol.GetListBySortId())
                {
                    WriteStartElement("K3DpnkLine");
                    WriteInt("Nr", line.DpnkNr);
                    WriteString("Bezeichnung", line.DpnkName);
                    WriteBool("Aktiv", line.DpnkActive);
                    WriteDecimal("Wert", line.DpnkValue, 3);
                    WriteEndElement();
                }
                WriteEndElement();
            }

            WriteDecimal("L13UmgelegtePersonalnebenkostenAnteil", data.L13UmgelegtePersonalnebenkostenAnteil, 3);
            WriteDecimal("L14WeiterePersonalnebenkostenAnteil", data.L14WeiterePersonalnebenkostenAnteil, 3);
            WriteDecimal("L16Personalgemeinkosten", data.L16Personalgemeinkosten, 3);
            WriteDecimal("L20GesamtzuschlagGemass", data.L20GesamtzuschlagAnteil, 3);
            WriteDecimal("L9BAbgabepflichtigeAufwandsentschaedigung", data.L9BAbgabepflichtigeAufwandsentschaedigung, 3);
            WriteDecimal("L11BNichtAbgabepflichtigePersonalkosten", data.L11BNichtAbgabepflichtigePersonalkosten, 3);

            // Only the Index is stored; the loader turns it back into a K2Line through
            // RestoreKRef.
            if (data.K2Ref != null)
                WriteString("K2Ref", data.K2Ref.Index);

            WriteString("KvBezeichnung", data.KvBezeichnung);
            WriteAvaDateTime("KvDatum", data.KvDatum);
            WriteEndElement();
        }


        /// <summary>
        /// Writes the wage table element even when it has no lines, with the lines in the
        /// collection's enumeration order.
        /// </summary>
        private void WriteK3LohnTafelElement(K3LohnLineCol lohnCol)
        {
            WriteStartElement("K3LohnCol");
            foreach (K3LohnLine line in lohnCol)
            {
                WriteStartElement("K3LohnLine");
                WriteString("Gruppe", line.Gruppe);
                WriteString("Bezeichnung", line.Bezeichnung);
                // KV-Entgelt and Anzahl pass 2 as the last argument, while Anteil passes 3 like
                // the other shares in this file.
                WriteDecimal("KV-Entgelt", line.KvEntgelt, 2);
                WriteDecimal("Anzahl", line.Anzahl, 2);
                WriteDecimal("Anteil", line.Anteil, 3);
                WriteEndElement();
            }
            WriteEndElement();
        }

        private void WriteK3Zeitarbeitstafel(K3ArbeitszeitLineCol azCol)
        {
            WriteStartElement("K3ArbeitszeitCol");
            foreach (K3ArbeitszeitLine line in azCol)
            {
                WriteStartElement("K3ArbeitszeitLine");
                WriteInt("Nr", line.Nr);
                WriteString("Bezeichnung", line.Bezeichnung);
                WriteDecimal("Stunden", line.Stunden, 2);
                WriteDecimal("Zuschlag", line.Zuschlag, 3);
                WriteEndElement();
            }
            WriteEndElement();
            // Written after K3ArbeitszeitCol is closed, so the loader reads it only after
            // ArbeitszeitCol has been replaced. This field passes 1 as the last argument.
            WriteDecimal("WochenarbeitszeitKv", azCol.WochenarbeitszeitKv, 1);
        }
    }
}
