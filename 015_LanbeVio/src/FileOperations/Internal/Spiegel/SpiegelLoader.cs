/*
 * Reads the price-comparison settings file into the project object passed in, in two passes chosen
 * by preBieter. The true pass reads the score-sheet display flag, the criteria catalog into the
 * tender rules and the last selected variant group. The false pass resolves the stored current
 * bidder number against BieterDictionary, so it can only find a bidder once bidders are loaded.
 * Unknown elements, duplicate criteria and bad enum values are reported through SendError or
 * AddUnknownNodeError, and reading then continues.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.DataTypes.Project.Spiegel.Punktebewertung;
using System.Xml.Linq;
using System.Security;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.FileOperations.Internal.Spiegel {
    public class SpiegelLoader : XmlLoader {
        /// <summary>
        /// Refers to the caller's project object, so every value read goes straight into it; the
        /// ref parameter itself is never reassigned.
        /// </summary>
        private readonly LvProjectData _p;

        public SpiegelLoader(ref LvProjectData p, string path, AvaError ae) : base(path, ae) {
            _p = p;
        }

        public void Run(bool preBieter) {
            // A missing file is not reported; the project keeps its current comparison settings.
            if (!File.Exists(FilePath)) { return; }
            // Any exception, including a failed version check, ends the pass at that point and is
            // reported with its message; values already assigned stay in the project.
            try {
                Doc = XDocument.Load(FilePath);
                VersionOkOrException();
                if (Doc.Root != null) {
                    foreach (XElement el in Doc.Root.Elements()) {
                        // In the first pass, matched cases continue to the next element, while any
                        // name no case handles falls out of the switch to the unknown-node report
                        // below.
                        if (preBieter) {
                            switch (el.Name.ToString()) {
                                case "ErrorProtocol":
                                // These are handled in the second pass or not at all, so the first
                                // pass skips them without an error.
                                case "CurrentBieter":
                                case "SelectedBieter":
                                case "Variantengruppen":
                                    continue; 
                                case "DisplayPunktebewertung":
                                    _p.Spiegel.DisplayPunktebewertung = ReadBool(el);
                                    continue;
                                case "Criterias":
                                    ReadKriterien(el);
                                    continue;
                                case "SelectedVariantengruppe":
                                    // A group number that matches no variant group sets
                                    // LastSelectedVg to null without reporting anything.
                                    _p.Spiegel.LastSelectedVg = _p.Varianten.FirstOrDefault(vg=>vg.Nummer == el.Value);
                                    continue;
                            }
                        } else {
                            // post: bieter
                            switch (el.Name.ToString()) {
                                // In the second pass every case continues, so no element reaches
                                // the unknown-node report; only these two names are examined.
                                case "CurrentBieter":
                                    int bn = ReadInt(el);
                                    // For example, a stored 3 selects BieterDictionary[3]; a
                                    // number missing from the dictionary is reported and
                                    // CurrentBieter keeps its previous value.
                                    if (!_p.Spiegel.BieterDictionary.TryGetValue(bn,
                                            out BieterSpiegel? bs)) {
                                        SendError("Bieternummer {0} für ausgewählten Bieter ist ungültig",
                                            el.Value);
                                    } else {
                                        _p.Spiegel.CurrentBieter = bs;
                                    }
                                    continue;
                                case "SelectedBieter":
                                    // Only the child names are checked here; valid "Bieter"
                                    // children are not read.
                                    foreach (var child in el.Elements()) {
                                        if (child.Name != "Bieter") AddUnknownNodeError(child);
                                    }
                                    continue;
                                default:
                                    continue;
                            }
                        }

                        // Reached only in the first pass, for element names no case handles.
                        AddUnknownNodeError(el);
                    }
                }
            }
            catch (Exception exp) {
                SendError(exp.Message);
            }
        }

        /// <summary>
        /// Supplies 1.0 to the base class's version handling; SpiegelSaver writes "1.0" as the
        /// Version attribute.
        /// </summary>
        protected override decimal GetVersion() {
            return 1.0m;
        }

        // Kriteriendatenbank
        private void ReadKriterien(XElement el) {
            foreach (XElement elCrit in el.Elements()) {
                switch (elCrit.Name.ToString()) {
                    case "Zulassungskriterien":
                    case "Eignungskriterien":
                        ReadEignungskriterien(elCrit, _p.Vergabe.Eignungskriterien);
                        break;
                    case "Zuschlagskriterien":
                        ReadZuschlagskriterien(elCrit, _p.Vergabe.Zuschlagskriterien);
                        break;
                    default:
                        AddUnknownNodeError(elCrit);
                        break;
                }
            }
        }

        /// <summary>
        /// Builds each criterion from empty strings and fills number, name and long text from its
        /// children, so a criterion without Number keeps an empty number. Only the first criterion
        /// with a given number is kept; later duplicates are reported and dropped.
        /// </summary>
        private void ReadEignungskriterien(XElement el, KriteriumCollection zkDictionary) {
            foreach (XElement elZk in el.Elements()) {
                if (elZk.Name == "Eignungskriterium" || elZk.Name == "Zulassungskriterium")  {
                    Eignungskriterium zk = new Eignungskriterium("", "");
                    foreach (XElement el2 in elZk.Elements()) {
                        switch (el2.Name.ToString()) {
                            case "Number":
                                zk.Nummer = el2.Value;
                                break;
                            case "Name":
                                zk.Bezeichnung = el2.Value;
                                break;
                            case "Langtext":
                                zk.Langtext = (LargeString) el2.Value;
                                break;
                            default:
                                AddUnknownNodeError(el2);
                                break;
                        }
                    }
                    if (!zkDictionary.Contains(zk.Nummer)) {
                        zkDictionary.Add(zk);
                    }
                    else {
                        SendError("Mehrfach vorhandenes Eignungskriterium {0}", zk.Nummer);
                    }
                }
                else {
                    AddUnknownNodeError(elZk);
                }
            }
        }

        /// <summary>
        /// Applies the same rule as for qualification criteria: the first criterion with a number
        /// wins, and repeats are reported and not added.
        /// </summary>
        private void ReadZuschlagskriterien(XElement el, KriteriumCollection zkDictionary) {
            foreach (XElement elZk in el.Elements()) {
                if (elZk.Name.ToString() == "Zuschlagskriterium") {
                    ZuschlagsKriterium zk = ReadZuschlagskriterium(elZk);
                    if (!zkDictionary.Contains(zk.Nummer)) {
                        zkDictionary.Add(zk);
                    }
                    else {
                        SendError("Mehrfach vorhandenes Zulassungskriterium {0}", zk.Nummer);
                    }
                }
                else {
                    AddUnknownNodeError(elZk);
                }
            }
        }

        private ZuschlagsKriterium ReadZuschlagskriterium(XElement el) {
            // Starts from empty strings and zeros, so any child element that is absent leaves its
            // default in place.
            ZuschlagsKriterium zk = new ZuschlagsKriterium("", "", 0, 0, 0);
            //Zusätzlich Subelemente lesen
            foreach (XElement el2 in el.Elements()) {
                switch (el2.Name.ToString()) {
                    case "Number":
                        zk.Nummer = el2.Value;
                        break;
                    case "Name":
                        zk.Bezeichnung = el2.Value;
                        break;
                    case "ScoreCalc":
                        // Manuell is passed as the default argument; when the stored name is not
                        // accepted, the error below is reported.
                        zk.ScoreCalc =
                            (PunkteBerechnung) AvaEnumType.InitFromName(
                                PunkteBerechnung.Manuell, el2.Value, out bool scoreCalcOk, false);
                        if (!scoreCalcOk) SendError("Ungültiger Wert ScoreCalc : {0}", el2.Value);
                        break;
                    case "PointSource":
                        zk.PointSource = ReadPointSource(el2);
                        break;
                    case "Weighting":
                        zk.Weighting = ReadDecimal(el2);
                        break;
                    case "Min":
                        zk.MinPoints = ReadDecimal(el2);
                        break;
                    case "Max":
                        zk.MaxPoints = ReadDecimal(el2);
                        break;
                    case "ValuePointMap":
                        zk.ValuePointMap = ReadValuePointMap(el2);
                        break;
                    case "MalusPerPercent":
                        zk.Malus = ReadDecimal(el2);
                        break;
                    case "Langtext":
                        zk.Langtext = (LargeString) el2.Value;
                        break;
                    default:
                        AddUnknownNodeError(el2);
                        break;
                }
            }

            return zk;
        }

        /// <summary>
        /// decimal.MinValue marks a value that was never read. An Item is added only when it has a
        /// non-empty Key and a Value: Key "A" with Value 5 adds A → 5, while an Item with only a
        /// Key is dropped silently. A repeated key overwrites the earlier value.
        /// </summary>
        private Dictionary<string, decimal> ReadValuePointMap(XElement el) {
            Dictionary<string, decimal> d = new Dictionary<string, decimal>();
            foreach (XElement elZk in el.Elements()) {
                if (elZk.Name.ToString() == "Item") {
                    string? key = null;
                    decimal val = decimal.MinValue;
                    foreach (XElement el2 in elZk.Elements()) {
                        switch (el2.Name.ToString()) {
                            case "Key":
                                key = el2.Value;
                                break;
                            case "Value":
                                val = ReadDecimal(el2);
                                break;
                            default:
                                AddUnknownNodeError(el2);
                                break;
                        }
                    }

                    if (!string.IsNullOrEmpty(key) && val != decimal.MinValue) {
                        d[key] = val;
                    }
                }
                else {
                    AddUnknownNodeError(elZk);
                }
            }

            return d;
        }

        private PunkteSource ReadPointSource(XElement el) {
            // Fields are filled in place, the enums through out parameters of ReadEnum; absent
            // children leave the PunkteSource defaults.
            PunkteSource res = new PunkteSource();
            foreach (XElement el2 in el.Elements()) {
                switch (el2.Name.ToString()) {
                    case "Type":
                        ReadEnum(el2, out res.Type);
                        break;
                    case "CustomValueName":
                        res.CustomValueName = el2.Value;
                        break;
                    case "TargetValueMode":
                        ReadEnum(el2, out res.TvMode);
                        break;
                    case "TargetValue":
                        res.TargetValue = ReadDecimal(el2);
                        break;
                    default:
                        AddUnknownNodeError(el2);
                        break;
                }
            }

            return res;
        }
    }
}
