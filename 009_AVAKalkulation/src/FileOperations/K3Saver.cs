/*
 * Writes one K3Data object as an XML document in the layout K3Loader reads. Run opens the document
 * and the root element, lets WriteK3Elements emit a single K3 element with its scalar values and
 * both tables, and then closes both. The Write* helpers of the base write to the XmlWriter given
 * to the constructor. Element names here must match the switch cases in K3Loader exactly, because
 * the loader compares them as plain strings.
 */
using System;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations.Internal;
using AVAKalkulation.DataTypes;
using AVAKalkulation.Properties;
using System.Xml;

namespace AVAKalkulation.FileOperations
{
    /// <summary>
    ///     Saver for K3 XML-Dateien. Usage:
    ///     1.) Start saver using constructor
    ///     2.) Call Run() to store one K3
    ///     3.) Dispose saver
    /// </summary>
    internal class K3Saver : XmlSaver
    {
        #region main interface
        public K3Saver(string path, XmlWriter writer) : base(path, writer) { }
        public void Run(K3Data container)
        {
            WriteStartDocument();
            // The root carries "Version" with "1.0", the same number K3Loader.GetVersion returns.
            WriteStartElement("SYDANIX-AVA-K3", "Version", "1.0");
            WriteK3Elements(container);
            WriteEndElement();
            WriteEndDocument();
        }
        #endregion

        public void WriteK3Elements(K3Data data)
        {
            // The tables come before the L-values, and WriteK3Zeitarbeitstafel writes
            // WochenarbeitszeitKv right after its table, which is the order K3Loader needs to
            // attach that value to the collection.
            WriteStartElement("K3");
            WriteString("Bezeichnung", data.Bezeichnung);
            WriteK3LohnTafelElement(data.LohnCol);
            WriteK3Zeitarbeitstafel(data.ArbeitszeitCol);
            WriteDecimal("L3BGewichtetesEntgelt", data.L3BGewichtetesEntgelt, 3);
            WriteDecimal("L4UnproduktiveZeitenAnteil", data.L4UnproduktiveZeitenAnteil, 3);
            WriteDecimal("L6AusserKvEntgeltAnteil", data.L6AusserKvEntgeltAnteil, 3);
            WriteDecimal("L7ZulagenAnteil", data.L7ZulagenAnteil, 3);
            WriteDecimal("L8ArbeitszeitzuschlaegeAnteil", data.L8ArbeitszeitzuschlaegeAnteil, 3);
            WriteDecimal("L12DirektePersonalnebenkostenAnteil", data.L12DirektePersonalnebenkostenAnteil, 3);
            WriteDecimal("L13UmgelegtePersonalnebenkostenAnteil", data.L13UmgelegtePersonalnebenkostenAnteil, 3);
            WriteDecimal("L14WeiterePersonalnebenkostenAnteil", data.L14WeiterePersonalnebenkostenAnteil, 3);
            WriteDecimal("L16Personalgemeinkosten", data.L16Personalgemeinkosten, 3);
            WriteDecimal("L20GesamtzuschlagGemass", data.L20GesamtzuschlagAnteil, 3);
            WriteDecimal("L9BAbgabepflichtigeAufwandsentschaedigung", data.L9BAbgabepflichtigeAufwandsentschaedigung, 3);
            WriteDecimal("L11BNichtAbgabepflichtigePersonalkosten", data.L11BNichtAbgabepflichtigePersonalkosten, 3);
            // K2Ref is optional. Without a linked K2 line no element is written and the loader
            // leaves K3Data.K2Ref unset; otherwise only the line's Index is stored and resolved
            // again on load.
            if (data.K2Ref != null)
            {
                WriteString("K2Ref", data.K2Ref.Index);
            }
            WriteEndElement();
        }

        /// <summary>
        /// Write K3 Lohntafel as subelement of K3 element
        /// </summary>
        /// <param name="lohnCol"></param>
        private void WriteK3LohnTafelElement(K3LohnLineCol lohnCol)
        {
            // Start K3 Lohntafel
            WriteStartElement("K3LohnCol");

            // Write K3 Lohnzeilen
            foreach (K3LohnLine k3ZlLine in lohnCol)
            {
                WriteStartElement("K3LohnLine");
                WriteString("Gruppe", k3ZlLine.Gruppe);
                WriteString("Bezeichnung", k3ZlLine.Bezeichnung);
                // The last argument to WriteDecimal is chosen per field: 2 here and for Anzahl, 3
                // for Anteil and the K3-level values, and 1 for WochenarbeitszeitKv.
                WriteDecimal("KV-Entgelt", k3ZlLine.KvEntgelt, 2);
                WriteDecimal("Anzahl", k3ZlLine.Anzahl, 2);
                WriteDecimal("Anteil", k3ZlLine.Anteil, 3);
                WriteEndElement();
            }

            WriteEndElement();
        }

        /// <summary>
        /// Write K3 Zeitarbeit tafel as subelment of K3 element
        /// </summary>
        /// <param name="azCol"></param>
        private void WriteK3Zeitarbeitstafel(K3ArbeitszeitLineCol azCol)
        {
            WriteStartElement("K3ArbeitszeitCol"); // Begin Zeitarbeittafel

            foreach (var azline in azCol)
            {
                WriteStartElement("K3ArbeitszeitLine");
                WriteInt("Nr", azline.Nr);
                WriteString("Bezeichnung", azline.Bezeichnung);
                WriteDecimal("Stunden", azline.Stunden, 2);
                WriteDecimal("Zuschlag", azline.Zuschlag, 3);
                WriteEndElement(); // K3ArbeitszeitLine
            }

            WriteEndElement(); // K3ArbeitszeitCol

            // Written after K3ArbeitszeitCol is closed, so it is a sibling of the table inside K3
            // and not a child; K3Loader reads it at the K3 level and stores it back on the
            // collection.
            WriteDecimal("WochenarbeitszeitKv", azCol.WochenarbeitszeitKv, 1);
        }

    }
}
