/*
 * Reads the price-table index file, which lists imported price files and the calculated and
 * estimated price tables with their Leistungsbuch usage. Run parses three sections into separate
 * collections. Tables become PreistabelleCalc or PreistabelleEst objects rooted at the configured
 * prices directory and are filled through InitLbInfoValues. Imported-file entries are rebased onto
 * the current prices directory and dropped when the file is no longer there. The public
 * ReWriteFile flag gathers each reason the stored content differs from what was loaded (old
 * version, moved or vanished files), so the caller can save it again.
 */
using LanbeVio.Config.Datatypes.ImportedFile;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Angebot;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.Logics;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Error;

namespace LanbeVio.FileOperations.Internal.Prices
{
    public class PreistabellenInfoLoader : XmlLoader
    {
        /// <summary>
        /// Set during Run and only ever switched on here, never cleared; the caller reads it after
        /// Run.
        /// </summary>
        public bool ReWriteFile;
        private readonly DataControl _dc;

        public PreistabellenInfoLoader(DataControl dc, string filePath, AvaError ae)
            : base(filePath, ae)
        {
            _dc = dc;
        }

        /// <summary>
        /// All three outputs are assigned empty collections first, so they are non-null even when
        /// the file is missing or has no root.
        /// </summary>
        public void Run(
            out PreistabelleCollection prtEst,
            out PreistabelleCollection prtCalc,
            out ImportedFileCollection impFiles)
        {
            prtEst = [];
            prtCalc = [];
            impFiles = [];

            if (!File.Exists(FilePath))
                return;

            Doc = XDocument.Load(FilePath);
            if (Doc.Root == null)
                return;

            // Checked before any section is read, so an unexpected version is rejected before the
            // outputs are filled.
            VersionOkOrException();

            foreach (XElement element in Doc.Root.Elements())
            {
                switch (element.Name.ToString())
                {
                    case "ImportedFiles":
                        impFiles = ReadFileReadIndex(element);
                        break;
                    case "CalculatedPreisTables":
                        prtCalc = ReadPreisTables(element, Preistabelle.Type.KalkuliertePreise);
                        break;
                    case "EstimatedPreisTables":
                        prtEst = ReadPreisTables(element, Preistabelle.Type.Schaetzpreise);
                        break;
                    default:
                        AddUnknownNodeError(element);
                        break;
                }
            }

            // A file whose Version is 1, older than the 1.1 expected here, is marked for
            // rewriting.
            ReWriteFile |= Version == 1;
        }

        /// <summary>
        /// Integer 11 with scale 1, i.e. 1.1, which matches the Version attribute
        /// PreistabellenInfoSaver writes.
        /// </summary>
        protected override decimal GetVersion() => new(11, 0, 0, false, 1);

