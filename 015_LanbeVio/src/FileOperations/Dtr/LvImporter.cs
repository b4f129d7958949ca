/*
 * Creates and configures the format-specific importer that reads an exchange file into a project,
 * and provides steps shared by the importers. InitialiseLvImporter decides from the import
 * parameters whether data goes into a fresh project or the open one. It builds the target project,
 * picks the project configuration and constructs the importer for the file format. It then
 * replaces the importer's Project and PrjConfig with those choices, and the importer's abstract
 * Run, RunPreImport and Done do the format's work. FinalizeImportedProject afterwards applies
 * assignment marks to variant groups and enables positions. LvImportHelper holds a validator
 * chosen by file format and compares each imported position text with the library or project text.
 * It reports differences through the shared AvaError and adopts the stored text where it fits.
 */
using LanbeVio.AvaText;
using LanbeVio.Config;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.FileOperations.Dtr.A2063;
using LanbeVio.FileOperations.Dtr.B2062;
using LanbeVio.FileOperations.Dtr.Excel;
using LanbeVio.FileOperations.Dtr.Gaeb.Xml;
using LanbeVio.FileOperations.Dtr.Internal;
using LanbeVio.FileOperations.Internal;
using LanbeVio.Logics;
using LanbeVio.Logics.Parser;
using LanbeVio.Logics.Validator;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace LanbeVio.FileOperations.Dtr
{
    public abstract class LvImporter
    {
        public AvaError Ae;
        public ImportParams ImportParams;
        public ParseParams ParseParams;

        protected DataControl Dc;

        public LvProjectData Project;
        public ProjectConfig PrjConfig;

        /// <summary>
        /// Built once in the constructor from the positions of the project passed in, so it does
        /// not follow later changes to Project.
        /// </summary>
        protected SortedDictionary<string, PositionCollection> OgUnitedRelationMap;

        public abstract void Run();
        public abstract void RunPreImport();
        public abstract void Done();

        /// <summary>
        /// PrjConfig starts as a ProjectConfig built from the DataControl's config;
        /// InitialiseLvImporter overwrites it afterwards with the configuration chosen for the
        /// format.
        /// </summary>
        protected LvImporter(DataControl dc, LvProjectData project, ImportParams importParams, AvaError ae)
        {
            Ae = ae;
            Dc = dc;
            Project = project;
            PrjConfig = new ProjectConfig(dc.Config);
            OgUnitedRelationMap = Project.Positions.GetUnitedOgPosDictionary();


            ImportParams = importParams;
            ParseParams = new ParseParams(new IRefItem("LvImport"), ae);
        }

        /// <summary>
        /// Initialize project and and the corresponding import class. Also the project config is set here (global or local)
        /// </summary>
        /// <param name="dc">Parent DataControl of the LvImporter</param>
        /// <param name="project">Project of the parent DataControl</param>
        /// <param name="importParams">Parameters of the import settings</param>
        /// <param name="ae">AvaError of the main thread</param>
        /// <returns>Instance of the DataExchangeFileFormat dependent LvImporter</returns>
        public static LvImporter InitialiseLvImporter(DataControl dc, ImportParams importParams, AvaError ae)
        {
            // A new project is used only for an LV/JA import that is not inserted. The open
            // project counts as current only when inserting or importing a bidder. Example: with
            // ImportLv, InsertInProject and ImportBieter all false, both flags are false, so
            // dc.Project is still the base but the local config file is loaded.
            var isImportInNewProject = importParams.ImportLv && !importParams.InsertInProject;     //Import LV/JA into new project
            var isUseCurrentProject = !isImportInNewProject && (importParams.InsertInProject || importParams.ImportBieter);
            var newProject = isImportInNewProject ? new LvProjectData((LeistungsbuchCollection)null, true) : dc.Project;

            ProjectConfig projectCfg = dc.Config;
            LvProjectData importProject = null;

            LvImporter result = null;
            switch (importParams.FileFormat)
            {
                case DataExchangeFileFormat.A2063:
                    // A2063 builds its project from the LBs used in the open project, or null when
                    // nothing is inserted, rather than from newProject.
                    importProject = new LvProjectData(GetLbCol(dc, importParams), false);
                    projectCfg = isUseCurrentProject ?
                                 dc.Config
                               : FileLoader.LoadProjectConfig(Path.Combine(Globals.PathLocal, ProductConfig.Instance.AvaProjectCfgFileName), ae, true);
                    result = new LvImportA2063(dc, importProject, importParams, ae);
                    break;

                case DataExchangeFileFormat.AbisExcel:
                    importProject = new LvProjectData(newProject, false);
                    projectCfg = isUseCurrentProject ?
                                 dc.Config
                               : FileLoader.LoadProjectConfig(Path.Combine(Globals.PathLocal, ProductConfig.Instance.AvaProjectCfgFileName), ae, true);
                    importProject.LocalBieter = new BieterClass {Currency = projectCfg.Currency };
                    result = new LvAbisExcelImport(dc, importProject, importParams, ae);
                    break;

                case DataExchangeFileFormat.Excel:
                    // When inserting, the open config and a local bidder with its currency are
                    // used. Otherwise a standalone project gets the used LBs and the local config,
                    // without a local bidder.
                    if (isUseCurrentProject)
                    {
                        importProject = new LvProjectData(newProject, false);
                        projectCfg = dc.Config;
                        importProject.LocalBieter = new BieterClass { Currency = projectCfg.Currency };
                    }
                    else
                    {
                        importProject = new LvProjectData(GetLbCol(dc, importParams), true);
                        projectCfg = FileLoader.LoadProjectConfig(Path.Combine(Globals.PathLocal, ProductConfig.Instance.AvaProjectCfgFileName), ae, true);
                    }

                    result = new LvExcelImport(dc, importProject, importParams, ae);
                    break;

                case DataExchangeFileFormat.GaebXml:
                    importProject = new LvProjectData(newProject, false);
                    // GaebXml and Gaeb2000 load the local config file regardless of whether the
                    // open project is used.
                    projectCfg = FileLoader.LoadProjectConfig(Path.Combine(Globals.PathLocal, ProductConfig.Instance.AvaProjectCfgFileName), ae, true);
                    importProject.LocalBieter = new BieterClass { Currency = projectCfg.Currency };
                    result = new LvGaebXmlImport(dc, importProject, importParams, ae);
                    break;
                case DataExchangeFileFormat.Gaeb2000:
                    importProject = new LvProjectData(newProject, false);
                    projectCfg = FileLoader.LoadProjectConfig(Path.Combine(Globals.PathLocal, ProductConfig.Instance.AvaProjectCfgFileName), ae, true);
                    importProject.LocalBieter = new BieterClass { Currency = projectCfg.Currency }; result = new LvGaeb2000Import(dc, importProject, importParams, ae);
                    break;
                case DataExchangeFileFormat.Gaeb90:
                    importProject = new LvProjectData(newProject, false);
                    projectCfg = isUseCurrentProject ?
                                 dc.Config
                               : FileLoader.LoadProjectConfig(Path.Combine(Globals.PathLocal, ProductConfig.Instance.AvaProjectCfgFileName), ae, true);
                    importProject.LocalBieter = new BieterClass { Currency = projectCfg.Currency };
                    result = new LvGaeb90Import(dc, importProject, importParams, ae);
                    break;

                case DataExchangeFileFormat.B2063:
                    importProject = new LvProjectData(GetLbCol(dc, importParams), true); //Always read with AVA Stamm
                    projectCfg = isUseCurrentProject ?
                                 dc.Config
                               : FileLoader.LoadProjectConfig(Path.Combine(Globals.PathLocal, ProductConfig.Instance.AvaProjectCfgFileName), ae, true);
                    result = new LvImportB2063(dc, importProject, importParams, ae);
                    break;

                case DataExchangeFileFormat.AbisInternal:
                    importProject = new LvProjectData((LeistungsbuchCollection)null, true);
                    projectCfg = isUseCurrentProject ?
                                 dc.Config
                               : FileLoader.LoadProjectConfig(Path.Combine(Globals.PathLocal, ProductConfig.Instance.AvaProjectCfgFileName), ae, true);
                    var pn = new ProjectName { AvaProjectPath = "", LeistungsverzeichnisName = Path.GetFileNameWithoutExtension(importParams.FilePath) };

                    // The importer is created only if the license check for a project named after
                    // the file name passes; otherwise result stays null and null is returned.
                    if (FileHandler.TestProjectLicense(dc, pn, false, ae, false))
                    {
                        result = new InternalLvImporter(dc, importProject, pn, importParams, ae);
                    }

                    break;
            }

            // Runs only when an importer was made, so a null return means an unmatched format or a
            // failed license check. PrjConfig is rebuilt from projectCfg, replacing the one the
            // constructor made from dc.Config.
            if (result != null)
            {
                importProject.Varianten = (VariantengruppeCollection)importProject.Varianten.ItemCopy();    //Hack because the refs are changed
                result.Project = importProject;
                result.PrjConfig = new ProjectConfig(projectCfg);
            }
            return result;
        }

        /// <summary>
        /// Get the LB of the current project, only if import needs it!
        /// </summary>
        /// <param name="dc">Current DataControl</param>
        /// <param name="ip">Current ImportParams</param>
        /// <returns>Current LB in Project</returns>
        private static LeistungsbuchCollection GetLbCol(DataControl dc, ImportParams ip)
        {
            // Returns null unless one of the three insert flags is set, so standalone imports
            // start without a library list. Otherwise it returns the LBs used by positions of the
            // open project.
            if (!ip.InsertInProject && !ip.InsertBieterToSpiegel && !ip.InsertInBieter)
            {
                return null;
            }
            return dc.Project.Positions.GetUsedLBs();
        }

        public static void FinalizeImportedProject(LvProjectData project, AvaError ae)
        {
            // Each assignment mark is applied to every variant group, so 2 groups and 3 marks give
            // 6 updates. Positions are enabled only afterwards, so that step sees the updated
            // groups.
            foreach (var variantengruppe in project.Varianten)
            {
                foreach (var zuordnungszeichen in project.Zuordnungszeichen)
                {
                    LogicProject.UpdateVariantengruppeColWithZuordnungszeichen(zuordnungszeichen, project, variantengruppe, ae);
                }
            }

            LogicProject.SetEnabledPositionsFromZzVar(project.Varianten, project.Positions);
        }

        /// <summary>
        /// Builds one flexible-structure LB per key of posNumberMap from that key's position
        /// numbers and records it in ImportParams.LbMap. Keys with fewer numbers are processed
        /// first.
        /// </summary>
        protected void SetLbsForFreieGliederung(Dictionary<string, List<string>> posNumberMap)
        {
            int randomOkz = 0;

            // The working list starts as a shallow copy of the local LBs and gains each newly
            // added LB, so later keys can be matched against LBs created for earlier keys.
            var allLbs = (LeistungsbuchCollection)Project.LocalLBs.ShallowCopy();
            foreach (KeyValuePair<string, List<string>> x in posNumberMap.OrderBy(x => x.Value.Count))
            {
                var lb = new Leistungsbuch(Dc.ConfigSys.PathTexts);

                // Numbers are sorted by length, so MakeLengthsAndTypesArray sees the levels in
                // ascending length.
                var posLengthsAndTypes = MakeLengthsAndTypesArray(x.Value.OrderBy(l => l.Length).ToList());

                lb.Structure.InitFromFullLengthTypeArray(posLengthsAndTypes, Ae);
                lb.Structure.AllowFlexibleStructure = true;
                lb.InitA2063FreeStructure();

                // FindSuitableLb may replace lb through ref with a matching existing LB. When none
                // fits, the new LB gets a placeholder number "#0", "#1" and so on, counting only
                // the unmatched keys.
                if (!LeistungsbuchKenndaten.FindSuitableLb(allLbs, null, ref lb, false, Ae))
                {
                    lb.Nummer = "#" + randomOkz;
                    randomOkz += 1;
                }
                if (!ImportParams.LbMap.Contains(x.Key))
                {
                    // Hg is taken only from five-character keys and Og only from keys of three or
                    // more. Key "12345" gives Hg "23" and Og "45"; key "1234" gives Hg "" and Og
                    // "34"; key "12" gives both empty.
                    ImportParams.LbMap.Add(new ImportParams.LbMapEntry { Bezeichnung = lb.Kenndaten.Bezeichnung, Date = lb.Kenndaten.VersionsDatum, Version = lb.Kenndaten.VersionsNummer, Hg = x.Key.Length == 5 ? x.Key[1] + x.Key[2].ToString() : "", Og = x.Key.Length < 3 ? "" : x.Key.Substring(x.Key.Length - 2), LbTarget = lb });
                    if (allLbs.Contains(lb.Nummer) == false)
                    {
                        allLbs.Add(lb);
                    }
                }
                else
                {
                    // An existing entry keeps its description, date and version; only its target
                    // LB is replaced.
                    ImportParams.LbMap[x.Key].LbTarget = lb;
                }
            }
        }

        /// <summary>
        /// Creates an array of PosNumberStructureItems with length and type of a sorted list of posNumbers
        /// </summary>
        /// <param name="sortedList">List of posNumbers with a distinct LV structure, need to be sorted!</param>
        /// <returns>PosNumberStructureItem[] filled with the structure</returns>
        public static PosNumberStructureItem[] MakeLengthsAndTypesArray(List<string> sortedList)
        {

            // Only the first string of each new length sets that level's content rules from its
            // last character, so unsorted input repeats levels. Example: "01","02","0103","0103A"
            // give lengths 2, 4 and 5 with rules from "1", "3" and "A".
            var l = new List<PosNumberStructureItem>();
            var currentLength = -1;
            foreach (var s in sortedList)
            {
                if (s.Length != currentLength)
                {

                    currentLength = s.Length;
                    var item = new PosNumberStructureItem { Length = currentLength };
                    item.SetContentRulesByContent(s.LastOrDefault().ToString());
                    currentLength = s.Length;
                    l.Add(item);
                }
            }

            return l.ToArray();
        }
    }

    public class LvImportHelper
    {
        private readonly DataControl _dc;
        private readonly AvaError _ae;
        private readonly LvProjectData _project;
        private readonly Validator _validator;
        private readonly ImportParams _importParams;

        public LvImportHelper(DataControl dc, LvProjectData project, ImportParams ip, AvaError ae)
        {
            _dc = dc;
            _project = project;
            _importParams = ip;

            // A2063, B2063 and GAEB XML each get their own validator; every other format gets
            // KeineValidierung. The validator is later used to check Stichwortlücken.
            if (ip.FileFormat == DataExchangeFileFormat.A2063)
            {
                _validator = Validator.InitializeValidator(dc, ValidatorType.A2063, ae);
            }
            else if (ip.FileFormat == DataExchangeFileFormat.B2063)
            {
                _validator = Validator.InitializeValidator(dc, ValidatorType.B2063, ae);
            }
            else if (ip.FileFormat == DataExchangeFileFormat.GaebXml)
            {
                _validator = Validator.InitializeValidator(dc, ValidatorType.GaebXml32, ae);
            }
            else
            {
                _validator = Validator.InitializeValidator(dc, ValidatorType.KeineValidierung, ae);
            }

            _ae = ae;
        }

        public Validator GetValidator()
        {
            return _validator;
        }

        /// <summary>
        /// Compares new Positionstext with Positionstext from AVA stamm or the local LB or project
        /// </summary>
        /// <param name="ptNew">Positionstext that is imported and set from the Datenträger</param>
        /// <param name="mfv">Mittelfristige Vergabe Wert as string</param>
        /// <param name="contentKurztextLuecke">Missing content, that is between a asterisk in the Leitext</param>
        /// <param name="lueckenContent">Missing content in filling gaps in the Langtext</param>
        /// <param name="posIndex">PositionIndex of Position for errors</param>
        /// <param name="insertInProject">True if new position is inserted in an existing project</param>
        /// <param name="newLv">True if import is a LV, JA or LG file to be opened in AVA</param>
        /// <param name="checkLangtext">True if Langtext shall be checked for equality else only Standardtext</param>
        public void ComparePositionstextToExistingLb(ref Positionstext ptNew, string mfv, out string contentKurztextLuecke, out List<string> lueckenContent, PositionsIndexClass posIndex, bool insertInProject, bool newLv, bool checkLangtext = true)
        {
            //im Text eingebaute kurztextlücke
            contentKurztextLuecke = "";
            //Ersatzinhalt für Lücken im Text
            lueckenContent = null;

            //überprüfung der positionstext
            var loc = posIndex.PrintPrefix(false, "");
            Positionstext ptProject = null;

            // The standard text is always looked up first. The project lookup below can override
            // it, because ptProject wins over ptLb when both exist.
            var ptLb = _dc.Ptm.GetPositionstextStamm(ptNew, _ae, true);

            // When inserting into a project or not opening a new LV, additional positions drop the
            // standard hit, so they are matched only against the project's texts.
            if (insertInProject || !newLv)
            {
                //if this positionstext is not in avso stamm then it should be a zusatzposition. but maybe this position was already inserted to project
                //therefor check in project zusatzpositionenn
                if (ptNew.IsZusatzposition)
                {
                    ptLb = null;
                }
                ptProject = PosTextManager.GetPositionstextProject(_dc.Project, ptNew);
            }

            var ptRes = ptProject ?? ptLb;

            if (ptRes != null)
            {
                //wenn gleich passt alles
                var isPositionstextEqual = ptRes.IsPositionstextEqual(ptNew, false, true);
                // -1 means no match. Any other value is the index passed to GetContentObject and
                // GetLangtext of the stored text.
                if (isPositionstextEqual == -1)
                {
                    //wenn es sich nur um eine eingebaute Kurztextluecke handelt, nicht warnen
                    if (!ptRes.IsKurztextEqual(ptNew, 0) && ptRes.GetKurztext(0, "").Contains('*'))
                    {
                        if (HandlePotentialInsertedKurztextlueckenPosition(ptRes, ptNew, posIndex, out contentKurztextLuecke))
                            return;
                    }
                    _ae.OnError(loc, ErrorType.Warning, 
                                "Position im Datenträger ist nicht ident mit der Position im {0}!",
                                ptRes.Herkunft == PosHerkunft.Projektzusatz ? "Projekt" : "Leistungsbuch");

                    _ae.OnErrorXml(loc, ErrorType.Warning, LogicPos.PosTextEqualError(ptRes, ptNew, _ae, checkLangtext));
                }
                else if (newLv && ptRes.GetContentObject(isPositionstextEqual).AusschreiberlueckenCount !=
                         ptNew.GetContentObject().AusschreiberlueckenCount)
                {
                    // For a new LV whose matching texts differ only in the number of
                    // Ausschreiberlücken, a warning is given only when the imported text has more.
                    // In both cases the gap contents come from the Langtext difference and ptNew
                    // is replaced by the stored text through ref.
                    if (ptRes.GetContentObject(isPositionstextEqual).AusschreiberlueckenCount <
                        ptNew.GetContentObject().AusschreiberlueckenCount)
                    {
                        _ae.OnError(loc, ErrorType.Warning,
                                    "Position im Datenträger hat mehr Ausschreiberlücken als im {0}! Es können nicht alle Inhalte zugeordnet werden",
                                    ptRes.Herkunft == PosHerkunft.Projektzusatz ? "Projekt" : "Leistungsbuch");
                    }

                    lueckenContent = PositionstextContent.GetLangtextLueckenContentDifference(ptRes.GetLangtext(isPositionstextEqual, ""), ptNew.GetLangtext());
                    ptNew = ptRes;
                }
            }
            else if ((ptNew.Herkunft == PosHerkunft.Standard) || (ptNew.Herkunft == PosHerkunft.Ergaenzung))
            {
                // With no stored text, standard and supplement positions from a non-local, not
                // freely formulated LB are reported during an LV import. They are recorded as
                // unknown once per TextIndex.
                if (ptNew.Leistungsbuch != null && !ptNew.Leistungsbuch.IsLocalLb() && (ptNew.Leistungsbuch.IsFreiFormuliert() == false) &&
                    (_importParams.ImportLv))
                {
                    _ae.OnError(loc, ErrorType.Warning, "Position ist nicht im Leistungsbuch enthalten!");

                    if (!_project.UnknownStandardPositions.Contains(ptNew.TextIndex))
                    {
                        _project.UnknownStandardPositions.Add(ptNew);
                    }
                }
            }

            //wenn letztes auch nicht das ist, probieren wir mal die Mehrfachverwendung aus.
            if (!string.IsNullOrEmpty(mfv) && _project.Zusatzpositionen.Contains(ptNew.TextIndex))
            {
                ptProject = _project.Zusatzpositionen[ptNew.TextIndex];
                if (ptProject.IsPositionstextEqual(ptNew, false, true) == -1)
                {
                    _ae.OnErrorXml(loc, ErrorType.Warning, "Mehrfachverwendung unterscheidet sich im Inhalt von Ursprungs-Position!");
                    _ae.OnErrorXml(loc, ErrorType.Warning, LogicPos.PosTextEqualError(ptProject, ptNew, _ae, checkLangtext));
                }
            }
        }

        /// <summary>
        /// Example: stored Kurztext "Beton * Guete" puts '*' at 6, giving prefix "Beton " and
        /// suffix " Guete". Imported "Beton C25 Guete" has length 15, starts with the prefix and
        /// ends with the suffix. The content is then Substring(6, 15 - 6 - 6) = "C25".
        /// </summary>
        private bool HandlePotentialInsertedKurztextlueckenPosition(Positionstext ptCompare, Positionstext ptNew, PositionsIndexClass posNumber, out string contentKurztextluecke)
        {
            contentKurztextluecke = "";
            
            // Kurztext enthält eine Kurztextlücke
            var pColLuecke = ptCompare.GetKurztext(0, "").IndexOf('*');

            // The suffix is empty when '*' is the last character, and the prefix is empty when '*'
            // is the first.
            var kurztextNachLuecke = ptCompare.GetKurztext(0, "").Length > pColLuecke + 1
                                ? ptCompare.GetKurztext(0, "").Substring(pColLuecke + 1) : "";
            var kurztextVorLuecke = ptCompare.GetKurztext(0, "").Substring(0, pColLuecke);

            //prüfen ob kurztextVorLuecke im compare-Kurztext2 enthalten ist.
            if (ptNew.GetKurztext(0, "").StartsWith(kurztextVorLuecke))
            {
                //prüfen ob kurztext 2 im compare kurztext 1 enthalten ist.
                if (string.IsNullOrEmpty(kurztextNachLuecke) || (ptNew.GetKurztext(0, "").Length >= pColLuecke + kurztextNachLuecke.Length && ptNew.GetKurztext(0, "").EndsWith(kurztextNachLuecke)))
                {
                    if (kurztextNachLuecke != null)
                        contentKurztextluecke = ptNew.GetKurztext(0, "").Substring(pColLuecke, ptNew.GetKurztext(0, "").Length - kurztextNachLuecke.Length - pColLuecke).Trim();

                    // The validator may adjust the gap content through ref; its result is passed
                    // to the shared error handler.
                    _ae.OnError((ErrorData)_validator.CheckStichwortluecke(ref contentKurztextluecke, posNumber.PrintPrefix(false, "Z"), ptNew.GetKurztext(0, "")));
                    // Restores the stored Kurztext with '*', so the comparison below ignores the
                    // filled-in gap.
                    ptNew.SetKurztext(ptCompare.GetKurztext(0, ""), 0);
                }
            }

            // True only when the whole text now matches at index 0, and only then does the caller
            // skip the mismatch warning.
            return ptCompare.IsPositionstextEqual(ptNew, false, true) == 0;

        }
    }
}
