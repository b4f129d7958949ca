/*
 * Collects the settings and working state of one data-exchange import. The file format, program
 * module and license are fixed at construction; the user's choices, such as ImportLv or
 * ImportBieter, can change; the maps are filled while the file is read. The *Available properties
 * work out from the current format, module and choices which options can be offered, and the
 * protected constructor seeds the choices from them. SetUnitedImport must run before
 * GetUnitedImport or ShouldSetUnitedBieter, which otherwise find an empty map and return false.
 * LbMapEntry and LbMapEntryCol hold the mapping from imported HG/OG pairs to target
 * Leistungsbücher.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static LanbeVio.Licensing.AccessControlClass;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text.KennwertParameter;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.FileOperations.Dtr.A2063.Def;
using LanbeVio.FileOperations.Dtr.Gaeb.Xml;
using Menge = LanbeVio.DataTypes.Pos.Menge;

namespace LanbeVio.FileOperations.Dtr
{
    /// <summary>
    /// Parameter für den Import
    /// </summary>
    public class ImportParams
    {
        
        #region Properties
        
        public readonly DataExchangeFileFormat FileFormat;
        /// <summary>
        /// Starts as E20090601 in the protected constructor; the string[] constructor leaves it
        /// unset.
        /// </summary>
        public A2063.Def.Schema.Version A2063Schema;
        public readonly LizenzMode License;
        public readonly ProgramModule CurrentModule;
        public string FilePath;
        public string TextePath;
        public bool ImportLv;
        public bool InsertInProject;
        public bool PreventUnitedImport;
        public bool AddMengen;
        public bool ImportBieter;
        public bool CompatibilityMode;
        /// <summary>In welches Bieter importiert werden soll</summary>
        public BieterClass SelectedBieter;
        public bool InsertInBieter;
        /// <summary>
        /// Keyed by Hauptgruppe Nummer, with "" standing for a project without Hauptgruppen; a true
        /// value marks a group whose several original OGs face a single imported OG. Only
        /// SetUnitedImport fills it.
        /// </summary>
        readonly Dictionary<string, bool> _unitedImport;
        public bool UnitedImportExcel;
        public bool ExcelHasCoverSheet;
        public string CurrentHg;
        public string CurrentOg;
        public bool LvHasOgs;
        public LeistungsbuchCollection LocalLbDictionary;
        public Leistungsbuch CurrentLb;
        public LbMapEntryCol LbMap;
        public LeistungsbuchCollection AlreadyCheckedLbs;
        public ZusatzauftragsInfoCollection ZusatzauftragsInfoCol;
        public PositionCollection PreviousPositions;
        public List<ExportInfoItem> ExportMap;
        public int UnknownLbIndex;
        public bool NoImportPossible;

        public RechnungsartA2063 RType;
        public LvType LvType;
        public int ZusatzAngebotsNummer;
        public ImportShortInfo ShortInfo;
        public GaebPreImportInfo GaebPreImportInfo;
        public A2063.A2063ReservedVariables.Vorlauf A2063VariablenVorlauf;
        public ParameterListCol ImportedParameterLists;

        #endregion

        #region ImportFlags

        /// <summary>
        /// True for exactly the six formats listed; any other format, including AbisInternal and
        /// AbisExcel, gets false, which in turn keeps ImportLv false in the constructor.
        /// </summary>
        public bool ImportProjectAvailable
        {
            get
            {
                switch (FileFormat)
                {
                    case DataExchangeFileFormat.A2063:
                        return true;
                    case DataExchangeFileFormat.B2063:
                        return true;
                    case DataExchangeFileFormat.Excel:
                        return true;
                    case DataExchangeFileFormat.GaebXml:
                        return true;
                    case DataExchangeFileFormat.Gaeb2000:
                        return true;
                    case DataExchangeFileFormat.Gaeb90:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Bidder import is offered only in Anbotlegung, Kostenschaetzung and Angebotspruefung, and
        /// there for every format except AbisInternal; all other modules get false.
        /// </summary>
        public bool ImportBieterAvailable
        {
            get
            {
                switch (CurrentModule)
                {
                    case ProgramModule.Anbotlegung:
                        return FileFormat != DataExchangeFileFormat.AbisInternal;
                    case ProgramModule.Kostenschaetzung:
                        return FileFormat != DataExchangeFileFormat.AbisInternal;
                    case ProgramModule.Angebotspruefung:
                        return FileFormat != DataExchangeFileFormat.AbisInternal;
                    default:
                        return false;
                }
            }
        }

        /// <summary>Wird nur angezeigt, wenn HG eindeutig selektiert ist und es im Ziel-Projekt OGs gibt</summary>
        public bool PreventUnitedOgImportAvailable
        {
            // Also requires ImportBieterAvailable, so it is false in any module or format where
            // bidder import is not offered.
            get { return ImportBieterAvailable && !string.IsNullOrEmpty(CurrentOg) && LvHasOgs; }
        }

        public bool AddMengenAvailable
        {
            get
            {
                // True when at least one earlier position has a unit set and a non-zero unrounded
                // sum; a null or empty PreviousPositions gives false.
                return PreviousPositions != null
                    && PreviousPositions.Any(p => p.Einheit.IsSet() && p.GetSumNotRounded(null, null, null, Menge.MType.None) != 0.0M);
            }
        }

        public bool InsertInBieterAvailable
        {
            get
            {
                // Needs a selected bidder that is not empty; a null SelectedBieter gives false.
                return SelectedBieter != null && !SelectedBieter.IsEmpty();
            }
        }

        public bool InsertBieterToSpiegel
        {
            get
            {
                // Depends only on the module, not on the file format.
                return CurrentModule == ProgramModule.Angebotspruefung;
            }
        }

        public bool RemoveBieterluecken
        {
            get
            {
                // The inverse of ImportBieter, read at call time, so it follows every change of
                // that flag.
                return !ImportBieter;
            }
        }

        public bool SetShortInfo
        {
            get
            {
                // True only for A2063, AbisExcel and GaebXml.
                return FileFormat == DataExchangeFileFormat.A2063 || FileFormat == DataExchangeFileFormat.AbisExcel || FileFormat == DataExchangeFileFormat.GaebXml;
            }
        }

        #endregion

        public ImportParams(string[] args)
        {
            // Echoes the arguments to the console; this constructor skips most of the setup done
            // by the protected one, so only FilePath, LbMap and the united-import dictionary are set.
            Console.WriteLine(string.Join(",", args));
            //Pfadeinstellung des zu importierenden Files
            FilePath = "LV.onlv";
            //Mapping zwischen importiertem LB und Ziel-LB
            LbMap = new LbMapEntryCol();
            // Created here because GetUnitedImport, SetUnitedImport and ShouldSetUnitedBieter use
            // it without a null check; the other collections, such as ShortInfo or
            // AlreadyCheckedLbs, stay null on this path.
            _unitedImport = new Dictionary<string, bool>();

        }
        /// <summary>
        /// Callers must use this factory because the constructors taking DataControl are protected:
        /// AbisInternal yields an ImportParamsInternal with extra path fields, and every other
        /// format yields the base type.
        /// </summary>
        public static ImportParams InitImportParams(DataControl dc, PositionCollection positions, DataExchangeFileFormat norm)
        {
            if (norm == DataExchangeFileFormat.AbisInternal)
                return new ImportParamsInternal(dc, positions);
            else
                return new ImportParams(dc, positions, norm);
        }
        protected ImportParams(DataControl dc, PositionCollection positions, DataExchangeFileFormat norm)
        {
            // FileFormat and CurrentModule are set first because ImportProjectAvailable and
            // ImportBieterAvailable, read further down, depend on them.
            CurrentModule = dc.CurrentModule;
            License = dc.AccessControl.ProgramMode;
            FileFormat = norm;
            A2063Schema = A2063.Def.Schema.Version.E20090601;
            PreviousPositions = positions;
            // Project may be null; then ExportMap and LocalLbDictionary stay null and LvHasOgs
            // becomes false.
            ExportMap = dc.Project?.ExportMap;
            // positions must not be null. The whole LV is imported by default only into an empty
            // position list: A2063 with 0 positions gives true, while A2063 with 5 positions, or
            // AbisExcel with 0, gives false.
            ImportLv = ImportProjectAvailable && positions.Count == 0;
            InsertInProject = false;
            AddMengen = false;
            TextePath = dc.ConfigSys.PathTexts;
            // Bidder import starts switched on wherever it is offered.
            ImportBieter = ImportBieterAvailable;
            InsertInBieter = false;
            _unitedImport = new Dictionary<string, bool>();
            LocalLbDictionary = dc.Project?.LocalLBs;
            AlreadyCheckedLbs = new LeistungsbuchCollection();
            ZusatzauftragsInfoCol = new ZusatzauftragsInfoCollection();
            LbMap = new LbMapEntryCol();
            LvHasOgs = dc.Project?.Obergruppen.Any() ?? false;
            ShortInfo = new ImportShortInfo();
        }

        /// <summary>
        /// Offered only for the three GAEB formats, and only while bidders are imported without the
        /// LV; for example, GaebXml with ImportBieter true and ImportLv false gives true. It reads
        /// the current flags, so it changes as they are toggled.
        /// </summary>
        public bool CompatibilityModeAvailable
        {
            get
            {
                switch (FileFormat)
                {
                    case DataExchangeFileFormat.GaebXml:
                        return ImportBieter && !ImportLv;
                    case DataExchangeFileFormat.Gaeb2000:
                        return ImportBieter && !ImportLv;
                    case DataExchangeFileFormat.Gaeb90:
                        return ImportBieter && !ImportLv;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Returns false whenever InsertInProject is set. A null hg looks up the "" key that
        /// SetUnitedImport writes for a project without Hauptgruppen; an unknown Nummer, or a call
        /// before SetUnitedImport, also gives false.
        /// </summary>
        public bool GetUnitedImport(Hauptgruppe hg)
        {
            if (InsertInProject) return false;
            var index = hg != null ? hg.Nummer : "";
            if (_unitedImport.TryGetValue(index, out var result))
            {
                return result;
            }
            return false;
        }

        public void SetUnitedImport(ILvManagement originalLvm, ILvManagement newLvm)
        {
            // Cleared first so no entries from an earlier comparison survive; without it, Add
            // would throw on a Nummer that is already present.
            _unitedImport.Clear();

            // Without Hauptgruppen only the "" key can be set: 3 original OGs against 1 imported
            // OG gives true, while 3 against 2 leaves the map empty.
            if (originalLvm.Hauptgruppen.Count == 0)
            {
                if ((originalLvm.Obergruppen.Count > 0) && (newLvm.Obergruppen.Count <= 1))
                    _unitedImport.Add("", true);
            }
            else if (originalLvm.Hauptgruppen.Count > 0)
            {
                // Every original Hauptgruppe gets an entry; Dictionary.Add throws
                // ArgumentException if two of them share a Nummer.
                foreach (Hauptgruppe hg in originalLvm.Hauptgruppen)
                {
                    //Wenn es mehr als 1 OG pro HG in der original-LM gibt und im Import exakt 1 OG pro HG vorhanden ist
                    if (originalLvm.Obergruppen.Count(og => og.HauptgruppeParent == hg) > 1
                        && newLvm.Obergruppen.Count(og => og.HauptgruppeParent != null && og.HauptgruppeParent.Nummer == hg.Nummer) == 1)
                    {
                        // Example: HG 01 has two OGs in the original and the import holds exactly
                        // one OG whose parent Nummer is 01, so true; two imported OGs under 01, or
                        // none, give false. Original OGs are matched to hg directly, imported ones
                        // by Nummer, and imported OGs without a parent are skipped.
                        _unitedImport.Add(hg.Nummer, true);
                    }
                    else
                    {
                        _unitedImport.Add(hg.Nummer, false);
                    }
                }
            }
        }

        /// <summary>
        /// True when SetUnitedImport marked at least one group, unless InsertInProject or
        /// PreventUnitedImport is set; an empty map gives false.
        /// </summary>
        public bool ShouldSetUnitedBieter()
        {
            if (InsertInProject)
                return false;
            
            if (PreventUnitedImport)
                return false;
            
            return _unitedImport.Values.Any(v => v);
        }

        /// <summary>
        /// Replaces the per-file results with fresh or null values, while FilePath, format and the
        /// user's choices stay as they are.
        /// </summary>
        public void Reset()
        {
            ShortInfo = new ImportShortInfo();
            GaebPreImportInfo = null;
            A2063VariablenVorlauf = null;
            ImportedParameterLists = new ParameterListCol();
        }

        #region Subs
        
        /// <summary>
        /// Maps one HG/OG position of the imported LV to a target Leistungsbuch and keeps the
        /// metadata from which OriginLb is rebuilt.
        /// </summary>
        public class LbMapEntry : IAvaCollectionItem
        {
            public string Hg;
            public string Og;
            public Leistungsbuch LbTarget;

            public string Bezeichnung;
            public string Sachgebiet;
            public int Version;
            public string ErgKennungVersion;
            public AvaDateTime Date;

            public LbMapEntry()
            {
                Hg = "";
                Og = "";
                LbTarget = null;

                Bezeichnung = "";
                Sachgebiet = "";
                Version = 1;
                ErgKennungVersion = "";
                Date = new AvaDateTime(false);
            }
            /// <summary>
            /// Used by LbMapEntryCol.Copy; Date gets its own AvaDateTime, while LbTarget still
            /// points to the same Leistungsbuch.
            /// </summary>
            public LbMapEntry(LbMapEntry lme)
            {
                Hg = lme.Hg;
                Og = lme.Og;
                LbTarget = lme.LbTarget;
                Bezeichnung = lme.Bezeichnung;
                Sachgebiet = lme.Sachgebiet;
                Version = lme.Version;
                ErgKennungVersion = lme.ErgKennungVersion;
                Date = new AvaDateTime(lme.Date);
            }

            /// <summary>
            /// Builds a new Leistungsbuch on every access from the stored fields, so two reads
            /// never return the same instance and changes made to it are not kept;
            /// ErgKennungVersion is not carried over.
            /// </summary>
            public Leistungsbuch OriginLb
            {
                get
                {
                    Leistungsbuch lb = new Leistungsbuch("");
                    lb.Kenndaten = new LeistungsbuchKenndaten
                    {
                        Bezeichnung = Bezeichnung,
                        LbKennung = Sachgebiet,
                        VersionsNummer = Version,
                        VersionsDatum = Date
                    };
                    return lb;
                }
            }
            /// <summary>
            /// Index
            /// </summary>
            public static string GetIndex(string hg, string og)
            {
                // Concatenates with no separator: hg "01" and og "02" give "L0102", and an entry
                // with both empty gives "L".
                return "L" + hg + og;
            }
            /// <summary>
            /// Index der Eigenschaft
            /// </summary>
            public string Index
            {
                get { return GetIndex(Hg, Og); }
            }

            /// <summary>
            /// A null item or one of another type gives false. Date and ErgKennungVersion are not
            /// compared, and LbTarget must be the very same object.
            /// </summary>
            public bool IsEqual(IAvaCollectionItem item)
            {
                var col = item as LbMapEntry;
                if (col == null) return false;
                return
                    Hg == col.Hg &&
                    Og == col.Og &&
                    ReferenceEquals(LbTarget, col.LbTarget) &&
                    Bezeichnung == col.Bezeichnung &&
                    Sachgebiet == col.Sachgebiet &&
                    Version == col.Version;
            }
        }

        /// <summary>
        /// The two overrides let the AvaCollection base create new LbMapEntryCol instances and
        /// clone entries through the LbMapEntry copy constructor.
        /// </summary>
        public class LbMapEntryCol : AvaCollection<LbMapEntry>
        {
            protected override AvaCollection<LbMapEntry> GetCollectionConstructor()
            {
                return new LbMapEntryCol();
            }

            protected override LbMapEntry Copy(LbMapEntry item)
            {
                return new LbMapEntry(item);
            }

            public LbMapEntryCol()
                : base(true)
            { }
        }
        #endregion
    }
}