        /// <summary>
        /// Loads the imported-file list. Only entries whose file name, compared case-insensitively,
        /// is currently present in the configured prices directory are kept.
        /// </summary>
        private ImportedFileCollection ReadFileReadIndex(XElement el)
        {
            ImportedFileCollection result = [];
            string currentPricesDir = Path.GetFullPath(_dc.ConfigSys.PathPrices);
            // The directory listing is taken once per call. Entries are tested by file name only,
            // so the directory part of a stored path plays no role in the match.
            HashSet<string> expectedNames = new(Directory.GetFiles(currentPricesDir)
                                                       .Select(Path.GetFileName),
                                                StringComparer.OrdinalIgnoreCase);
            foreach (XElement node in el.Elements())
            {
                if (node.Name.ToString() == "File")
                {
                    ImportedFile file = new();
                    foreach (XElement innerNode in node.Elements())
                    {
                        switch (innerNode.Name.ToString())
                        {
                            case "FilePath":
                                {
                                    file.FilePath = innerNode.Value;
                                    break;
                                }
                            case "LastWriteTime":
                                {
                                    file.LastWriteTime = ReadAvaDateTime(innerNode);
                                    break;
                                }
                            default:
                                {
                                    AddUnknownNodeError(node);
                                    break;
                                }
                        }
                    }

                    // Example: a stored path old\dir\a.xml whose name a.xml exists in the prices
                    // directory becomes <prices dir>\a.xml and sets ReWriteFile because the path
                    // changed. If a.xml is absent, the entry is dropped and ReWriteFile is still
                    // set. Empty entries are skipped without setting the flag.
                    if (!file.IsEmpty())
                    {
                        string fileName = Path.GetFileName(file.FilePath);
                        if (expectedNames.Contains(fileName))
                        {
                            string remappedPath = Path.Combine(currentPricesDir, fileName);
                            if (!remappedPath.Equals(file.FilePath, StringComparison.OrdinalIgnoreCase))
                                ReWriteFile = true;
                            file.FilePath = remappedPath;
                            // Stored by Index, so an entry whose Index is already present replaces
                            // the earlier one.
                            result[file.Index] = file;
                        }
                        else
                        {
                            ReWriteFile = true;
                        }
                    }
                }
                else
                {
                    AddUnknownNodeError(node);
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the tables of one section. The type decides the concrete class, so both sections
        /// share this parser.
        /// </summary>
        private PreistabelleCollection ReadPreisTables(XElement el,
                                                       Preistabelle.Type type)
        {
            PreistabelleCollection result = [];

            foreach (XElement node in el.Elements())
            {
                if (node.Name.ToString() == "PreisTable")
                {
                    XAttribute name = node.Attribute("Name");
                    // A PreisTable element without a Name attribute is skipped without any error.
                    if (name != null)
                    {
                        Preistabelle newTable;
                        switch (type)
                        {
                            case Preistabelle.Type.KalkuliertePreise:
                                newTable = new PreistabelleCalc(_dc.ConfigSys.PathPrices,
                                                                name.Value);
                                break;
                            case Preistabelle.Type.Schaetzpreise:
                                newTable = new PreistabelleEst(_dc.ConfigSys.PathPrices,
                                                               name.Value);
                                break;
                            default:
                                newTable = null;
                                break;
                        }
                        if (newTable is not null)
                        {
                            ReadPreistableInfo(node, newTable);
                            // For duplicate names the first table is kept and an error is reported
                            // for the later one.
                            if (result.Contains(newTable.Name))
                                SendError("Preistabelle {0} mehrfach vorhanden", newTable.Name);
                            else result.Add(newTable);
                        }
                    }
                }
                else
                {
                    AddUnknownNodeError(node);
                }
            }
            return result;
        }

        /// <summary>
        /// Reads a table's stored count, Preisanteile mode and used Leistungsbücher, then passes
        /// them together to InitLbInfoValues. Values absent from the file reach it as 0, an empty
        /// list and NichtGesetzt.
        /// </summary>
        private void ReadPreistableInfo(XElement el,
                                        Preistabelle prtNew)
        {
            int lbSum = 0;
            List<Leistungsbuch> usedLbs = [];
            PreisanteileMode preisanteile = PreisanteileMode.NichtGesetzt;
            foreach (XElement node in el.Elements())
            {
                switch (node.Name.ToString())
                {
                    case "Count":
                        {
                            lbSum = ReadInt(node);
                            break;
                        }
                    // Preisanteil1 to Preisanteil3 and Preisindex are accepted and ignored, so
                    // files containing them raise no unknown-node error.
                    case "Preisanteil1":
                        {
                            break;
                        }
                    case "Preisanteil2":
                        {
                            break;
                        }
                    case "Preisanteil3":
                        {
                            break;
                        }
                    case "Preisanteile":
                        {
                            ReadEnum(node, out preisanteile);
                            break;
                        }
                    case "Preisindex":
                        {
                            break;
                        }
                    case "UsedLbs":
                        {
                            foreach (XElement inner in node.Elements())
                            {
                                if (inner.Name.ToString() == "Number")
                                {
                                    // Each number is resolved to a Leistungsbuch. Duplicates give
                                    // a warning and unresolved numbers only a debug warning, and
                                    // neither is added to usedLbs.
                                    var lb = LogicItemLoad.GetLeistungsbuch(inner.Value, null, false);
                                    if (lb != null)
                                    {
                                        if (!usedLbs.Contains(lb))
                                            usedLbs.Add(lb);
                                        else
                                            SendWarning("Preistabelle {0} - Leistungsbuch {1} mehrfach angegeben",
                                                        prtNew.Name,
                                                        inner.Value);
                                    }
                                    else
                                        SendDebugWarning("Preistabelle {0} - Leistungsbuch {1} konnte nicht gefunden werden",
                                                         prtNew.Name,
                                                         inner.Value);
                                }
                                else
                                {
                                    AddUnknownNodeError(inner);
                                }
                            }
                            break;
                        }
                    default:
                        {
                            AddUnknownNodeError(node);
                            break;
                        }
                }
            }
            prtNew.InitLbInfoValues(lbSum, usedLbs, preisanteile);
        }
    }
}
