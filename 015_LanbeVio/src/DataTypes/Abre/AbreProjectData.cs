/*
 * Holds the complete in-memory state of an Abrechnung project: groups, positions, prices,
 * discounts, evaluation periods, Zusatzaufträge and measurement sheets, together with the current
 * UI selection. LV data enters through InsertLv, which builds positions through
 * AbreDataLvDataAdapter and then merges groups, Leistungsteile, AKZ and prices into the existing
 * collections. Dirty tracking and working copies both go through AbreSaver: GetHash saves to a
 * temporary file and compares MD5 hashes, while CreateImportCopy writes to an XDocument and reads
 * it back with AbreLoader. After positions are added, removed or re-indexed,
 * UpdateCollectionIndexes keeps positions, prices and discounts aligned.
 */
using LanbeVio.Config;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Mb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Pos.Text.KennwertParameter;
using static LanbeVio.DataTypes.Pos.ZusatzauftragsInfo;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.FileOperations;
using LanbeVio.FileOperations.Internal.Abre;
using System.Xml;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Linq;
using LanbeVio.DataTypes.Pos.Menge;

namespace LanbeVio.DataTypes.Abre;

public class AbreProjectData : ILvManagement, IGroupSelector, IMbPosManagement, ILeistungsteilManagement
{
    public ProjectName Id;

    public AbreKenndaten Kenndaten;

    public Hauptgruppe? SelectedHg { get; set; }

    public Obergruppe? SelectedOg { get; set; }

    public Leistungsbuch? SelectedLb { get; set; }

    public Position? SelectedPos { get; set; }

    public PositionCollection Positions { get; set; }

    public HauptgruppeCollection Hauptgruppen { get; set; }

    public ObergruppeCollection Obergruppen { get; set; }

    public LeistungsbuchCollection LocalLBs { get; set; }

    public AuswertungsKennZeichenCollection AkzCol { get; set; }

    public PositionPreisCollection AbrePreise;

    public PositionPreisCollection OriginalAbrePreise;

    public AbreAmBlCollection AmBlCol;

    public NachlassCollection Discounts { get; set; }

    public PositionstextCollection Zusatzpositionen { get; set; }

    public PositionstextCollection ZusatzpositionenTrashBin { get; set; }

    public PositionstextCollection UnknownStandardPositions { get; set; }

    public LeistungsteilCollection Leistungsteile { get; set; }

    public UmrechnungsprozenteCollection Umrechnungsprozente { get; set; }

    public Leistungsteil? SelectedLt { get; set; }

    public AuswertungsZeitraumCollection AzCol;

    public LeistungsZeitraumCollection LzCol { get; set; }

    public AbrechnungsMengen AbrechnungsMengen;

    public ZusatzAuftragCol ZusatzauftragCol;

    public KostentraegerCollection KostentraegerCol;

    public ParameterListCol LocalParameterLists { get; set; }

    public bool IsOgUnitedProject { get; set; }

    public string SelectedZa;

    public string LastSelectedLz;

    public string ProjektDirectoryPath => Id.ProjektDirectoryPath;

    /// <summary>
    /// Evaluation period chosen explicitly through SetCurrentAz. When null, CurrentAz falls back to
    /// the last entry of AzCol.
    /// </summary>
    private AuswertungsZeitraum? _customCurrentAz;

    /// <summary>
    /// Snapshot hash taken when the data was last marked clean. Null or empty disables dirty
    /// detection, and the literal "dirty" forces IsDirty to report true.
    /// </summary>
    public string? CleanHash;

    public AuswertungsZeitraum? CurrentAz => _customCurrentAz ?? LatestAz;

    public AuswertungsZeitraum? LatestAz => AzCol.LastOrDefault();

    /// <summary>
    /// Passing null restores the default, where the latest evaluation period is current.
    /// </summary>
    public void SetCurrentAz(AuswertungsZeitraum? az)
    {
        _customCurrentAz = az;
    }

