/*
 * Holds one project in memory: its structure (Hauptgruppen, Obergruppen, Leistungsteile,
 * positions), the local and estimate bidders' prices, the quantity calculations (Mengenberechnung)
 * keyed by Variantengruppe, the price comparison (Spiegel) and several lookup collections. Change
 * tracking works by comparing a hash from a full ProjectSaver pass with the CleanHash snapshot,
 * then asking the Spiegel and the default Mengenberechnung for their own dirty flags. The copy
 * constructor item-copies most collections and then runs LogicProject passes so that the copied
 * positions and prices point at the copied objects. Quantity methods reset and rewrite position
 * quantities from a Mengenberechnung, or sum quantities across positions. Index-change methods
 * rekey the Kostenkontrolle estimate prices and the calculation data after positions are
 * renumbered.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Menge;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text.KennwertParameter;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project.Enums;
using LanbeVio.DataTypes.Project.Export;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.FileOperations.Internal.Kalkulation;
using LanbeVio.FileOperations.Internal.Project;
using LanbeVio.Logics;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Logics.Parser;
using LanbeVio.Properties;
using DevExpress.Utils.Extensions;

namespace LanbeVio.DataTypes.Project
{
    /// <summary>
    /// Serialized as a data contract and implements the LV, group-selection, Mb position and
    /// Leistungsteil management interfaces by delegating most work to LogicProject, LogicMb,
    /// LogicSpiegel and the collections it owns.
    /// </summary>
    [DataContract]
    public class LvProjectData : ILvManagement, IGroupSelector, LanbeVio.DataTypes.Mb.IMbPosManagement, ILeistungsteilManagement
    {
        #region Zwischenspeicher für Ausschreibung XText

        public decimal FileVersionRead;

        #endregion

        public ProjectName Id;
        public CurrentlyLoadedFile LoadedFile;
        public bool FromRestore;
        /// <summary>
        /// Snapshot for IsDirty. An empty value switches dirty tracking off, and the setter stores
        /// the literal "dirty" to force a mismatch with any hash returned later.
        /// </summary>
        public string CleanHash;
        public FileMetadaten MetaDaten;
        public LvKenndaten Kenndaten;
        public Vergabebestimmungen Vergabe;
        /// <summary>
        /// Both constructors set this to null, so no Variantengruppe is current until other code
        /// assigns one.
        /// </summary>
        public Variantengruppe CurrentVariantengruppe;
        /// <summary>
        /// Owns ProjectPreise, keyed by position index; GetLocalPreis, AddPreisToNewPosition and
        /// UpdatePricesOfSimilarPositions read and write prices here.
        /// </summary>
        public LanbeVio.DataTypes.Project.BieterClass LocalBieter;
        /// <summary>
        /// Created with FromKostenschaetzung set and a localized module name as its display name,
        /// so it can be told apart from LocalBieter.
        /// </summary>
        public LanbeVio.DataTypes.Project.BieterClass KostenschaetzungBieter;
        public LvType LvType;
        /// <summary>
        /// Project estimate prices keyed by position index; GetLocalSchaetzpreis adds entries on
        /// demand, and Kostenschaetzung-mode OgZusammenfassen passes this collection on.
        /// </summary>
        public SchaetzDatenPreisCollection ProjektSchaetzpreise;
        public PreisSpiegel Spiegel;
        public VariantengruppeCollection Varianten;
        public ZuordnungsZeichenCollection Zuordnungszeichen; // Enthält alle Zuordnungszeichen und ist keinem Bieter zugeordnet
        public ElementCollection ElementCol;
        public InsertedElementCollection InsertedElementCol;
        /// <summary>
        /// Keyed by Variantengruppe number, with "" for the project-wide calculation. It stays null
        /// until InitMengenberechnung or the copy constructor creates it, so every reader checks
        /// for null first.
        /// </summary>
        public Dictionary<string, Mengenberechnung> MbCol;

        public LanguageCollection Languages;
        public ProjectPositionTranslation Translations;
        public VariableCollection Variables;

        /// <summary>
        /// The constructor starts these at "" (LastSelectedLt at "01"); the copy constructor clears
        /// Hg, Og, Lg and Lb but keeps Kg and Lt, and does not assign Vg.
        /// </summary>
        public string LastSelectedHg;
        public string LastSelectedOg;
        public string LastSelectedLg;
        public string LastSelectedLb;
        public string LastSelectedKg;
        public string LastSelectedLt;
        public string LastSelectedVg;
        public bool LoadedFromOld;
        public bool ConvertedOldMb;
        public string AssignedKostenkontrolle;
        /// <summary>
        /// The copy constructor gives the copy its own list holding the same items, so adding
        /// entries to one project's map does not touch the other.
        /// </summary>
        public readonly List<ExportInfoItem> ExportMap;
        /// <summary>
        /// Shared, not copied, by the copy constructor: both projects hold the same tracker
        /// instance.
        /// </summary>
        public readonly DocumentTracker DocumentTrack;

        public LeistungsbuchCollection LocalLBs { get; set; }
        public HauptgruppeCollection Hauptgruppen { get; set; }
        public ObergruppeCollection Obergruppen { get; set; }
        public PositionCollection Positions { get; set; }

        // Text-Positionen
        public PositionstextCollection Zusatzpositionen { get; set; }
        public PositionstextCollection UnknownStandardPositions { get; set; } // Texte von Leistungs- / Trennpositionen, die in keinem LV mehr gefunden werden können
        public PositionstextCollection ZusatzpositionenTrashBin { get; set; }

        public LeistungsteilCollection Leistungsteile { get; set; }
        public AuswertungsKennZeichenCollection AkzCol { get; set; }

        public Hauptgruppe SelectedHg { get; set; }
        public Obergruppe SelectedOg { get; set; }
        public Leistungsbuch SelectedLb { get; set; }
        public Leistungsteil SelectedLt { get; set; }

        /// <summary>
        /// Read by GetUnitedOg only when the project has no Hauptgruppen; otherwise the
        /// per-Hauptgruppe flags decide.
        /// </summary>
        public bool IsOgUnitedProject { get; set; }

        /// <summary>The project's free text block (internal text format), edited in its own text editor.</summary>
        public ProjectTextBlock TextBlock { get; set; } = new ProjectTextBlock();
        /// <summary>
        /// Looks for a file next to the project file with the extension "ma1"; any exception while
        /// building the path or probing the file is swallowed and reported as false.
        /// </summary>
        public bool OldMbExisting
        {
            get
            {
                try
                {
                    if (File.Exists(Path.ChangeExtension(ProjektFilePath, "ma1"))) return true;
                }
#pragma warning disable 168
                catch (Exception Ex)
                {
                }
#pragma warning restore 168

                return false;
            }
        }

        /// <summary>
        /// True as soon as MbCol holds at least one entry, even if that entry's calculation is
        /// empty.
        /// </summary>
        public bool MbExisting
        {
            get
            {
                try
                {
                    if (this.MbCol != null && MbCol.Count > 0) return true;
                }
#pragma warning disable 168
                catch (Exception Ex)
                {
                }
#pragma warning restore 168
                return false;
            }
        }

        /// <summary>
        /// The three paths come from Id; the file name and file path add ".ATX", so an Id file path
        /// of "Bau" becomes "Bau.ATX".
        /// </summary>
        public string ProjektDirectoryPath => Id.ProjektDirectoryPath;
        public string ProjektFileName => Id.ProjektFileName + ".ATX";
        public string ProjektFilePath => Id.ProjektFilePath + ".ATX";

        /// <summary>
        /// Same file name, but placed under the global work directory instead of the project
        /// directory.
        /// </summary>
        public string ProjektFilePathWork => Path.Combine(Globals.PathWork, ProjektFileName);

        /// <summary>
        /// SpiegelPath, M3DPath, DocumentPath and GrafikPath use the same subfolder names listed in
        /// Folders, each under the project directory.
        /// </summary>
        public string SpiegelPath => Path.Combine(ProjektDirectoryPath, "Spiegel");

        public string M3DPath => Path.Combine(ProjektDirectoryPath, "M3D");

        public string DocumentPath => Path.Combine(ProjektDirectoryPath, "Dokumente");
        /// <summary>
        /// The getter returns false while CleanHash is empty, as it is right after construction.
        /// Otherwise it reports dirty if the current hash differs, then if the Spiegel is dirty,
        /// then if the default ("" key) Mengenberechnung is dirty. Calculations of other
        /// Variantengruppen are not consulted. Each read runs a full ProjectSaver pass through
        /// GetHash.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                if (String.IsNullOrEmpty(CleanHash)) return false;

                bool dirty = GetHash() != CleanHash;
                if (!dirty && Spiegel != null) dirty = Spiegel.IsDirty;
                if (!dirty && GetMb() != null) dirty = GetMb().IsDirty;
                return dirty;
            }
            // Setting false stores the current hash as the clean state; setting true stores
            // "dirty". The same value is passed to the Spiegel and to the default
            // Mengenberechnung, if they exist.
            set
            {
                string stringVal = GetHash();
                CleanHash = value ? "dirty" : stringVal;
                if (Spiegel != null)
                {
                    Spiegel.IsDirty = value;
                }

                if (GetMb() != null)
                {
                    GetMb().IsDirty = value;
                }
            }
        }

        public KostenkontrolleDaten Kostenkontrolle { get; set; } = new KostenkontrolleDaten();
        public LanbeVio.DataTypes.Pos.Text.KennwertParameter.ParameterListCol LocalParameterLists { get; set; } = new LanbeVio.DataTypes.Pos.Text.KennwertParameter.ParameterListCol();
        public static readonly string[] FileExtensions = new[] { ".ATX", ".ACD", ".KKX", ".MBX", ".ACD", ".ABX", ".cpt" };

        /// <summary>
        /// Subfolder names used under the project directory; the path properties of this class
        /// build on the same names.
        /// </summary>
        public static readonly string[] Folders = new[] { "Grafik", "Spiegel", "M3D", "Dokumente" };

        /// <summary>
        /// Builds an empty project rooted in the global work directory with the default LV name. A
        /// passed LB collection is used as is, not copied. CleanHash is "" here, so IsDirty reports
        /// false until it is set. MbCol and Spiegel stay null.
        /// </summary>
        public LvProjectData(LeistungsbuchCollection projectLocalLBs = null, bool createLeistungsteil = false)
        {
            Id = new ProjectName();
            FromRestore = false;

            MetaDaten = new FileMetadaten();
            Kenndaten = new LvKenndaten();
            Vergabe = new Vergabebestimmungen();
            LocalLBs = new LeistungsbuchCollection();
            if (projectLocalLBs != null)
            {
                LocalLBs = projectLocalLBs;
            }
            Leistungsteile = new LeistungsteilCollection();
            Positions = new PositionCollection();
            Zusatzpositionen = new PositionstextCollection();
            ZusatzpositionenTrashBin = new PositionstextCollection();
            UnknownStandardPositions = new PositionstextCollection();
            ProjektSchaetzpreise = new SchaetzDatenPreisCollection();
            LocalBieter = new LanbeVio.DataTypes.Project.BieterClass();
            KostenschaetzungBieter = new LanbeVio.DataTypes.Project.BieterClass
            {
                DisplayName = Resources.Modul_Kostenschaetzung,
                FromKostenschaetzung = true
            };
            AkzCol = new AuswertungsKennZeichenCollection();
            Obergruppen = new ObergruppeCollection();
            Hauptgruppen = new HauptgruppeCollection();
            Varianten = new VariantengruppeCollection();
            CurrentVariantengruppe = null;
            Zuordnungszeichen = new ZuordnungsZeichenCollection();
            ElementCol = new ElementCollection();
            InsertedElementCol = new InsertedElementCollection();
            Languages = new LanguageCollection();
            Translations = new ProjectPositionTranslation();
            Variables = new VariableCollection();
            SelectedHg = null;
            SelectedOg = null;
            SelectedLb = null;
            SelectedLt = null;
            LastSelectedLb = "";
            LastSelectedHg = "";
            LastSelectedOg = "";
            LastSelectedLg = "";
            LastSelectedKg = "";
            LastSelectedLt = "01";
            LastSelectedVg = "";
            IsOgUnitedProject = false;
            LoadedFromOld = false;
            CleanHash = "";
            Id.AvaProjectPath = Globals.PathWork;
            Id.LeistungsverzeichnisName = VersionSpecific.DefaultLvName;
            Id.Name = "";
            // With createLeistungsteil, one default Leistungsteil is added and selected, so
            // callers that need a current Leistungsteil have one.
            if (createLeistungsteil)
            {
                Leistungsteile.Add(new Leistungsteil());
                SelectedLt = Leistungsteile.FirstOrDefault();
            }

            ExportMap = new List<ExportInfoItem>();
            DocumentTrack = new DocumentTracker();
        }

        /// <summary>
        /// Copies a project for separate editing. Structure, text, price and lookup collections are
        /// item-copied, while LocalLBs, Varianten and LocalParameterLists only get shallow
        /// collection copies. MetaDaten, TextBlock and IsOgUnitedProject start fresh instead of
        /// being taken from the source. The Spiegel is copied only when fullCopy is set.
        /// </summary>
        public LvProjectData(LvProjectData p, bool fullCopy)
        {
            Id = new ProjectName(p.Id);
            CleanHash = p.CleanHash;
            MetaDaten = new FileMetadaten();
            Kenndaten = new LvKenndaten(p.Kenndaten);
            Vergabe = new Vergabebestimmungen(p.Vergabe);
            CurrentVariantengruppe = null;
            LocalBieter = new LanbeVio.DataTypes.Project.BieterClass(p.LocalBieter);
            KostenschaetzungBieter = new LanbeVio.DataTypes.Project.BieterClass(p.KostenschaetzungBieter);
            LocalLBs = (LeistungsbuchCollection)p.LocalLBs.ShallowCopy();
            LvType = p.LvType;
            Hauptgruppen = (HauptgruppeCollection)p.Hauptgruppen.ItemCopy();
            Obergruppen = (ObergruppeCollection)p.Obergruppen.ItemCopy();
            Positions = (PositionCollection)p.Positions.ItemCopy();
            // Must run after Hauptgruppen, Obergruppen and Positions have been copied, so the
            // copied positions can be pointed at the copied groups instead of the source
            // project's.
            LogicProject.FixCopiedPositionReferences(Positions, Hauptgruppen, Obergruppen);
            Zusatzpositionen = (PositionstextCollection)p.Zusatzpositionen.ItemCopy();
            ZusatzpositionenTrashBin = (PositionstextCollection)p.ZusatzpositionenTrashBin.ItemCopy();
            UnknownStandardPositions = (PositionstextCollection)p.UnknownStandardPositions.ItemCopy();
            ProjektSchaetzpreise = (SchaetzDatenPreisCollection)p.ProjektSchaetzpreise.ItemCopy();
            Kostenkontrolle = new KostenkontrolleDaten(p.Kostenkontrolle);
            // Without fullCopy the copy has no Spiegel at all, so IsDirty and GetModulBasedBieter
            // treat it as a project without a price comparison.
            Spiegel = fullCopy && p.Spiegel != null ? new PreisSpiegel(p.Spiegel) : null;
            Varianten = (VariantengruppeCollection)p.Varianten.ShallowCopy();
            Zuordnungszeichen = (ZuordnungsZeichenCollection)p.Zuordnungszeichen.ItemCopy();
            Leistungsteile = (LeistungsteilCollection)p.Leistungsteile.ItemCopy();
            AkzCol = (AuswertungsKennZeichenCollection)p.AkzCol.ItemCopy();
            // Null values in the source dictionary are dropped. A source with MbCol null leaves
            // the copy's MbCol null too.
            if (p.MbCol != null)
            {
                MbCol = new Dictionary<string, Mengenberechnung>();
                foreach (KeyValuePair<string, Mengenberechnung> kvp in p.MbCol)
                {
                    if (kvp.Value != null)
                    {
                        MbCol.Add(kvp.Key, (Mengenberechnung)kvp.Value.ItemCopy());
                    }
                }
            }

            ElementCol = (ElementCollection)p.ElementCol.ItemCopy();
            InsertedElementCol = (InsertedElementCollection)p.InsertedElementCol.ItemCopy();
            Languages = (LanguageCollection)p.Languages.ItemCopy();
            Translations = new ProjectPositionTranslation(p.Translations);
            Variables = (VariableCollection)p.Variables.ItemCopy();
            LocalParameterLists = (LanbeVio.DataTypes.Pos.Text.KennwertParameter.ParameterListCol)p.LocalParameterLists.ShallowCopy();
            // These still reference the source project's group objects, not the copies made above.
            SelectedHg = p.SelectedHg;
            SelectedOg = p.SelectedOg;
            SelectedLb = p.SelectedLb;
            SelectedLt = p.SelectedLt;
            LastSelectedHg = "";
            LastSelectedOg = "";
            LastSelectedLg = "";
            LastSelectedLb = "";
            LastSelectedKg = p.LastSelectedKg;
            LastSelectedLt = p.LastSelectedLt;
            LoadedFromOld = p.LoadedFromOld;
            // Runs last, once Positions, LocalBieter and ProjektSchaetzpreise all exist, so that
            // the copied price data can be tied to the copied positions.
            LogicProject.FixCopiedPreisData(Positions, LocalBieter.ProjectPreise, LocalBieter.Discounts, ProjektSchaetzpreise);
            LogicProject.FixCopiedParameters(Positions);
            ExportMap = new List<ExportInfoItem>(p.ExportMap ?? new List<ExportInfoItem>());
            DocumentTrack = p.DocumentTrack;
        }
        #region Mb

        /// <summary>
        /// Replaces any existing calculation under the key with a new Ausschreibung-type
        /// Mengenberechnung. The key is the Variantengruppe's Nummer, or "" when vg is null.
        /// </summary>
        public Mengenberechnung InitMengenberechnung(Variantengruppe vg = null)
        {
            if (MbCol == null)
            {
                MbCol = new Dictionary<string, Mengenberechnung>();
            }

            MbCol[vg != null ? vg.Nummer : ""] = new Mengenberechnung(MbType.Ausschreibung);

            return MbCol[vg != null ? vg.Nummer : ""];
        }

        /// <summary>
        /// Uses only the first group of the list. An empty list yields a null group and therefore
        /// the "" project-wide calculation.
        /// </summary>
        public Mengenberechnung GetMb(List<ICalcGroup> cgList)
        {
            return GetMb(cgList.FirstOrDefault());
        }

        /// <summary>
        /// Returns the Mengenberechnung for the given Variantengruppe, if any exists.
        /// Otherwise returns null.
        /// </summary>
        /// <param name="vg"></param>
        /// <returns></returns>
        public Mengenberechnung GetMb(ICalcGroup vg = null)
        {
            // Looks up by ICalcGroup.Index, with "" when vg is null; a missing dictionary or key
            // gives null.
            string varNum = vg != null ? vg.Index : "";
            return (this.MbCol != null && MbCol.TryGetValue(varNum, out var item)) ? item : null;
        }

        /// <summary>
        /// Every position's Mengenberechnung and Element quantities for vg are reset to zero before
        /// the calculation is checked. A Variantengruppe without a Mengenberechnung therefore ends
        /// up with those quantities cleared rather than left stale.
        /// </summary>
        public void UpdateMb(Variantengruppe vg, AvaError ae)
        {
            // Alle Mengen zurücksetzen  
            foreach (Position pos in Positions)
            {
                if (pos.Menge != null)
                {
                    pos.Menge.ResetTypeToZero(MType.Mengenberechnung, vg);
                    pos.Menge.ResetTypeToZero(MType.Element, vg);
                }
            }

            Mengenberechnung mb = GetMb(vg);
            if (mb == null) return;

            // References are resolved, then the calculation is reassembled, then recalculated; the
            // results read below come from this pass.
            mb.ReReference(ae);
            mb.ReAssemble(ae);
            mb.ReCalculate(ae);

            foreach (var kvp in GetMb(vg).MbToPosList())
            {
                string posIndex = kvp.Key;
                if (!Positions.Contains(posIndex)) continue; // Kann passieren wenn Position gelöscht, die MB aber noch nicht aktualisiert wurde
                Position lp = Positions[posIndex];
                // Menge nur setzen wenn die Position auch über eine Einheit verfügt!
                if (lp.Einheit.IsSet())
                {
                    // The calculation total is split so element quantities are not counted twice:
                    // with BmGesamt 12.5 and BmElement 2.5, the Mengenberechnung part gets 10 and
                    // the Element part 2.5. Positions without a unit keep the zero from the reset.
                    lp.Menge.SetMenge(MType.Mengenberechnung, kvp.Value.BmGesamt - kvp.Value.BmElement, vg, null);
                    lp.Menge.SetMenge(MType.Element, kvp.Value.BmElement, vg, null);
                }
            }
        }
        #endregion

        /// <summary>
        /// Collects the parameter definitions referenced by the gaps of LeistungsPositionen, in
        /// order of first use. Gaps without a parameter index, indexes the manager does not know,
        /// and repeats are skipped.
        /// </summary>
        public ParameterDefCol GetUsedParameters(ParameterVariableManager pvm)
        {
            ParameterDefCol usedParameters = new ParameterDefCol();
            foreach (Position pos in Positions)
            {
                if (pos is not LeistungsPosition lp) continue;
                foreach (Positionsluecke pl in lp.Positionsluecken)
                {
                    if (String.IsNullOrEmpty(pl.ParIndex)) continue;
                    ParameterDef parDef = pvm.GetParameter(pl.ParIndex);
                    if (parDef == null || usedParameters.Contains(parDef)) continue;
                    usedParameters.Add(parDef);
                }
            }
            return usedParameters;
        }
        /// <summary>
        /// Gets a reference to the Spreispreis of this position in the Local Bieter. 
        /// If it does not exist, a new one (with default values) is created, stored in the Local Bieter, and returned.
        /// </summary>
        /// <param name="pos">The position to get the price for</param>
        /// <returns />
        public PositionPreis GetLocalPreis(Position pos)
        {
            PositionPreis ppr;
            // Reading a price through this method adds a default entry for positions that have
            // none, so it also grows ProjectPreise.
            if (LocalBieter.ProjectPreise.Contains(pos.PosIndex))
            {
                ppr = LocalBieter.ProjectPreise[pos.PosIndex];
            }
            else
            {
                ppr = new PositionPreis(pos);
                LocalBieter.ProjectPreise.Add(ppr);
            }
            return ppr;
        }

        /// <summary>
        /// Gets a reference to the Schätzpreis of this position in the project. 
        /// If it does not exist, a new one (with default values) is created, stored in the project Schätzpreise, and returned.
        /// </summary>
        /// <param name="pos">The position to get the Schätzpreis for</param>
        /// <returns />
        public SchaetzDatenPreisProjekt GetLocalSchaetzpreis(Position pos)
        {
            SchaetzDatenPreisProjekt spp;
            // If the stored entry is not a SchaetzDatenPreisProjekt, the "as" cast makes the
            // result null.
            if (ProjektSchaetzpreise.Contains(pos.PosIndex))
            {
                spp = ProjektSchaetzpreise[pos.PosIndex] as SchaetzDatenPreisProjekt;
            }
            else
            {
                spp = new SchaetzDatenPreisProjekt(pos);
                // Guards against adding a second entry when the new price's Index differs from the
                // position index checked above but already exists.
                if (!ProjektSchaetzpreise.Contains(spp.Index))
                {
                    ProjektSchaetzpreise.Add(spp);
                }
            }
            return spp;
        }

        /// <summary>
        /// Sets the preis of this position and all similar positions. 
        /// </summary>
        public void UpdatePricesOfSimilarPositions(Position pos, PositionPreis pprNew)
        {
            // GetLocalPreis creates a local price for any similar position that has none yet, so
            // every position from LogicPos gets the new values.
            foreach (Position lp in LogicPos.GetSimilarPositionsInOgs(this, pos))
            {
                var pr = GetLocalPreis(lp);
                // Copies the six price shares numbered 1 to 6, plus the price mode, from the
                // template price.
                for (int i = 0; i < 6; i++)
                {
                    pr.SetPreisanteil(i + 1, pprNew.GetPreisanteil(i + 1, 2));
                }

                pr.Mode = pprNew.Mode;
            }
        }

        /// <summary>
        /// Sets the preis of this position and all similar positions. 
        /// </summary>
        public void UpdatePricesOfSimilarPositions(Position pos, SchaetzDatenPreisProjekt pprNew, SchaetzDatenPreisCollection pprCol)
        {
            // Each similar position gets the template's mean price and price index; entries left
            // empty afterwards are removed from the passed collection.
            foreach (Position lp in LogicPos.GetSimilarPositionsInOgs(this, pos))
            {
                var pr = GetLocalSchaetzpreis(lp);
                pr.SetPreis(pprNew.MittelPreis, pprNew.PreisIndex);
                if (pr.IsEmpty()) pprCol.Remove(pr);
            }
        }

        /// <summary>
        /// Positions without a unit always have LV quantity 0. In united-Obergruppen mode the
        /// quantity is summed over every position in the same Hauptgruppe with the same text index
        /// and Mehrfachkennzahl, across Obergruppen. If that sum is 0, the sum of eventual
        /// quantities is used instead.
        /// </summary>
        public decimal GetLvMenge(Position pos, Variantengruppe vg, bool ogUnited, SettingsMengenRounding mro)
        {
            if (!pos.Einheit.IsSet())
                return 0m;
            if (ogUnited)
            {
                PositionCollection positionCol = new PositionCollection(Positions
                    .Where(lp => lp.Hauptgruppe == pos.Hauptgruppe && lp.TextIndex == pos.TextIndex && lp.Mehrfachkennzahl == pos.Mehrfachkennzahl).ToList());
                decimal menge = GetLvMenge(positionCol, vg, mro);

                if (menge == 0)
                    menge = GetLvMengeEventual(positionCol, vg, mro);

                return menge;
            }

            return pos.Menge.GetSum(pos.Einheit, mro, vg);
        }

        /// <summary>
        /// Sums the positions that belong to the calc group at the default calculation rounding,
        /// then rounds the total once with the first position's unit. Adding 1.004 and 1.004
        /// therefore rounds 2.008 rather than two separately rounded values. An empty collection
        /// returns 0.
        /// </summary>
        public static decimal GetLvMenge(PositionCollection posCol, ICalcGroup cg, SettingsMengenRounding mro)
        {
            decimal menge = default;
            if (posCol.Count == 0)
            {
                return menge;
            }

            foreach (Position lp in posCol)
            {
                if (lp.IsPosInCalcGroup(cg))
                {
                    menge += lp.Menge.GetSum(lp.Einheit, SettingsMengenRounding.DefaultCalcRounding, cg, null, null, MType.None);
                }
            }

            menge = MengeClass.RoundMenge(menge, posCol.First().Einheit, mro);
            return menge;
        }

        /// <summary>
        /// Since &amp;&amp; binds tighter than ||, a position counts if it is an Eventualposition,
        /// if it is disabled in a non-null calc group, or if it is a Wahlposition outside the calc
        /// group. Summing and rounding work as in GetLvMenge.
        /// </summary>
        public static decimal GetLvMengeEventual(PositionCollection posCol, ICalcGroup cg, SettingsMengenRounding mro)
        {
            decimal menge = default;
            if (posCol.Count == 0)
            {
                return menge;
            }

            foreach (Position lp in posCol)
            {
                if (lp.Art == PosArt.Eventualposition ||
                    cg != null && !lp.GetEnabled(cg) ||
                    lp.Art == PosArt.Wahlposition && !lp.IsPosInCalcGroup(cg))
                {
                    menge += lp.Menge.GetSum(lp.Einheit, SettingsMengenRounding.DefaultCalcRounding, cg, null, null, MType.None);
                }
            }
            menge = MengeClass.RoundMenge(menge, posCol.First().Einheit, mro);
            return menge;
        }

        public PositionsIndexClass GetPosIndexFromString(string posIndex, AvaError ae)
        {
            return new PositionsIndexClass(this, posIndex, ae);
        }

        /// <summary>
        /// Checks if the given Hauptgruppe (or the entire project if hg is null) is flagged to be treated with "Obergruppen zusammenfassen".
        /// </summary>
        /// <param name="hg">The Hauptgruppe to check, or null for the entire project.</param>
        /// <returns />
        public bool GetUnitedOg(Hauptgruppe hg)
        {
            if (hg == null)
            {
                if (Hauptgruppen.Count > 0)
                    return Hauptgruppen.All(h => h.IsOgUnited);
                else
                    return IsOgUnitedProject && Obergruppen.Count > 0;
            }
            return hg.IsOgUnited;
        }

        /// <summary>
        /// Unlike GetUnitedOg(null), a project without Hauptgruppen returns IsOgUnitedProject even
        /// when there are no Obergruppen.
        /// </summary>
        public bool GetUnitedOg()
        {
            // IsOgUnitedProject needs to be true if all HG have set ZOG_YES  
            bool proj_zog = IsOgUnitedProject;
            if (Hauptgruppen.Count > 0)
            {
                proj_zog = true;
                foreach (Hauptgruppe hg in Hauptgruppen)
                {
                    if (!hg.IsOgUnited)
                        proj_zog = false;
                }
            }
            return proj_zog;
        }


        /// <summary>
        /// Looks only at Positions; a project holding only texts, prices or calculations still
        /// counts as empty.
        /// </summary>
        public bool IsEmpty()
        {
            return Positions.Count == 0;
        }

        /// <summary>
        /// True for both a missing dictionary and an empty one.
        /// </summary>
        public bool IsMengenberechnungEmpty()
        {
            return MbCol == null || MbCol.Count == 0;
        }

        public string GetHash()
        {
            try
            {
                // A null LV name returns "". Storing that through the IsDirty setter leaves
                // CleanHash empty, which turns dirty tracking off.
                if (Id.LeistungsverzeichnisName == null) return "";

                using ProjectSaver lpSave = new ProjectSaver(this);
                lpSave.Run();
                return lpSave.Md5Hash;
            }
            catch (Exception)
            {
                return "dirty"; // Dann ein ungültiger Md5-Wert, der nicht der Hash des Projekts sein sein kann.
            }
        }

        public string GrafikPath => Path.Combine(ProjektDirectoryPath, "Grafik");

        /// <summary>
        /// Builds one labelled statistic. Vorbemerkungen are Ungeteilte or Folgepositionen without
        /// a unit, and price positions are the same kinds with a unit. "Free" counts
        /// Zusatzpositionen, and "Influenced" also counts positions whose index is in the A2063
        /// Vorbemerkungskennzeichen list. An enum value without a case returns a Stat with empty
        /// strings.
        /// </summary>
        public Stat GetStat(LvProjectData.ProjectStats ps)
        {
            // Computed for every call, although only the two "Influenced" cases read it.
            var vbList = LogicItemLoad.GetA2063VorbemerkungskennzeichenIndexes(Positions);
            var result = new Stat();

            switch (ps)
            {
                case ProjectStats.TotalPosCount:
                    result.Name = Resources.Projekt_StatsCountPositionsTotal;
                    result.Value = Positions.Count.ToString();
                    break;
                case ProjectStats.TotalHgCount:
                    result.Name = string.Format(Resources.Projekt_CountX, VersionSpecific.HgPlural);
                    result.Value = Hauptgruppen.Count.ToString();
                    break;
                case ProjectStats.TotalOgCount:
                    result.Name = string.Format(Resources.Projekt_CountX, VersionSpecific.OgPlural);
                    result.Value = Obergruppen.Count.ToString();
                    break;
                case ProjectStats.TotalLgCount:
                    result.Name = string.Format(Resources.Projekt_CountX, VersionSpecific.LgPlural);
                    result.Value = Positions.Count(pos => pos.Typ == PosTyp.Lg).ToString();
                    break;
                case ProjectStats.TotalUlgCount:
                    result.Name = string.Format(Resources.Projekt_CountX, VersionSpecific.UlgPlural);
                    result.Value = Positions.Count(pos => pos.Typ == PosTyp.Ulg).ToString();
                    break;
                case ProjectStats.TotalGPosCount:
                    result.Name = Resources.Projekt_StatsCountGpos;
                    result.Value = Positions.Count(pos => pos.Typ == PosTyp.Grundposition).ToString();
                    break;
                case ProjectStats.TotalVorbemerkungen:
                    result.Name = Resources.Projekt_StatsCountPreliminaries;
                    result.Value = Positions.Count(pos => (pos.Typ == PosTyp.UngeteiltePosition ||
                                                           pos.Typ == PosTyp.Folgeposition) &&
                                                           !pos.Einheit.IsSet()).ToString();
                    break;
                case ProjectStats.TotalVorbemerkungenFree:
                    result.Name = Resources.Projekt_StatsCountPreliminariesZPos;
                    int numberOfFreeVbs = Positions.Count(pos => (pos.Typ == PosTyp.UngeteiltePosition || pos.Typ == PosTyp.Folgeposition)
                                                                                                      && !pos.Einheit.IsSet()
                                                                                                      && pos.IsZusatzposition);
                    int numberOfAllVbs = Positions.Count(pos => (pos.Typ == PosTyp.UngeteiltePosition ||
                                                                pos.Typ == PosTyp.Folgeposition) &&
                                                                !pos.Einheit.IsSet());
                    result.Value = numberOfFreeVbs.ToString();
                    if (numberOfAllVbs != 0)
                    {
                        // Share of all Vorbemerkungen, rounded away from zero to two places: 1 of
                        // 3 gives 33.33 followed by "%". The decimal separator depends on the
                        // current culture. With no Vorbemerkungen the percentage stays "".
                        result.PercentValue = $"{Math.Round((decimal)numberOfFreeVbs / numberOfAllVbs * 100.0m, 2, MidpointRounding.AwayFromZero)}%";
                    }

                    break;
                case ProjectStats.TotalVorbemerkungenFreeInfluenced:
                    result.Name = Resources.Projekt_SatsCountPreliminariesZPosInfluenced;
                    numberOfFreeVbs = Positions.Count(pos => (pos.Typ == PosTyp.UngeteiltePosition || pos.Typ == PosTyp.Folgeposition)
                                                                                                      && !pos.Einheit.IsSet()
                                                                                                      &&
                                                                                                      (pos.IsZusatzposition || vbList.Contains(pos.PosIndex)));
                    numberOfAllVbs = Positions.Count(pos =>
                        (pos.Typ == PosTyp.UngeteiltePosition || pos.Typ == PosTyp.Folgeposition) &&
                        !pos.Einheit.IsSet());
                    result.Value = numberOfFreeVbs.ToString();
                    if (numberOfAllVbs != 0)
                    {
                        result.PercentValue = $"{Math.Round((decimal)numberOfFreeVbs / numberOfAllVbs * 100.0m, 2, MidpointRounding.AwayFromZero)}%";
                    }

                    break;
                case ProjectStats.TotalPricePositions:
                    result.Name = Resources.Projekt_StatsCountPricePositions;
                    result.Value = Positions.Count(pos =>
                        (pos.Typ == PosTyp.UngeteiltePosition || pos.Typ == PosTyp.Folgeposition) &&
                        pos.Einheit.IsSet()).ToString();
                    break;
                case ProjectStats.TotalPricePositionsFree:
                    result.Name = Resources.Projekt_StatsCountPricePositionsZPos;
                    var numberOfFreePricePositions = Positions.Count(pos => (pos.Typ == PosTyp.UngeteiltePosition || pos.Typ == PosTyp.Folgeposition)
                                                                            && pos.Einheit.IsSet()
                                                                            && pos.IsZusatzposition);
                    var numberOfAllPricePositions = Positions.Count(pos => (pos.Typ == PosTyp.UngeteiltePosition || pos.Typ == PosTyp.Folgeposition)
                                                                           && pos.Einheit.IsSet());

                    result.Value = numberOfFreePricePositions.ToString();
                    if (numberOfAllPricePositions != 0)
                    {
                        // Same rounding as for Vorbemerkungen, but over price positions; 3 of 8
                        // gives 37.50 with a "%" sign.
                        result.PercentValue = $"{Math.Round((decimal)numberOfFreePricePositions / numberOfAllPricePositions * 100.0m, 2, MidpointRounding.AwayFromZero)}%";
                    }

                    break;
                case ProjectStats.TotalPricePositionsFreeInfluenced:
                    result.Name = Resources.Projekt_StatsCountPricePositionsZPosInfluenced;
                    numberOfFreePricePositions = Positions.Count(pos => (pos.Typ == PosTyp.UngeteiltePosition || pos.Typ == PosTyp.Folgeposition)
                                                                            && pos.Einheit.IsSet()
                                                                            &&
                                                                            (pos.IsZusatzposition || vbList.Contains(pos.PosIndex)));
                    numberOfAllPricePositions = Positions.Count(pos => (pos.Typ == PosTyp.UngeteiltePosition ||
                                                                        pos.Typ == PosTyp.Folgeposition)
                                                                       && pos.Einheit.IsSet());

                    result.Value = numberOfFreePricePositions.ToString();
                    if (numberOfAllPricePositions != 0)
                    {
                        result.PercentValue = $"{Math.Round((decimal)numberOfFreePricePositions / numberOfAllPricePositions * 100.0m, 2, MidpointRounding.AwayFromZero)}%";
                    }

                    break;
            }

            return result;
        }

        /// <summary>
        /// Result of GetStat. All three strings start as "" so display code never meets null from
        /// the constructor.
        /// </summary>
        public class Stat
        {
            public string Name;
            public string Value;
            public string PercentValue;

            public Stat()
            {
                this.Name = this.Value = this.PercentValue = "";
            }
        }

        /// <summary>
        /// Selects the branch of GetStat; each value maps to one count, and the "Free" values also
        /// yield a percentage.
        /// </summary>
        public enum ProjectStats
        {
            TotalPosCount,
            TotalHgCount,
            TotalOgCount,
            TotalLgCount,
            TotalUlgCount,
            TotalGPosCount,
            TotalVorbemerkungen,
            TotalVorbemerkungenFree,
            TotalVorbemerkungenFreeInfluenced,
            TotalPricePositions,
            TotalPricePositionsFree,
            TotalPricePositionsFreeInfluenced
        }

        #region Index Update

        /// <summary>
        /// Aktualisiert alle Collections, die von der selben Struktur (Hg, Og, Lg, Lt, Kg) referenziert werden und von einer oldPos zu newPos wechseln.
        /// </summary>
        /// <param name="oldPos"></param>
        /// <param name="newPos"></param>
        /// <param name="oldToNewMap"></param>
        public void UpdateCollectionIndexesAfterIndexChange(PositionsIndexClass oldPos, PositionsIndexClass newPos, Dictionary<string, PositionsIndexClass> oldToNewMap, AvaError ae)
        {
            Positions.UpdateIndex();
            LogicProject.UpdateCollectionIndexesAfterPosChange(this, oldPos, newPos);

            // Kostenkontrolle
            // Da der Index im Key sitzt muss hier neues Dictionary erstellt werden und altes gelöscht.
            // 1) Löschen der betroffenen Positionen
            List<KeyValuePair<string, decimal>> changedPos = Kostenkontrolle.Schaetzpreise
                .Where(preis => oldToNewMap.ContainsKey(preis.Key) || preis.Key == oldPos.PosIndex)
                .ToList();

            // 2) Neuanlage der neuen Zuordnungen... Default Wert = Position wird verschoben
            foreach (KeyValuePair<string, decimal> kvp in changedPos)
            {
                // All affected keys are removed before any is written back. In a swap where A
                // becomes B and B becomes A, writing B first and then removing B as an old key
                // would lose a price.
                Kostenkontrolle.Schaetzpreise.Remove(kvp.Key);
            }
            foreach (KeyValuePair<string, decimal> kvp in changedPos)
            {
                // Keys found in the map go to their mapped index. The only other collected key,
                // oldPos's index, goes to newPos.
                Kostenkontrolle.Schaetzpreise[oldToNewMap.TryGetValue(kvp.Key, out var newPosCls) ? newPosCls.PosIndex : newPos.PosIndex] = kvp.Value;
            }

            // Kalkulation
            FileHandlerCalc.UpdateCalculationPosChanges(this, oldToNewMap, ae);
        }

        /// <summary>
        /// Reindexes without moving Kostenkontrolle prices or calculation data, for changes that do
        /// not renumber positions.
        /// </summary>
        public void UpdateCollectionIndexes()
        {
            Positions.UpdateIndex();
            LogicProject.UpdateCollectionIndexesAfterPosChange(this);
        }

        #endregion Index Update

        #region Positionsliste Management

        /// <summary>
        /// Only Positions and the Kostenkontrolle estimate prices are cleaned up here; local
        /// prices, Schätzpreise and Mengenberechnung entries are left as they are.
        /// </summary>
        public void RemovePosition(string posIndex)
        {
            Positions.Remove(posIndex);
            Kostenkontrolle.Schaetzpreise.Remove(posIndex);
        }

        /// <summary>
        /// The new position is not added to Positions; AddPosition does that.
        /// </summary>
        public Position CreatePosition(Hauptgruppe hg, Obergruppe og, Leistungsbuch lb)
        {
            return new LeistungsPosition(hg, og, lb);
        }

        public void AddPosition(Position pos)
        {
            // Anything other than a LeistungsPosition is ignored without error.
            if(pos is LeistungsPosition lp)
                Positions.Add(lp);
        }

        /// <summary>
        /// Copies what belongs to the source group into the new group, in this order: inserted
        /// elements, local bidder content, project estimate prices, then the quantity calculation.
        /// </summary>
        public void CopyGroupContent(PositionsIndexClass piSource, PositionsIndexClass piNew, AvaError ae)
        {
            ElementManager.CopyInsertedElementsToGroup(this, piSource, piNew);
            LogicSpiegel.CopyBieterContent(this.LocalBieter, Positions, piSource, piNew);
            LogicProject.CopyProjectSchaetzpreise(this, piSource, piNew);
            LogicMb.CopyMb(this, piSource, piNew, ae);
        }

        #endregion Positionsliste Management

        #region OgZusammenfassen

        /// <summary>
        /// Bidders and estimate prices depend on the current module; estimate prices are passed
        /// only in Kostenschaetzung, and they come from dc.Project rather than from this instance.
        /// </summary>
        public bool ValidateOgZusammenfassen(DataControl dc, Hauptgruppe hg, AvaError ae)
        {
            var modulBieter = GetModulBasedBieter(dc);
            SchaetzDatenPreisCollection schaetzpreise = dc.CurrentModule == ProgramModule.Kostenschaetzung ? dc.Project.ProjektSchaetzpreise : null;
            return LogicProject.ValidateObergruppenZusammenfassen(this, dc.Config, modulBieter, schaetzpreise, hg, null, ae);
        }

        /// <summary>
        /// Same inputs as the validation; set decides whether the Obergruppen are united or
        /// separated again.
        /// </summary>
        public bool OgZusammenfassen(DataControl dc, Hauptgruppe hg, bool set, AvaError ae)
        {
            var modulBieter = GetModulBasedBieter(dc);
            SchaetzDatenPreisCollection schaetzpreise = dc.CurrentModule == ProgramModule.Kostenschaetzung ? dc.Project.ProjektSchaetzpreise : null;
            return LogicProject.UniteObergruppen(dc, this, modulBieter, schaetzpreise, hg, set, ae);
        }

        /// <summary>
        /// Ausschreibung, Angebotseingabe and Kostenschaetzung use only LocalBieter.
        /// Angebotspruefung uses the active Spiegel bidders. Any other module, or Angebotspruefung
        /// without a Spiegel, yields an empty list.
        /// </summary>
        private List<LanbeVio.DataTypes.Project.BieterClass> GetModulBasedBieter(DataControl dc)
        {
            // Je nach Module auf deren Preisquelle zugreifen
            List<LanbeVio.DataTypes.Project.BieterClass> modulBieter = new();
            switch (dc.CurrentModule)
            {
                // Bei diesen Modulen gibt es immer nur einen Bieter
                case ProgramModule.Ausschreibung:
                case ProgramModule.Angebotseingabe:
                case ProgramModule.Kostenschaetzung:
                    modulBieter.Add(LocalBieter);
                    break;
                case ProgramModule.Angebotspruefung when dc.Project.Spiegel != null:
                    foreach (BieterSpiegel bp in dc.Project.Spiegel.BieterDictionary.Values)
                    {
                        if (bp.IsActive)
                        {
                            modulBieter.Add(bp);
                        }
                    }
                    break;
            }

            return modulBieter;
        }
        #endregion OgZusammenfassen

        /// <summary>
        /// Does nothing without a selected calculation price table, or when the table yields no
        /// price. The price is stored under its parent's position index, replacing any existing
        /// one.
        /// </summary>
        public void AddPreisToNewPosition(DataControl dc, Position pos)

        {
            if (dc.Prt.SelectedPreistabelleCalc == null) return;
            PositionPreis ppr = LogicPreistabelle.SetLocalPreisFromPreistabelle(pos, this, dc.Config, dc.Prt.SelectedPreistabelleCalc, false);
            if (ppr == null) return;

            if (LocalBieter.ProjectPreise.Contains(ppr.Parent.PosIndex))
            {
                LocalBieter.ProjectPreise[ppr.Parent.PosIndex] = ppr;
            }
            else
            {
                LocalBieter.ProjectPreise.Add(ppr);
            }
        }

        #region Spiegel

        public void AfterChangePositionCollection(PositionCollection positionsToAdd, List<string> positionsToDelete)
        {
            LogicSpiegel.UpdateSpiegelFromPosUpdate(positionsToAdd, positionsToDelete, this);
        }
        #endregion

        #region Mb

        /// <summary>
        /// Returns a new list, empty when MbCol is null, so callers can iterate without checks.
        /// </summary>
        public List<Mengenberechnung> GetAllMb()
        {
            return this.MbCol?.Values.ToList() ?? new List<Mengenberechnung>();
        }

        /// <summary>
        /// For each position being deleted, every variable it defines in the calculation is set to
        /// zero in other positions' entries that use it, and a warning names both positions.
        /// Positions that are themselves being deleted are skipped. The position is then removed
        /// from the calculation, and the calculation is reassembled once at the end.
        /// </summary>
        public void DeleteFromMbPos(Mengenberechnung mb, List<Position> positionsToDelete, AvaError ae)
        {
            if (mb == null) return;

            // The position-to-entry map is built once, before any position is removed from the
            // calculation.
            var dict = mb.MbToPosList();

            foreach (Position pos in positionsToDelete)
            {
                if (dict.TryGetValue(pos.PosIndex, out BerechneteMengeCollection bmCol))
                {
                    foreach (KeyValuePair<string, decimal> kvp in bmCol.GetVariablesDefined())
                    {
                        foreach (Position refferingPos in Positions)
                        {
                            // Wenn die zu löschende Position referenziert wird dann eine Fehlermeldung einblenden, die Variable nullen und die betroffene Mengenberechnung neu berechnen
                            if (positionsToDelete.Contains(refferingPos) ||
                                refferingPos == pos ||
                                !dict.ContainsKey(refferingPos.PosIndex) ||
                                !dict[refferingPos.PosIndex].ReplaceVariableWithZero(kvp.Key))
                            {
                                continue;
                            }
                            ae.OnError(refferingPos.PrintPrefix(false, "Z"), ErrorType.Warning, "Die in der Mengenberechnung referenzierte Variable {0} von {1} wurde null gesetzt", kvp.Key, pos.PrintPrefix(false, "Z"));
                        }
                    }
                }
                mb.DeletePosFormMb(pos);
            }

            mb.ReAssemble(ae);
        }

        #endregion Mb

        /// <summary>
        /// Gets the number of times this text position is referenced in the project.
        /// </summary>
        /// <param name="textIndex"></param>
        /// <returns />
        public int CountPositionstextInProject(string textIndex)
        {
            // Counts every position that uses the text index, including copies of the same text in
            // different Obergruppen.
            return Positions.Count(lp => lp.TextIndex == textIndex);
        }

        /// <summary>
        /// Only Ungeteilte and Folgepositionen count; an empty project, or one without such
        /// positions, returns 1.
        /// </summary>
        public int GetMaxLevel()
        {
            int retVal = 1;
            foreach (Position lp in Positions)
            {
                if (lp.Typ == PosTyp.UngeteiltePosition || lp.Typ == PosTyp.Folgeposition)
                {
                    if (lp.GetLevel() > retVal)
                    {
                        retVal = lp.GetLevel();
                    }
                }
            }

            return retVal;
        }

        public SortedDictionary<string, PositionCollection> GetTextIndexPositionMap()
        {
            // Groups positions by text index, keeping their order in Positions within each group.
            // Keys are sorted with the default string comparer, and a null TextIndex makes the
            // SortedDictionary throw.
            SortedDictionary<string, PositionCollection> dict = new SortedDictionary<string, PositionCollection>();
            foreach (Position pos in Positions)
            {
                if (dict.TryGetValue(pos.TextIndex, out var col))
                {
                    col.Add(pos);
                }
                else
                {
                    dict.Add(pos.TextIndex, new PositionCollection { pos });
                }
            }
            return dict;
        }
    }

    /// <summary>Free text block of a project; Text holds the internal text format.</summary>
    public class ProjectTextBlock
    {
        public string Text = "";
    }
}
