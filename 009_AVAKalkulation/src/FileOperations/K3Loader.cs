/*
 * Reads a K3 XML file into a K3Data object, in the layout K3Saver writes. Run loads the document,
 * passes the version check and hands each root child named K3 to ReadK3Elements. ReadK3Elements
 * fills the scalar fields directly and passes the two tables to ReadPreisLines and
 * ReadArbeitszeitLines, which build each row with a per-row reader. Problems do not stop the load:
 * unknown elements go to AddUnknownNodeError, rejected rows to SendWarning and any exception to
 * SendError. FilePath is set in Run and is also passed on when the K2 reference is restored.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Internal;
using AVAKalkulation.DataTypes;
using AVAKalkulation.Properties;

namespace AVAKalkulation.FileOperations
{
    // Liest K3 XML-Dateien ein
    internal class K3Loader : XmlLoader
    {
        #region Main Interface

        /// <summary>
        ///     K3Loader Constructor
        /// </summary>
        /// <param name="ae"></param>
        public K3Loader(AvaError ae) : base("", ae)
        {
        }

        /// <summary>
        /// Supported Version of K3-File
        /// </summary>
        /// <returns></returns>
        protected override decimal GetVersion()
        {
            // Version number for this loader; K3Saver passes "Version" and "1.0" when it opens the
            // root element.
            return 1.0m;
        }
        /// <summary>
        ///     Deserialisieren XML-Datei
        /// </summary>
        public K3Data Run(string filePath, CalcData cd)
        {
            // Stays null unless a K3 element is read to the end, so a file that fails or has no K3
            // child makes Run return null.
            K3Data result = null;
            FilePath = filePath;
            try
            {
                // XDocument.Load throws for a missing file or malformed XML; the catch below turns
                // that into an error report instead of an exception for the caller.
                Doc = XDocument.Load(FilePath);
                if (Doc.Root == null)
                {
                    // A document without a root element is treated as empty and goes down the same
                    // error path as any other exception.
                    throw new XmlException("Datei hat keinen Inhalt!");
                }

                VersionOkOrException();
                // Every child of the root is examined; if several K3 elements exist, each is read
                // in turn and the last one becomes the result.
                foreach (var el in Doc.Root.Elements())
                {
                    if (el.Name.ToString() == "K3")
                    {
                        result = ReadK3Elements(el, cd);
                    }
                    else
                    {
                        // An unknown sibling of K3 is reported, and reading continues with the
                        // next child.
                        AddUnknownNodeError(el);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message reaches the error sink. Result keeps whatever was assigned
                // before the failure, which is null if no K3 element finished.
                SendError(ex.Message);
            }

            return result;
        }
        #endregion

        /// <summary>
        /// Read K3 container
        /// </summary>
        /// <param name="el"></param>
        /// <param name="cd">CalcData needed to restore CalcData</param>
        /// <returns></returns>
        public K3Data ReadK3Elements(XElement el, CalcData cd)
        {
            // Children are matched by name in any order, with the exception noted for
            // WochenarbeitszeitKv; fields whose element never appears keep the values a new K3Data
            // has.
            var k3 = new K3Data();

            foreach (var subEl in el.Elements())
            {
                switch (subEl.Name.ToString())
                {
                    case "Bezeichnung":
                        k3.Bezeichnung = subEl.Value;
                        break;
                    case "K3LohnCol":
                        k3.LohnCol = ReadPreisLines(subEl);
                        break;
                    case "K3ArbeitszeitCol":
                        k3.ArbeitszeitCol = ReadArbeitszeitLines(subEl);
                        break;
                    case "WochenarbeitszeitKv":
                        // Sets the value on the collection currently held in k3.ArbeitszeitCol, so
                        // this element must come after K3ArbeitszeitCol, as K3Saver writes it. If
                        // it came first, the later assignment from ReadArbeitszeitLines would
                        // replace the collection holding the value.
                        k3.ArbeitszeitCol.WochenarbeitszeitKv = ReadDecimal(subEl);
                        break;
                    case "L3BGewichtetesEntgelt":
                        k3.L3BGewichtetesEntgelt = ReadDecimal(subEl);
                        break;
                    case "L4UnproduktiveZeitenAnteil":
                        k3.L4UnproduktiveZeitenAnteil = ReadDecimal(subEl);
                        break;
                    case "L6AusserKvEntgeltAnteil":
                        k3.L6AusserKvEntgeltAnteil = ReadDecimal(subEl);
                        break;
                    case "L7ZulagenAnteil":
                        k3.L7ZulagenAnteil = ReadDecimal(subEl);
                        break;
                    case "L8ArbeitszeitzuschlaegeAnteil":
                        k3.L8ArbeitszeitzuschlaegeAnteil = ReadDecimal(subEl);
                        break;
                    case "L12DirektePersonalnebenkostenAnteil":
                        k3.L12DirektePersonalnebenkostenAnteil = ReadDecimal(subEl);
                        break;
                    case "L13UmgelegtePersonalnebenkostenAnteil":
                        k3.L13UmgelegtePersonalnebenkostenAnteil = ReadDecimal(subEl);
                        break;
                    case "L14WeiterePersonalnebenkostenAnteil":
                        k3.L14WeiterePersonalnebenkostenAnteil = ReadDecimal(subEl);
                        break;
                    case "L16Personalgemeinkosten":
                        k3.L16Personalgemeinkosten = ReadDecimal(subEl);
                        break;
                    // The element name L20GesamtzuschlagGemass differs from the property
                    // L20GesamtzuschlagAnteil; K3Saver writes the same element name, so both sides
                    // must be changed together.
                    case "L20GesamtzuschlagGemass":
                        k3.L20GesamtzuschlagAnteil = ReadDecimal(subEl);
                        break;
                    case "L9BAbgabepflichtigeAufwandsentschaedigung":
                        k3.L9BAbgabepflichtigeAufwandsentschaedigung = ReadDecimal(subEl);
                        break;
                    case "L11BNichtAbgabepflichtigePersonalkosten":
                        k3.L11BNichtAbgabepflichtigePersonalkosten = ReadDecimal(subEl);
                        break;
                    case "K2Ref":
                        // The text is the K2 line's Index, as K3Saver writes it, and it is
                        // resolved through the CalcData passed to Run; the 'as' cast yields null
                        // when the restored object is not a K2Line.
                        k3.K2Ref = FileHandlerCalc.RestoreKRef<K2Line>(subEl.Value, cd, Ae, FilePath) as K2Line;
                        break;
                    default:
                        AddUnknownNodeError(subEl);
                        break;
                }
            }
            return k3;
        }


        /// <summary>
        /// Read K3LohnLine container
        /// </summary>
        /// <param name="el"></param>
        /// <returns></returns>
        private K3LohnLineCol ReadPreisLines(XElement el)
        {
            // Builds the wage table from K3LohnLine children; each row is read in full before it
            // is checked.
            var lohnCol = new K3LohnLineCol();
            foreach (var subEl in el.Elements())
            {
                if (subEl.Name.ToString() == "K3LohnLine")
                {
                    var line = ReadLohnLine(subEl);
                    // A row that IsEmpty reports as empty, or that the collection already
                    // Contains, is dropped and not added; the warning quotes the row's
                    // concatenated text content so it can be located.
                    if (!line.IsEmpty() && !lohnCol.Contains(line))
                    {
                        lohnCol.Add(line);
                    }
                    else
                    {
                        SendWarning("Ungültige Zeile K3-Lohntafel: '{0}'", subEl.Value);
                    }
                }
                else
                {
                    AddUnknownNodeError(el);
                }
            }

            return lohnCol;
        }

        private K3LohnLine ReadLohnLine(XElement el)
        {
            // Fields whose element is missing keep the defaults of a new K3LohnLine; the
            // hyphenated name "KV-Entgelt" must match the name K3Saver writes.
            var line = new K3LohnLine();
            foreach (var subEl in el.Elements())
            {
                switch (subEl.Name.ToString())
                {
                    case "Gruppe":
                        line.Gruppe = subEl.Value;
                        break;
                    case "Bezeichnung":
                        line.Bezeichnung = subEl.Value;
                        break;
                    case "KV-Entgelt":
                        line.KvEntgelt = ReadDecimal(subEl);
                        break;
                    case "Anzahl":
                        line.Anzahl = ReadDecimal(subEl);
                        break;
                    case "Anteil":
                        line.Anteil = ReadDecimal(subEl);
                        break;
                    default:
                        AddUnknownNodeError(subEl);
                        break;
                }
            }
            return line;
        }


        /// <summary>
        /// Read K3ArbeitszeitLine container
        /// </summary>
        /// <param name="el"></param>
        /// <returns></returns>
        private K3ArbeitszeitLineCol ReadArbeitszeitLines(XElement el)
        {
            // Builds the working-time table from K3ArbeitszeitLine children; WochenarbeitszeitKv
            // is not read here but set on this collection later by ReadK3Elements.
            var zeitarbeitCol = new K3ArbeitszeitLineCol();
            foreach (var subEl in el.Elements())
            {
                if (subEl.Name.ToString() == "K3ArbeitszeitLine")
                {
                    var line = ReadArbeitszeitline(subEl);
                    // Same rule as the wage table: empty or duplicate rows are dropped with a
                    // warning that shows their text content.
                    if (!line.IsEmpty() && !zeitarbeitCol.Contains(line))
                    {
                        zeitarbeitCol.Add(line);
                    }
                    else
                    {
                        SendWarning("Ungültige Zeile K3-Arbeitszeit '{0}'", subEl.Value);
                    }
                }
                else
                {
                    AddUnknownNodeError(el);
                }
            }

            return zeitarbeitCol;
        }

        private K3ArbeitszeitLine ReadArbeitszeitline(XElement el)
        {
            var line = new K3ArbeitszeitLine();
            foreach (var subEl in el.Elements())
            {
                switch (subEl.Name.ToString())
                {
                    case "Nr":
                        // Nr is read as an integer, while the other numeric fields of the row are
                        // read as decimals.
                        line.Nr = ReadInt(subEl);
                        break;
                    case "Bezeichnung":
                        line.Bezeichnung = subEl.Value;
                        break;
                    case "Stunden":
                        line.Stunden = ReadDecimal(subEl);
                        break;
                    case "Zuschlag":
                        line.Zuschlag = ReadDecimal(subEl);
                        break;
                    default:
                        AddUnknownNodeError(subEl);
                        break;
                }
            }
            return line;
        }

    }

}