    /// <summary>
    /// Finds the nearest Abschlagsrechnung that comes before the current period in AzCol. It walks
    /// AzCol backwards and returns a match only after it has passed CurrentAz, so the current
    /// period's own invoice is never returned. Example: with [A1 (has invoice), A2 (none), A3 (has
    /// invoice)] and A3 current, the walk skips A3, passes A2 and returns A1's invoice. If
    /// CurrentAz is not in AzCol, the result is null.
    /// </summary>
    public Abschlagsrechnung? PreviousAbschlagsrechnung
    {
        get
        {
            if (AzCol.Count == 0)
            {
                return null;
            }
            AuswertungsZeitraum az = CurrentAz;
            bool previous = false;
            AuswertungsZeitraum prevAz;
            for (int i = AzCol.Count - 1; i >= 0; i--)
            {
                prevAz = AzCol[i];
                if (previous && prevAz.Abschlagsrechnung != null)
                {
                    return prevAz.Abschlagsrechnung;
                }
                if (prevAz == az)
                {
                    previous = true;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// A null Hauptgruppe falls back to the project-wide flag for united Obergruppen.
    /// </summary>
    public bool GetUnitedOg(Hauptgruppe? hg)
    {
        if (hg == null)
        {
            return IsOgUnitedProject;
        }
        return hg.IsOgUnited;
    }

    /// <summary>
    /// Returns early when the index did not change. Otherwise it rebuilds every index, and the
    /// mapping and error arguments are not used here.
    /// </summary>
    public void UpdateCollectionIndexesAfterIndexChange(PositionsIndexClass oldPos, PositionsIndexClass newPos, Dictionary<string, PositionsIndexClass> oldToNewMap, AvaError ae)
    {
        if (oldPos.PosIndex == newPos.PosIndex)
        {
            return;
        }
        UpdateCollectionIndexes();
    }

    /// <summary>
    /// Re-indexes positions, current prices, original prices and discounts. Discounts without an
    /// index are first merged into one, because several unindexed discounts would end up under the
    /// same empty key. Example: three discounts with empty Index are removed and merged into one
    /// new Nachlass, which is added back. A single unindexed discount is left as it is.
    /// </summary>
    public void UpdateCollectionIndexes()
    {
        Positions.UpdateIndex();
        AbrePreise.UpdateIndex();
        OriginalAbrePreise.UpdateIndex();
        List<Nachlass> discDel = Discounts.Where((Nachlass n) => string.IsNullOrEmpty(n.Index)).ToList();
        if (discDel.Count > 1)
        {
            Nachlass newDisc = new Nachlass(null, 0m, false);
            foreach (Nachlass item in discDel)
            {
                Discounts.Remove(item);
                newDisc.Merge(item);
            }
            Discounts.Add(newDisc);
        }
        Discounts.UpdateIndex();
    }

    /// <summary>
    /// Always returns an AbrePosition, whatever group arguments are passed in.
    /// </summary>
    public Position? CreatePosition(Hauptgruppe? hg, Obergruppe? og, Leistungsbuch? lb)
    {
        return new AbrePosition(hg, og, lb);
    }

    /// <summary>
    /// Adds only AbrePosition instances not already in the collection. Other Position types and
    /// duplicates are ignored without any error.
    /// </summary>
    public void AddPosition(Position? pos)
    {
        if (pos is AbrePosition posAb && !Positions.Contains(posAb))
        {
            Positions.Add(posAb);
        }
    }

    public void RemovePosition(string posIndex)
    {
        Positions.Remove(posIndex);
    }

    public void CopyGroupContent(PositionsIndexClass piSource, PositionsIndexClass piNew, AvaError ae)
    {
    }

    public bool ValidateOgZusammenfassen(DataControl dc, Hauptgruppe? hg, AvaError ae)
    {
        return false;
    }

    public bool OgZusammenfassen(DataControl dc, Hauptgruppe? hg, bool set, AvaError ae)
    {
        return false;
    }

    public string GrafikPath => Path.Combine(ProjektDirectoryPath, "Grafik");

    /// <summary>
    /// Every collection starts empty rather than null, so members such as GetAllMb, LatestAz and
    /// GetUsedLzList can enumerate without null checks. The selection strings start as "".
    /// </summary>
    public AbreProjectData()
    {
        Id = new ProjectName();
        Kenndaten = new AbreKenndaten();
        Hauptgruppen = [];
        Obergruppen = [];
        LocalLBs = [];
        Positions = [];
        AmBlCol = [];
        AkzCol = [];
        AzCol = [];
        LzCol = [];
        AbrePreise = [];
        OriginalAbrePreise = [];
        Discounts = [];
        AbrechnungsMengen = new AbrechnungsMengen();
        ZusatzauftragCol = [];
        Leistungsteile = new LeistungsteilCollection(true);
        Zusatzpositionen = [];
        ZusatzpositionenTrashBin = [];
        UnknownStandardPositions = [];
        Umrechnungsprozente = [];
        KostentraegerCol = [];
        LocalParameterLists = new ParameterListCol();
        IsOgUnitedProject = false;
        SelectedZa = "";
        LastSelectedLz = "";
    }

    /// <summary>
    /// Copies each collection with either ItemCopy or ShallowCopy, as chosen per collection below.
    /// AbrechnungsMengen is created anew rather than taken from the source. The selected groups,
    /// position and Leistungsteil, CleanHash and the custom current period are not carried over.
    /// </summary>
    public AbreProjectData(AbreProjectData data)
    {
        Id = new ProjectName(data.Id);
        Kenndaten = new AbreKenndaten(data.Kenndaten);
        Hauptgruppen = (HauptgruppeCollection)data.Hauptgruppen.ItemCopy();
        Obergruppen = (ObergruppeCollection)data.Obergruppen.ItemCopy();
        LocalLBs = (LeistungsbuchCollection)data.LocalLBs.ShallowCopy();
        Positions = (PositionCollection)data.Positions.ItemCopy();
        AmBlCol = (AbreAmBlCollection)data.AmBlCol.ItemCopy();
        AkzCol = (AuswertungsKennZeichenCollection)data.AkzCol.ItemCopy();
        AzCol = (AuswertungsZeitraumCollection)data.AzCol.ShallowCopy();
        LzCol = (LeistungsZeitraumCollection)data.LzCol.ShallowCopy();
        AbrePreise = (PositionPreisCollection)data.AbrePreise.ItemCopy();
        OriginalAbrePreise = (PositionPreisCollection)data.OriginalAbrePreise.ItemCopy();
        Discounts = (NachlassCollection)data.Discounts.ItemCopy();
        AbrechnungsMengen = new AbrechnungsMengen();
        ZusatzauftragCol = (ZusatzAuftragCol)data.ZusatzauftragCol.ShallowCopy();
        Leistungsteile = (LeistungsteilCollection)data.Leistungsteile.ItemCopy();
        Zusatzpositionen = (PositionstextCollection)data.Zusatzpositionen.ItemCopy();
        ZusatzpositionenTrashBin = (PositionstextCollection)data.ZusatzpositionenTrashBin.ItemCopy();
        UnknownStandardPositions = (PositionstextCollection)data.UnknownStandardPositions.ItemCopy();
        Umrechnungsprozente = (UmrechnungsprozenteCollection)data.Umrechnungsprozente.ItemCopy();
        KostentraegerCol = (KostentraegerCollection)data.KostentraegerCol.ItemCopy();
        LocalParameterLists = (ParameterListCol)data.LocalParameterLists.ShallowCopy();
        IsOgUnitedProject = data.IsOgUnitedProject;
        SelectedZa = data.SelectedZa;
        LastSelectedLz = data.LastSelectedLz;
    }

    /// <summary>
    /// Wraps CreateImportCopy so callers get a bool instead of an exception. The exception is
    /// logged only when the diagnostics object is still successful, because CreateImportCopy has
    /// already inserted its own errors before throwing.
    /// </summary>
    public bool TryCreateImportCopy(AvaError diagnostics, out AbreProjectData? copy)
    {
        try
        {
            copy = CreateImportCopy(diagnostics);
            return true;
        }
        catch (Exception ex)
        {
            if (diagnostics.IsSuccessful())
            {
                diagnostics.OnError(ex);
            }
            copy = null;
            return false;
        }
    }

    /// <summary>
    /// Builds a working copy by writing this project to an in-memory XDocument with AbreSaver and
    /// reading it back with AbreLoader. The file name in the work directory is only passed to saver
    /// and loader and is not written to here. Errors from the load go into a separate AvaError and
    /// are then copied into the optional diagnostics. If that AvaError is not successful, the
    /// method throws InvalidOperationException with the printed error text.
    /// </summary>
    public AbreProjectData CreateImportCopy(AvaError? diagnostics = null)
    {
        XDocument x = new XDocument();
        string aataFile = Path.Combine(Globals.PathWork, "import-copy.abr");
        using (XmlWriter writer = x.CreateWriter())
        {
            using AbreSaver saver = new AbreSaver(aataFile, writer);
            saver.WriteAbreElements(this);
        }
        AvaError importErr = new AvaError("Arbeitskopie der Abrechnung");
        AbreProjectData abreData = new AbreLoader(importErr).ReadAbreData(null, x, aataFile);
        // Checks each distinct image source in the written XML, compared without regard to case.
        // Missing files only produce a warning, and the reference is left in place.
        foreach (string resolvedPath in x.Descendants("Ia").Elements("Source").Select(element => LanbeVio.DataTypes.Pos.Text.Image.ImageAttributeHandler.ResolveSemiRelativePath(element.Value)).Where(source => !string.IsNullOrWhiteSpace(source)).Distinct(StringComparer.OrdinalIgnoreCase))
        {
            if (!File.Exists(resolvedPath))
            {
                importErr.OnErrorFile(resolvedPath, ErrorType.Warning, "Grafik der Arbeitskopie nicht gefunden; die Referenz bleibt erhalten.");
            }
        }

        bool success = importErr.IsSuccessful();
        string? message = success ? null : importErr.PrintToString();
        diagnostics?.InsertErrorsFromAe(importErr);
        if (!success)
        {
            throw new InvalidOperationException(message);
        }
        // The values below are taken from this instance after loading. Leistungsteil, evaluation
        // period and Zusatzaufträge are looked up in the copy by their Index, so each of these
        // indexes must exist in the loaded data.
        abreData.Id = new ProjectName(Id);
        abreData.CleanHash = CleanHash;
        abreData.IsOgUnitedProject = IsOgUnitedProject;
        abreData.UnknownStandardPositions = (PositionstextCollection)UnknownStandardPositions.ItemCopy();
        abreData.SelectedLt = SelectedLt == null ? null : abreData.Leistungsteile[SelectedLt.Index];
        abreData.SetCurrentAz(_customCurrentAz == null ? null : abreData.AzCol[_customCurrentAz.Index]);
        foreach (Zusatzauftrag originalZa in ZusatzauftragCol)
        {
            Zusatzauftrag importZa = abreData.ZusatzauftragCol[originalZa.Index];
            importZa.LockZusatzauftragMengen = originalZa.LockZusatzauftragMengen;
            importZa.PosStatusCol = new SortedDictionary<string, Status>(originalZa.PosStatusCol);
            importZa.PosArtCol = new SortedDictionary<string, PosArt>(originalZa.PosArtCol);
            // Each price is rebuilt with the PreisClass constructor instead of sharing the
            // original PreisClass instances between the two projects.
            importZa.PosPreisCol = new SortedDictionary<string, PreisClass>(originalZa.PosPreisCol.ToDictionary((KeyValuePair<string, PreisClass> pair) => pair.Key, (KeyValuePair<string, PreisClass> pair) => new PreisClass(pair.Value)));
        }
        return abreData;
    }

    /// <summary>
    /// Reading compares a freshly computed hash with CleanHash. Setting false stores the current
    /// hash as the clean baseline. Setting true stores "dirty", which a real MD5 string does not
    /// match, so the project then reports dirty until it is set clean again.
    /// </summary>
    public bool IsDirty
    {
        get
        {
            if (string.IsNullOrEmpty(CleanHash))
            {
                return false;
            }
            return GetHash() != CleanHash;
        }
        set
        {
            CleanHash = (value ? "dirty" : GetHash());
        }
    }

    /// <summary>
    /// Computes the hash by running a full AbreSaver save into a temporary file in the work
    /// directory, reading the saver's MD5 and deleting the file. Any exception yields "dirty", so a
    /// project with a real CleanHash then counts as modified. The cost is a full save on every
    /// IsDirty read.
    /// </summary>
    public string GetHash()
    {
        string hash;
        try
        {
            string tmpFile = Path.Combine(Globals.PathWork, "abreHash.hs");
            AbreSaver saver = new AbreSaver(tmpFile, null);
            using (saver)
            {
                saver.Run(this);
                hash = saver.Md5Hash;
                File.Delete(tmpFile);
            }
            return hash;
        }
        catch
        {
            return "dirty";
        }
    }

    /// <summary>
    /// Dev builds always use the fixed demo file. Otherwise an existing .ABX next to the work copy
    /// of the project is preferred over the .ABX next to the project file.
    /// </summary>
    public static string GetFilePath(ProjectName pn, bool devBuild)
    {
        if (devBuild)
        {
            return Path.Combine(Globals.PathCalculation, "abreDemo.ABX");
        }
        string abrWorkPath = Path.ChangeExtension(pn.ProjektFilePathWork, ".ABX");
        if (File.Exists(abrWorkPath))
        {
            return abrWorkPath;
        }
        return Path.ChangeExtension(pn.ProjektFilePath, ".ABX");
    }

    /// <summary>
    /// Dev builds use a fixed demo config. Otherwise the config sits next to the LV project file
    /// with the .cpt extension.
    /// </summary>
    public static string GetFilePathConfig(LvProjectData project, bool devBuild)
    {
        if (devBuild)
        {
            return Path.Combine(Globals.PathCalculation, "abreDemo.cpt");
        }
        return Path.ChangeExtension(project.ProjektFilePath, ".cpt");
    }

    /// <summary>
    /// Collects the non-empty measurement sheets from the main AmBl blocks and from all
    /// Einzelrechnungen. Regierechnungen are not included.
    /// </summary>
    public List<Mengenberechnung> GetAllMb()
    {
        List<Mengenberechnung> mbCol = [];
        foreach (AbreAmBl ambl in AmBlCol)
        {
            if (ambl.AmBr.Count > 0)
            {
                mbCol.Add(ambl.AmBr);
            }
        }
        foreach (AuswertungsZeitraum az in AzCol)
        {
            foreach (Rechnung r in az.AdditionalRechnungen)
            {
                if (!(r is Einzelrechnung ein))
                {
                    continue;
                }
                foreach (AbreAmBl amblEz in ein.AmBlEzCollection)
                {
                    if (amblEz.AmBr.Count > 0)
                    {
                        mbCol.Add(amblEz.AmBr);
                    }
                }
            }
        }
        return mbCol;
    }

    /// <summary>
    /// Merges the main AmBl blocks with those of additional invoices. exclusiveRegie drops the main
    /// blocks. res.AllowedAz, when set, limits both the main blocks and the periods scanned to the
    /// listed Az indexes. Blocks from additional invoices are prefixed so they stay distinct from
    /// main blocks. Example: RrNumber 2 and AmBlNumber "5" give "RR2|5".
    /// </summary>
    public AbreAmBlCollection GetAmBlCollectionFull(bool includeEinzelrechnungen, bool exclusiveRegie, bool includeRegie, RechnungRestriction res)
    {
        AbreAmBlCollection ambl = [];
        foreach (AbreAmBl amBl in AmBlCol)
        {
            if (!exclusiveRegie && (res == null || res.AllowedAz == null || res.AllowedAz.Contains(amBl.Az.Index)))
            {
                ambl.Add(amBl);
            }
        }
        // Neither kind of additional invoice is requested, so the period scan is skipped.
        if (!(includeRegie | includeEinzelrechnungen))
        {
            return ambl;
        }
        foreach (AuswertungsZeitraum az in AzCol)
        {
            if (res != null && res.AllowedAz != null && !res.AllowedAz.Contains(az.Index))
            {
                continue;
            }
            foreach (Rechnung r in az.AdditionalRechnungen)
            {
                if (r is Regierechnung regie)
                {
                    if (!includeRegie)
                    {
                        continue;
                    }
                    // The prefix is written onto the items that ItemCopy returns, not onto the
                    // elements of regie.AmBlEzCollection itself.
                    foreach (AbreAmBl amBl2 in regie.AmBlEzCollection.ItemCopy())
                    {
                        amBl2.AmBlNumber = $"RR{regie.RrNumber}|" + amBl2.AmBlNumber;
                        ambl.Add(amBl2);
                    }
                }
                else
                {
                    if (!(r is Einzelrechnung ein) || !includeEinzelrechnungen)
                    {
                        continue;
                    }
                    foreach (AbreAmBl amBl3 in ein.AmBlEzCollection.ItemCopy())
                    {
                        amBl3.AmBlNumber = $"ER{ein.ErNumber}|" + amBl3.AmBlNumber;
                        ambl.Add(amBl3);
                    }
                }
            }
        }
        return ambl;
    }

    /// <summary>
    /// Inserts an LV, either as the main contract (za null, which also adopts the LV's project Id)
    /// or as a Zusatzauftrag. A Zusatzauftrag that is already present is first removed with all its
    /// quantities, then stored under its index. Positions are built by the adapter. New positions
    /// are added together with their Zusatzposition text, and existing ones are merged with
    /// addMenge passed on. Leistungsteile, AKZ and prices are merged last, so price indexing sees
    /// the updated Positions.
    /// </summary>
    public void InsertLv(LvProjectData newProject, ProjectConfig config, Zusatzauftrag? za, bool addMenge, AvaError ae, List<PreisKonflikt>? preisKonflikte = null)
    {
        PositionCollection lvPositions;
        if (za == null)
        {
            Id = new ProjectName(newProject.Id);
        }
        else
        {
            if (ZusatzauftragCol.Contains(za))
            {
                DeleteZusatzauftragFromAbreProject(za);
            }
            ZusatzauftragCol[za.Index] = za;
        }
        lvPositions = AbreDataLvDataAdapter.InitAbrePositionenFromLvPositionen(newProject, config, out var hgAdd, out var ogAdd, null, za);
        foreach (Hauptgruppe hg in hgAdd)
        {
            if (!Hauptgruppen.Contains(hg))
            {
                Hauptgruppen.Add(hg);
            }
        }
        foreach (Obergruppe og in ogAdd)
        {
            if (!Obergruppen.Contains(og))
            {
                Obergruppen.Add(og);
            }
        }
        // LBs are matched by Index, and only unseen ones are added, each as a new Leistungsbuch
        // built from the incoming one.
        foreach (Leistungsbuch lb in newProject.LocalLBs)
        {
            if (!LocalLBs.Contains(lb.Index))
            {
                LocalLBs.Add(new Leistungsbuch(lb));
            }
        }
        foreach (Position incomingPos in lvPositions)
        {
            if (!(incomingPos is AbrePosition posAb))
            {
                continue;
            }
            // Each quantity entry is tagged with the Zusatzauftrag it came from, or null for the
            // main LV. DeleteZusatzauftragFromAbreProject and GetZusatzauftragReferenceCount later
            // use this tag to find the Zusatzauftrag's quantities.
            if (EinheitClass.IsSet(incomingPos.Einheit))
            {
                foreach (MengenEntry entry in incomingPos.Menge.Entries)
                {
                    entry.CalcGroup = za;
                }
            }
            if (!Positions.Contains(incomingPos.PosIndex))
            {
                Positions.Add(incomingPos);
                if (newProject.Zusatzpositionen.Contains(incomingPos.TextIndex) && !Zusatzpositionen.Contains(incomingPos.TextIndex))
                {
                    Zusatzpositionen.Add(newProject.Zusatzpositionen[incomingPos.TextIndex]);
                }
                continue;
            }
            // A changed Positionsart is reported as a warning only. The merge below still takes
            // place.
            if (Positions[incomingPos.Index] is AbrePosition existingPos && existingPos.Art != posAb.Art)
            {
                ae.OnError(posAb.PrintPrefix(), ErrorType.Warning, "Positionsart von {0} auf {1} geändert", existingPos.Art.FullDisplay, posAb.Art.FullDisplay);
            }
            if (Positions[incomingPos.Index] is AbrePosition existingAbPos)
            {
                existingAbPos.Merge(posAb, addMenge);
            }
        }
        MergeLeistungsteile(newProject.Leistungsteile, ae);
        MergeAkz(newProject.AkzCol, ae);
        MergePreise(newProject.LocalBieter.ProjectPreise, ae, preisKonflikte);
    }

    /// <summary>
    /// Inserts the LV as the given Zusatzauftrag with quantities added. InsertLv replaces any
    /// existing Zusatzauftrag with the same identity, and the merge calls follow it here as well.
    /// </summary>
    public void ReplaceZusatzauftrag(LvProjectData newProject, ProjectConfig config, Zusatzauftrag? currentZa, AvaError ae)
    {
        InsertLv(newProject, config, currentZa, addMenge: true, ae);
        MergeLeistungsteile(newProject.Leistungsteile, ae);
        MergeAkz(newProject.AkzCol, ae);
        MergePreise(newProject.LocalBieter.ProjectPreise, ae);
    }

    /// <summary>
    /// Adds unknown Leistungsteile with an information message. For a Leistungsteil that exists but
    /// differs, the stored one is kept and a warning is written only when GetDifferenceDescription
    /// returns text.
    /// </summary>
    private void MergeLeistungsteile(LeistungsteilCollection ltCol, AvaError ae)
    {
        foreach (Leistungsteil lt in ltCol)
        {
            if (!Leistungsteile.Contains(lt))
            {
                Leistungsteile.Add(lt);
                ae.OnError("Leistungsteile zusammenführen", ErrorType.Information, "Leistungsteil {0} wurde neu hinzugefügt", lt.Index);
            }
            else if (!Leistungsteile[lt.Index].IsEqual(lt))
            {
                string diffDes = Leistungsteile[lt.Index].GetDifferenceDescription(lt);
                if (!string.IsNullOrEmpty(diffDes))
                {
                    ae.OnError("Leistungsteile zusammenführen", ErrorType.Warning, "Leistungsteil {0} im Datenträger unterscheidet sich von den Angaben im Projekt! Unterschiede: {1}", lt.Index, diffDes);
                }
            }
        }
    }

    /// <summary>
    /// Same rule as for Leistungsteile: unknown AKZ are added, and a differing existing AKZ is kept
    /// and reported as a warning.
    /// </summary>
    private void MergeAkz(AuswertungsKennZeichenCollection akzCol, AvaError ae)
    {
        foreach (AuswertungsKennZeichen akz in akzCol)
        {
            if (!AkzCol.Contains(akz))
            {
                AkzCol.Add(akz);
                ae.OnError("AKZ zusammenführen", ErrorType.Information, "AKZ {0} wurde neu hinzugefügt", akz.Index);
            }
            else if (!AkzCol[akz.Index].IsEqual(akz))
            {
                ae.OnError("AKZ zusammenführen", ErrorType.Warning, "AKZ {0} im Datenträger unterscheidet sich von den Angaben im Projekt!", akz.Index);
            }
        }
    }

    /// <summary>
    /// Indexes incoming prices against the current Positions and then merges them.
    /// OriginalAbrePreise records, as a new PositionPreis, the first price seen for each index.
    /// AbrePreise gains only unknown indexes. A differing Gesamtpreis never overwrites the stored
    /// price. It is added to preisKonflikte when a list is given, otherwise it is reported as a
    /// warning.
    /// </summary>
    private void MergePreise(PositionPreisCollection preise, AvaError ae, List<PreisKonflikt>? preisKonflikte = null)
    {
        foreach (PositionPreis pp in PositionPreisIndexed.InitIndexPositionPreise(preise, Positions))
        {
            if (!OriginalAbrePreise.Contains(pp))
            {
                OriginalAbrePreise.Add(new PositionPreis(pp));
            }
            if (!AbrePreise.Contains(pp))
            {
                AbrePreise.Add(pp);
            }
            else if (AbrePreise[pp.Index].Gesamtpreis != pp.Gesamtpreis)
            {
                if (preisKonflikte != null)
                {
                    preisKonflikte.Add(new PreisKonflikt(AbrePreise[pp.Index], pp));
                    continue;
                }
                ae.OnError(pp.Parent.PrintPrefix(), ErrorType.Warning, "Preis im Datenträger ({0}) unterscheidet sich vom Preis ({1}) im Projekt!", pp.GetGesamtpreisString(Globals.NfpPreise, 1m, 2), AbrePreise[pp.Index].GetGesamtpreisString(Globals.NfpPreise, 1m, 2));
            }
        }
    }

    /// <summary>
    /// Counts the distinct position indexes (case-insensitive) tied to a Zusatzauftrag, or 0 for
    /// null. Positions come from the position collection, the position references of all
    /// measurement lines and the billing quantities. A position counts if its AuftragTags hold the
    /// Zusatzauftrag number, or if an entry of Menge or IstMenge belongs to a Zusatzauftrag with
    /// the same Index. Keys of the stored Zusatzauftrag's status, type and price maps are then
    /// added to the set.
    /// </summary>
    public int GetZusatzauftragReferenceCount(Zusatzauftrag? za)
    {
        if (za == null)
        {
            return 0;
        }
        HashSet<string> referencesFromMb = Positions
            .Concat(GetAllMb().SelectMany((Mengenberechnung mb) => mb).Select((MbLine line) => line.GetPosRef(false)))
            .Concat(AbrechnungsMengen.SelectMany((AzMengenEntryCol entries) => entries).Select((AzMengenEntry entry) => entry.PosRef))
            .OfType<AbrePosition>()
            .Where(delegate (AbrePosition pos)
            {
                if (!pos.AuftragTags.Contains(za.Number))
                {
                    MengeClass? menge2 = pos.Menge;
                    if ((menge2 == null || !menge2.Entries.Any((MengenEntry entry) => entry.CalcGroup is Zusatzauftrag zausfrag && zausfrag.Index == za.Index)) && pos.IstMenge?.Entries.Any((MengenEntry entry) => entry.CalcGroup is Zusatzauftrag zausfrag2 && zausfrag2.Index == za.Index) != true)
                    {
                        return false;
                    }
                }
                return true;
            })
            .Select((AbrePosition pos) => pos.Index)
            .ToHashSet(StringComparer.OrdinalIgnoreCase);
        // The stored Zusatzauftrag is preferred to the one passed in, because its per-position
        // maps are the ones kept in this project.
        Zusatzauftrag metaData = (ZusatzauftragCol.Contains(za.Index) ? ZusatzauftragCol[za.Index] : za);
        referencesFromMb.UnionWith(metaData.PosStatusCol.Keys);
        referencesFromMb.UnionWith(metaData.PosArtCol.Keys);
        referencesFromMb.UnionWith(metaData.PosPreisCol.Keys);
        return referencesFromMb.Count;
    }

    /// <summary>
    /// Removes the quantity entries tagged with this Zusatzauftrag from positions that have a unit
    /// set. Positions left without entries are removed as well. Both loops work over ToList
    /// snapshots, so removing items during the loop is allowed. Base positions that are no longer
    /// needed are then removed by CleanUpNotNecessaryPositions.
    /// </summary>
    public void DeleteZusatzauftragFromAbreProject(Zusatzauftrag za)
    {
        foreach (Position posAll in Positions.ToList())
        {
            if (!EinheitClass.IsSet(posAll.Einheit))
            {
                continue;
            }
            foreach (MengenEntry entry in posAll.Menge.Entries.ToList())
            {
                if (entry.CalcGroup == za)
                {
                    posAll.Menge.Entries.Remove(entry);
                }
            }
            if (posAll.Menge.Entries.Count == 0)
            {
                Positions.Remove(posAll);
            }
        }
        CleanUpNotNecessaryPositions();
    }

    /// <summary>
    /// Positions with Typ up to Grundposition are kept only while some higher-typed position
    /// resolves to them through GetBasePosition for their type. All others are removed, and the
    /// collection is re-indexed afterwards.
    /// </summary>
    public void CleanUpNotNecessaryPositions()
    {
        List<Position> positions = Positions.Where((Position p) => p.Typ <= PosTyp.Grundposition).ToList();
        List<PosTyp> typs = positions.Select((Position p) => p.Typ).Distinct().ToList();
        HashSet<string> toKeep = new HashSet<string>();
        foreach (Position? item in Positions.Where((Position p) => p.Typ > PosTyp.Grundposition))
        {
            foreach (PosTyp typ in typs)
            {
                PositionsIndexClass basePos = item.GetBasePosition(typ);
                if (basePos?.Typ == typ)
                {
                    toKeep.Add(basePos.PosIndex);
                }
            }
        }
        foreach (Position posKlein in positions)
        {
            if (!toKeep.Contains(posKlein.PosIndex))
            {
                Positions.Remove(posKlein);
            }
        }
        Positions.UpdateIndex();
    }

    public void AddPreisToNewPosition(DataControl dc, Position pos)
    {
    }

    public void AfterChangePositionCollection(PositionCollection positionsToAdd, List<string> positionsToDelete)
    {
    }

    public int CountPositionstextInProject(string textIndex)
    {
        return Positions.Count((Position lp) => lp.TextIndex == textIndex);
    }

    /// <summary>
    /// Resolves the index string against this project without a specific Leistungsbuch. Any
    /// problems are reported through ae.
    /// </summary>
    public PositionsIndexClass GetPosIndexFromString(string posIndex, AvaError ae)
    {
        return new PositionsIndexClass(this, posIndex, ae, true, (Leistungsbuch)null);
    }

    /// <summary>
    /// Prices count as variable only when Umrechnungsprozente exist and, together with the used
    /// Leistungszeiträume and the price base date, they produce more than one Preisperiode.
    /// </summary>
    public bool HasVariablePrices(AuswertungsZeitraum? currentAz)
    {
        if (Umrechnungsprozente.Count == 0)
        {
            return false;
        }
        PreisperiodeCollection preisperioden = new PreisperiodeCollection(Umrechnungsprozente, GetUsedLzList(currentAz), Kenndaten.PreisbasisDate);
        return preisperioden.Count > 1;
    }
    /// <summary>
    /// Gathers both Lz values, GetLz(true) and GetLz(false), of each position line. Main AmBl
    /// blocks whose Az Id is later than currentAz are skipped, while lines from Einzelrechnungen
    /// are not filtered by period. The result keeps the order of LzCol and contains only entries
    /// whose ToString matches a collected value.
    /// </summary>
    public LeistungsZeitraumCollection GetUsedLzList(AuswertungsZeitraum? currentAz = null)
    {
        HashSet<string> usedLz = new HashSet<string>();
        foreach (AbreAmBl ambl in AmBlCol)
        {
            if (currentAz != null && currentAz.Id < ambl.Az.Id)
            {
                continue;
            }
            foreach (MbLine mbLine in ambl.AmBr)
            {
                if (mbLine.LType == MbLineType.Position)
                {
                    usedLz.Add(mbLine.GetLz(true));
                    usedLz.Add(mbLine.GetLz(false));
                }
            }
        }
        foreach (AuswertungsZeitraum az in AzCol)
        {
            foreach (Rechnung r in az.AdditionalRechnungen)
            {
                if (!(r is Einzelrechnung ein))
                {
                    continue;
                }
                foreach (AbreAmBl amblEz in ein.AmBlEzCollection)
                {
                    foreach (MbLine mbLineEz in amblEz.AmBr)
                    {
                        if (mbLineEz.LType == MbLineType.Position)
                        {
                            usedLz.Add(mbLineEz.GetLz(true));
                            usedLz.Add(mbLineEz.GetLz(false));
                        }
                    }
                }
            }
        }
        LeistungsZeitraumCollection lzCol = new LeistungsZeitraumCollection();
        foreach (LeistungsZeitraum lz in LzCol)
        {
            if (usedLz.Contains(lz.ToString()))
            {
                lzCol.Add(lz);
            }
        }
        return lzCol;
    }
}
