/*
 * Writes the price-comparison settings file that SpiegelLoader reads. The file holds the current
 * bidder number, the selected variant group number, the score-sheet display flag and the full
 * criteria catalog from the tender rules. Run produces the whole document, and WriteKriterien and
 * its helpers use the element names and groups the loader expects.
 */
using System.Security;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.DataTypes.Project.Spiegel;
using System.Collections.Generic;
using LanbeVio.DataTypes.Project.Spiegel.Punktebewertung;

namespace LanbeVio.FileOperations.Internal.Spiegel {
    public class SpiegelSaver : XmlSaver {
        private PreisSpiegel _spiegel;
        private Vergabebestimmungen _vergabe;


        public SpiegelSaver(PreisSpiegel spiegel, Vergabebestimmungen vb,
            string path) : base(path, null) {
            _spiegel = spiegel;
            _vergabe = vb;
        }

        public void Run() {
            WriteStartDocument();
            WriteStartElementWithProgramVersion("SYDANIX-AVA-Preisspiegel", "Version", "1.0");
            // The bidder and the variant group are stored by number only, and both are optional;
            // the loader turns them back into objects, resolving the bidder in its second pass.
            if (_spiegel.CurrentBieter != null) {
                WriteInt("CurrentBieter", _spiegel.CurrentBieter.BieterNumber);
            }

            if (_spiegel.LastSelectedVg != null) {
                WriteString("SelectedVariantengruppe", _spiegel.LastSelectedVg.Nummer);
            }

            WriteBool("DisplayPunktebewertung", _spiegel.DisplayPunktebewertung, true);
            WriteKriterien();

            WriteEndElement();
            WriteEndDocument();
        }

        /// <summary>
        /// Only Eignungskriterium and ZuschlagsKriterium instances are written, each under its own
        /// group; any other Kriterium kind in the collections is skipped.
        /// </summary>
        private void WriteKriterien() {
            WriteStartElement("Criterias");
            WriteStartElement("Eignungskriterien");
            foreach (Kriterium kriterium in _vergabe.Eignungskriterien) {
                if (kriterium is not Eignungskriterium eig) continue;
                WriteStartElement("Eignungskriterium");
                WriteString("Number", eig.Nummer);
                WriteString("Name", eig.Bezeichnung);
                WriteFormattedText("Langtext", eig.Langtext);
                WriteEndElement();
            }

            WriteEndElement();
            WriteStartElement("Zuschlagskriterien");
            foreach (Kriterium kriterium in _vergabe.Zuschlagskriterien) {
                if (kriterium is not ZuschlagsKriterium zk) continue;
                WriteStartElement("Zuschlagskriterium");
                WriteString("Number", zk.Nummer);
                WriteString("Name", zk.Bezeichnung);
                // ScoreCalc is stored by its name, which the loader converts back through
                // AvaEnumType.InitFromName.
                WriteString("ScoreCalc", zk.ScoreCalc.Name);
                WriteValueSource(zk);
                WriteDecimal("Weighting", zk.Weighting, 2);
                WriteDecimal("Min", zk.MinPoints, 2);
                WriteDecimal("Max", zk.MaxPoints, 2);
                WriteDecimal("MalusPerPercent", zk.Malus, 2);
                WriteValuePointMap(zk);
                WriteFormattedText("Langtext", zk.Langtext);
                WriteEndElement();
            }

            WriteEndElement();
            WriteEndElement();
        }

        /// <summary>
        /// PointSource is always written, with its two enums through WriteEnum and the target value
        /// with precision 2.
        /// </summary>
        private void WriteValueSource(ZuschlagsKriterium zk) {
            WriteStartElement("PointSource");
            WriteEnum("Type", zk.PointSource.Type);
            WriteString("CustomValueName", zk.PointSource.CustomValueName);
            WriteEnum("TargetValueMode", zk.PointSource.TvMode);
            WriteDecimal("TargetValue", zk.PointSource.TargetValue, 2);
            WriteEndElement();
        }

        /// <summary>
        /// An empty map writes no ValuePointMap element, so on loading the criterion keeps the map
        /// it was constructed with.
        /// </summary>
        private void WriteValuePointMap(ZuschlagsKriterium zk) {
            if (zk.ValuePointMap.Count > 0) {
                WriteStartElement("ValuePointMap");
                foreach (KeyValuePair<string, decimal> item in zk.ValuePointMap) {
                    WriteStartElement("Item");
                    WriteString("Key", item.Key);
                    WriteDecimal("Value", item.Value, 2);
                    WriteEndElement();
                }

                WriteEndElement();
            }
        }
    }
}
