/*
 * Filters a project down to the part under one chosen position index and calculates offers and
 * cost estimates from that part. It also validates imported position prices, deletes the current
 * bieter, finds empty structure positions, swaps locally changed Zusatzpositionen for their master
 * versions and picks the source mode for price conversion. In CalculateAngebot and
 * CalculateKostenschaetzung, the restriction string from the settings becomes a
 * PositionsIndexClass. ApplyPosRestriction then filters Hauptgruppen and positions first, and
 * prices, discounts and estimate prices are re-parented onto those filtered copies. If Obergruppen
 * are to be united and validation passes, the united collections are calculated; otherwise the
 * restricted ones are.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.FileOperations.Dtr;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Properties;
using ClosedXML.Excel;
using static LanbeVio.DataTypes.Project.Spiegel.PreisSpiegel;

namespace LanbeVio.Logics;

public static partial class LogicProject
{
  #region Import / Export

  /// <summary>
  /// Reports problems to ae instead of throwing. A missing position is an error that ends the
  /// check. A zero Gesamtpreis is only a warning, and the unit check and the quantity check can
  /// both add errors in the same call.
  /// </summary>
  private static void ValidateImportedPosPreis(DataControl dc, LvProjectData project,
    PositionPreis ppr, ImportParams ip, AvaError ae)
  {
    if (project.Positions.Contains(ppr.Parent.PosIndex) == false)
    {
      ae.OnError(ppr.Parent.PrintPrefix(false, "Z"),
        ErrorType.Error, Resources.LogicProject_ValidateImportedPosPreisPositionNotFoundInProject);
      return;
    }

    var pos = project.Positions[ppr.Parent.PosIndex];
    var prefix = pos.PrintPrefix(false, "Z");

    if (ppr.Gesamtpreis == decimal.Zero)
    {
      ae.OnError(prefix, ErrorType.Warning, Resources.LogicProject_InsertBieterNoPriceExisitingForPosition);
    }

    // Units are compared by their EinheitTyp, so two Einheit values that map to the same type
    // pass. The message shows both units, formatted with the ConfigPrg superscript setting.
    if (EinheitClass.ToEinheitTyp(pos.Einheit) != EinheitClass.ToEinheitTyp(ppr.Parent.Einheit))
    {
      ae.OnError(prefix, ErrorType.Error, Resources.LeistungsPosition_IsEqualEinheitDifferent,
        EinheitClass.ToString(pos.Einheit, dc.ConfigPrg.EhAntiSuperscript),
        EinheitClass.ToString(ppr.Parent.Einheit, dc.ConfigPrg.EhAntiSuperscript));
    }

    // If the Hg level is enabled for using joint projects, the import Mengen don't matter
    var useHierarchicalImport = ip.GetUnitedImport(pos.Hauptgruppe);

    // The project side sums over project.CurrentVariantengruppe while the imported side uses only
    // the Mro. The comparison is skipped entirely when the position's Hauptgruppe is imported
    // united.
    if (useHierarchicalImport == false
      && pos.GetSum(dc.Config.Mro
        , project.CurrentVariantengruppe
      ) != ppr.Parent.GetSum(dc.Config.Mro))
    {
      ae.OnError(prefix, ErrorType.Error, Resources.LogicProject_InsertBieterMengeDifferentBetweenImportAndProject,
        ppr.Parent.GetSum(dc.Config.Mro), pos.GetSum(dc.Config.Mro, project.CurrentVariantengruppe));
    }
  }

  #endregion

  #region Bieter

  /// <summary>
  /// The number must be read before CurrentBieter is cleared. Afterwards the bieter is gone from
  /// BieterDictionary and no bieter is current.
  /// </summary>
  public static void DeleteCurrentBieter(LvProjectData project)
  {
    // Clear all bieter dependent variables
    var number = project.Spiegel.CurrentBieter.BieterNumber;
    project.Spiegel.BieterDictionary.Remove(number);
    project.Spiegel.CurrentBieter = null;
  }

  #endregion

  #region Calculation
  /// <summary>
  /// Restricts the project to co.RestrictionPos, lays the bieter's calculation prices and position
  /// discounts over the result, and optionally unites Obergruppen before calculating. With a null
  /// bieter, no prices or discounts are collected and ApplyCalcAngebotData does nothing. The local
  /// bieter then only supplies the currency and the bieter passed to the calculation.
  /// </summary>
  public static CalculatedLeistungsverzeichnisProjekt CalculateAngebot(LvProjectData project,
    Config.ProjectConfig config, BieterClass bieter, Config.Settings.SettingsCalculation co, AvaError ae)
  {
    var cp = new CalculatedLeistungsverzeichnisProjekt();

    PositionsIndexClass restrictionPos = null;

    if (string.IsNullOrEmpty(co.RestrictionPos) == false)
    {
      // ae is handed to the constructor, and the calculation goes on whatever the constructor
      // reports.
      restrictionPos = new PositionsIndexClass(project, co.RestrictionPos, ae);
    }

    ApplyPosRestriction(project, bieter, restrictionPos, co.KeepStructure, out var hauptgruppen, out
      var positions, out var preise, out var nachlaesse, out _);

    var bie = bieter ?? project.LocalBieter;
    ApplyCalcAngebotData(bieter, positions, ref preise);

    if (co.OgUnited)
    {
      // Uniting is tried only when the restricted set holds at least one Og position; otherwise
      // the plain calculation at the end runs.
      if (positions.Any(pos => pos.Typ == PosTyp.Og))
      {
        // A separate AvaError keeps the validation result apart from ae. Its messages reach ae
        // only when uniting is rejected.
        var aeUnited = new AvaError(string.Format(Resources.StructureUnited, VersionSpecific.OgPlural));

        ValidateObergruppenZusammenfassen(
          project, config, [bie], null, false,
          restrictionPos, aeUnited);

        if (aeUnited.IsSuccessful(false))
        {
          UniteObergruppenCalc(hauptgruppen, positions, preise, nachlaesse
            , project.Varianten, co.Mro
            , out var posUnited, out var preUnited, out var naUnited);

          var portalPositions = new PositionCollection();

          foreach (var pos in posUnited)
          {
            portalPositions.Add(pos);
          }

          cp.CalculateLeistungsverzeichnis(project.CurrentVariantengruppe,
            LocalizationManager.GetCurrencyById(bie.Currency)
            , portalPositions, preUnited, naUnited, project.Varianten.ToDictionary(), bie, co);

          return cp;
        }

        // Validation failed: the messages are copied into ae and the calculation falls back to the
        // ununited restricted positions.
        foreach (var error in aeUnited.ErrorList)
        {
          ae.ErrorList.Add(error);
        }
      }
    }

    cp.CalculateLeistungsverzeichnis(project.CurrentVariantengruppe,
      LocalizationManager.GetCurrencyById(bie.Currency)
      , positions, preise, nachlaesse, project.Varianten.ToDictionary(), bie, co);

    return cp;
  }

  /// <summary>
  /// Changes preise in place in two passes. First, each CalcPreis not flagged IgnoreCalcPreis
  /// replaces the price of a position that is still in the restriction. Then each position discount
  /// scales the price now stored, so discounts also apply to replaced prices. Entries that are not
  /// CalcPreis are ignored.
  /// </summary>
  public static void ApplyCalcAngebotData(BieterClass bieter, PositionCollection positions,
    ref PositionPreisCollection preise)
  {
    if (bieter == null)
    {
      return;
    }

    foreach (var pr in bieter.CalculationPreise)
    {
      if (pr is CalcPreis ppr)
      {
        if (ppr.IgnoreCalcPreis == false
          && positions.Contains(pr.Index))
        {
          preise[pr.Index] = ppr.Copy();
        }
      }
    }

    foreach (var pd in bieter.PosDiscounts)
    {
      if (preise.Contains(pd.Index))
      {
        // The discount Value is read as a percentage: it is divided by 100 and added to one to
        // form the factor. Discounts for positions without a price are skipped.
        preise[pd.Index].MultiplyPreis(1 + (pd.Value / 100), false);
      }
    }
  }

  /// <summary>
  /// Same flow as CalculateAngebot, but for cost estimates. It uses the project's Schaetzpreise
  /// instead of bieter prices, plus the selected estimate Preistabelle. Without an owned
  /// Kostenschaetzung module it returns an empty calculation.
  /// </summary>
  public static CalculatedKostenschaetzung CalculateKostenschaetzung(DataControl dc,
    LvProjectData project, Config.ProjectConfig config, Config.Settings.SettingsCalculation co, AvaError ae)
  {
    var cp = new CalculatedKostenschaetzung();

    if (dc.AccessControl.IsAnyModuleOwned(ProgramModule.Kostenschaetzung) == false)
    {
      // Excit if Kostenschaetzung is not available
      return cp;
    }

    PositionsIndexClass restrictionPos = null;

    if (string.IsNullOrEmpty(co.RestrictionPos) == false)
    {
      restrictionPos = new PositionsIndexClass(project, co.RestrictionPos, ae);
    }

    // The private overload uses the local bieter and co.KeepStructure and returns only the
    // estimate prices.
    ApplyPosRestriction(project, restrictionPos, co, out var hauptgruppen, out var positions,
      out var preise);

    if (co.OgUnited)
    {
      if (positions.Any(pos => pos.Typ == PosTyp.Og))
      {
        var aeUnited = new AvaError(string.Format(Resources.StructureUnited, VersionSpecific.OgPlural));

        // Validation receives the project Schaetzpreise and no bieters.
        ValidateObergruppenZusammenfassen(
          project, config, null, project.ProjektSchaetzpreise, false,
          restrictionPos, aeUnited);

        if (aeUnited.IsSuccessful(false))
        {
          UniteObergruppenSchaetzpreise(hauptgruppen, positions, preise
            , project.Varianten, co.Mro
            , out var posUnited, out var estUnited);

          cp.CalculateKostenschaetzung(project, posUnited
            , estUnited, dc.Prt.SelectedPreistabelleEst
            , config.PreisIndexes, project.Varianten, config.Taxes, co);

          return cp;
        }
      }
    }

    // Reached without uniting, or after a failed validation. In that case the validation messages
    // stay in aeUnited and are not added to ae.
    cp.CalculateKostenschaetzung(project, positions,
      preise, dc.Prt.SelectedPreistabelleEst, config.PreisIndexes
      , project.Varianten, config.Taxes, co);

    return cp;
  }

  /// <summary>
  /// Extracts all positions, that pos1 have a positionindex under pos2 and are of design's less than or equal to pos levels.
  /// PosPreis generated are not complete and therefor no magic modes are applied.
  /// </summary>
  private static void ApplyPosRestriction(LvProjectData project,
    PositionsIndexClass resPos, Config.Settings.SettingsCalculation co
    , out HauptgruppeCollection hauptgruppen, out PositionCollection positions
    , out SchaetzDatenPreisCollection schaetzpreise)
  {
    // Position prices and discounts of the local bieter are discarded here. Only Hauptgruppen,
    // positions and Schaetzpreise reach the caller.
    ApplyPosRestriction(project, project.LocalBieter, resPos, co.KeepStructure, out hauptgruppen, out
      positions, out _, out _, out schaetzpreise);
  }

  /// <summary>
  /// Extracts all positions, that pos1 have a positionindex under pos2 and are of design's less than or equal to pos levels.
  /// PosPreis generated are not complete and therefor no magic modes are applied.
  /// </summary>
  public static void ApplyPosRestriction(LvProjectData project, BieterClass bieter,
    PositionsIndexClass resPos, bool keepStructure, out HauptgruppeCollection hauptgruppen, out
      PositionCollection positions, out PositionPreisCollection preise, out
      NachlassCollection nachlaesse, out SchaetzDatenPreisCollection schaetzpreise)
  {
    // Positions are filtered first because the price, discount and estimate filters look up and
    // re-parent onto these filtered copies.
    ApplyHauptgruppeRestrictions(project.Hauptgruppen, resPos,
      out hauptgruppen);

    ApplyPositionRestrictions(project.Positions, resPos, keepStructure,
      out positions);

    // Outputs start empty, so a null bieter or an empty source still yields usable empty
    // collections.
    preise = new PositionPreisCollection();
    nachlaesse = new NachlassCollection();
    schaetzpreise = new SchaetzDatenPreisCollection();

    if (bieter != null && bieter.ProjectPreise.Count > 0)
    {
      ApplyPositionPreisRestrictions(bieter.ProjectPreise, positions, resPos,
        out preise);
    }

    if (bieter != null && bieter.Discounts.Count > 0)
    {
      ApplyNachlassRestrictions(bieter.Discounts, 
        positions, resPos, out nachlaesse);
    }

    if (project.ProjektSchaetzpreise.Count > 0)
    {
      ApplySchaetzpreisRestrictions(project.ProjektSchaetzpreise, positions, 
        resPos, out schaetzpreise);
    }
  }

  /// <summary>
  /// Keeps copies of every position whose index without Lb begins with the restriction's index and
  /// whose PosTyp is at or below the restriction's level, plus any position with exactly the
  /// restriction's index. With no restriction, every position is copied. Example: restricting to an
  /// Lg keeps that Lg and everything beneath it, but not its Og or Hg.
  /// </summary>
  public static void ApplyPositionRestrictions(PositionCollection positionsSource
    , PositionsIndexClass resPos, bool keepStructure, out PositionCollection positionsResult)
  {
    positionsResult = new PositionCollection();

    foreach (var posSource in positionsSource)
    {
      // Handle any restrictions
      if (resPos == null ||
        posSource.PosIndexWithoutLb.StartsWith(resPos.PosIndexWithoutLb)
        && (posSource.Typ >= resPos.Typ
          || posSource.PosIndexWithoutLb == resPos.PosIndexWithoutLb))
      {
        var newPos = posSource.Copy();

        // Delete unnecessary structures
        if (resPos != null && resPos.Typ == PosTyp.Og && !keepStructure)
        {
          newPos.Hauptgruppe = null;
        }

        if (resPos != null && resPos.Typ >= PosTyp.Lg && !keepStructure)
        {
          newPos.Obergruppe = null;
        }

        positionsResult.Add(newPos);
      }
    }
  }

  /// <summary>
  /// With no restriction, the source collection itself is returned, not a copy. A Hg restriction
  /// yields just that Hauptgruppe, and any other restriction type yields an empty collection.
  /// </summary>
  public static void ApplyHauptgruppeRestrictions(HauptgruppeCollection hgSource,
    PositionsIndexClass resPos, out HauptgruppeCollection hgResult)
  {
    hgResult = new HauptgruppeCollection();

    if (resPos == null)
    {
      hgResult = hgSource;
      return;
    }
    
    if (resPos.Typ == PosTyp.Hg)
    {
      hgResult.Add(resPos.Hauptgruppe);
    }
  }

  /// <summary>
  /// Builds prices for exactly the filtered positions. It works on an item copy of the source,
  /// points each copy at its matching filtered position and reindexes. It then adds a further copy
  /// for each filtered position whose PosIndex is found, parented to that position.
  /// </summary>
  public static void ApplyPositionPreisRestrictions(PositionPreisCollection preisSource,
    PositionCollection filteredPositions, PositionsIndexClass resPos, out PositionPreisCollection preisResult)
  {
    preisResult = [];

    // Make copy of preis source. As parents are handled, the references of unterpositionen will be changed.
    var preisRestricted = (PositionPreisCollection)preisSource.ItemCopy();

    if (resPos != null)
    {
      foreach (var ppr in preisRestricted)
      {
        // The parent copy is stripped the same way ApplyPositionRestrictions strips positions, so
        // its Index can be found in filteredPositions.
        var posNew = ppr.Parent.Copy();

        // Delete unnecessary structures
        if (resPos.Typ == PosTyp.Og)
        {
          posNew.Hauptgruppe = null;
        }

        if (resPos.Typ >= PosTyp.Lg)
        {
          posNew.Obergruppe = null;
        }

        // Match the collection with changed parent.
        // Useless ones won't be matched later.
        if (filteredPositions.Contains(posNew.Index))
        {
          ppr.Parent = filteredPositions[posNew.Index];
        }
      }
    }

    // Apply filter for all positions that should be exported.
    // Otherwise, also positions with a prefix are added.
    preisRestricted.UpdateIndex();

    foreach (var pos in filteredPositions)
    {
      // Prices whose position was filtered out are never reached, because only filtered positions
      // drive this loop.
      if (preisRestricted.Contains(pos.PosIndex))
      {
        // Restricted preise are still a copy!
        var newPreis = preisRestricted[pos.PosIndex].Copy();

        // Aktualize the reference! (the original is used else and thats wrong)
        newPreis.Parent = pos;

        preisResult.Add(newPreis);
      }
    }
  }

  /// <summary>
  /// Collects the discounts that apply under the restriction. Per-position discounts are copied and
  /// parented to their filtered position. A single combined Nachlass merges the discounts stored
  /// for the restriction's enclosing levels.
  /// </summary>
  public static void ApplyNachlassRestrictions(NachlassCollection nachlassSource,
    PositionCollection filteredPositions, PositionsIndexClass resPos, out NachlassCollection nachlassResult)
  {
    nachlassResult = [];

    // Only add positions to nachlasse, that have a real parent
    // Here the index should be the unterposition one!
    foreach (var pos in filteredPositions)
    {
      if (nachlassSource.Contains(pos.PosIndex))
      {
        nachlassResult.Add(new Nachlass(nachlassSource[pos.PosIndex]) { Parent = pos });
      }
    }

    // Check higher scoped nachlaesse. If higher scoped nachlaesse match, add them
    // to a nachlass in example ""
    Nachlass nachlassHigh = new Nachlass();

    // Walks up from the restriction's level, merging the discount stored at each level's index.
    // From a Ulg it merges Ulg, Lg, Og and Hg; from an Og only Og and Hg. A restriction of any
    // other type merges no level discounts. Reassigning resPos only changes the local parameter.
    if (resPos != null)
    {
      if (resPos.Typ == PosTyp.Ulg)
      {
        if (nachlassSource.Contains(resPos.PosIndex))
        {
          nachlassHigh.Merge(nachlassSource[resPos.PosIndex]);
        }

        resPos = resPos.GetBasePosition(PosTyp.Lg);
      }

      if (resPos.Typ == PosTyp.Lg)
      {
        if (nachlassSource.Contains(resPos.PosIndex))
        {
          nachlassHigh.Merge(nachlassSource[resPos.PosIndex]);
        }

        resPos = resPos.GetBasePosition(PosTyp.Og);
      }

      if (resPos.Typ == PosTyp.Og)
      {
        if (nachlassSource.Contains(resPos.PosIndex))
        {
          nachlassHigh.Merge(nachlassSource[resPos.PosIndex]);
        }

        resPos = resPos.GetBasePosition(PosTyp.Hg);
      }

      if (resPos.Typ == PosTyp.Hg)
      {
        if (nachlassSource.Contains(resPos.PosIndex))
        {
          nachlassHigh.Merge(nachlassSource[resPos.PosIndex]);
        }
      }
    }

    // This merge does not depend on resPos, so it also happens without any restriction.
    if (nachlassSource.Contains(""))
    {
      nachlassHigh.Merge(nachlassSource[""]);
    }

    // The combined Nachlass is added only when at least one merge contributed entries.
    if (nachlassHigh.Entries.Count > 0)
    {
      nachlassResult.Add(nachlassHigh);
    }
  }

  /// <summary>
  /// Works like ApplyPositionPreisRestrictions, but for estimate prices. Only
  /// SchaetzDatenPreisProjekt entries are re-parented, lookups use pos.Index instead of PosIndex,
  /// and empty or already added entries are skipped.
  /// </summary>
  private static void ApplySchaetzpreisRestrictions(SchaetzDatenPreisCollection preisSource,
    PositionCollection filteredPositions, PositionsIndexClass resPos, out
      SchaetzDatenPreisCollection preisResult)
  {
    // Make copy of preis source. As parents are handled, the references of unterpositionen will be changed.
    var preisRestricted = (SchaetzDatenPreisCollection)preisSource.ItemCopy();

    if (resPos != null)
    {
      foreach (var ppr in preisRestricted)
      {
        if (ppr is SchaetzDatenPreisProjekt preisProj)
        {
          var posNew = preisProj.ParentPos.Copy();

          // Delete unnecessary structures
          if (resPos.Typ == PosTyp.Og)
          {
            posNew.Hauptgruppe = null;
          }

          if (resPos.Typ >= PosTyp.Lg)
          {
            posNew.Obergruppe = null;
          }

          // Match the collection with changed parent.
          // Useless ones won't be matched later.
          if (filteredPositions.Contains(posNew.Index))
          {
            preisProj.ParentPos = filteredPositions[posNew.Index];
          }
        }
      }
    }

    // Apply filter for all positions that should be exported.
    // Otherwise, also positions with a prefix are added.
    preisRestricted.UpdateIndex();

    preisResult = [];

    foreach (var pos in filteredPositions)
    {
      if (preisRestricted.Contains(pos.Index))
      {
        // Restricted preise are still a copy!
        var npr = preisRestricted[pos.Index];

        if (npr.IsEmpty() == false && preisResult.Contains(pos.Index)== false)
        {
          // A new SchaetzDatenPreisProjekt tied to the filtered position is added, not the
          // restricted copy itself.
          preisResult.Add(new SchaetzDatenPreisProjekt(npr, pos));
        }
      }
    }
  }

  #endregion

  #region Positions

  /// <summary>
  /// Reports every removal as a warning, applies no Variantengruppe filter and treats
  /// Grundpositionen as candidates.
  /// </summary>
  public static List<Position> RemoveUnnecessaryProjectPositions(PositionCollection positions
    , AvaError ae)
  {
    return RemoveUnnecessaryProjectPositions(positions, false, null, ae);
  }

  /// <summary>
  /// Returns the structure positions and Grundpositionen that contain nothing. They are only
  /// collected; positions itself is not changed.
  /// </summary>
  public static List<Position> RemoveUnnecessaryProjectPositions(PositionCollection positions
    , bool checkVarianten, Variantengruppe vg
    , AvaError ae, bool silent = false, bool skipGrundposition = false)
  {
    var removedPositions = new List<Position>();

    // Get all Elements less than or equal to grundposition
    // Get all elements equal or greate than grundposition
    var potenziallyUnnecessary = positions.Where(pos => pos.Typ <= PosTyp.Grundposition && (!skipGrundposition || pos.Typ != PosTyp.Grundposition)).ToList();

    // Only positions at Grundposition level or deeper count as content, and with checkVarianten
    // only those in the calculation group vg.
    var lookupPositions = positions
      .Where(pos => pos.Typ >= PosTyp.Grundposition 
      && (!checkVarianten || pos.IsPosInCalcGroup(vg)))
      .Select(pos => pos.PosIndexWithoutLb).ToList();

    // Sort by PosTyp (Ulg comes first)
    var compare = new ComparePosTyp();
    potenziallyUnnecessary.Sort(compare);

    foreach (var unnecessaryPosition in potenziallyUnnecessary)
    {
      var remove = true;

      var subIndex = unnecessaryPosition.PosIndexWithoutLb;

      // A candidate is kept if some other lookup index extends its index; its own entry does not
      // count. E.g. with lookup 'A.B.C', candidate 'A.B' is kept, while a Grundposition 'A.B.C'
      // with no deeper entry is removed.
      foreach (var posIndex in lookupPositions)
      {
        // Iterate to see if any position has this position as prefix
        if ((posIndex != subIndex) && (posIndex.StartsWith(subIndex)))
        {
          remove = false;
          break;
        }
      }

      if (remove)
      {
        HandleLookupPosition(unnecessaryPosition, ref lookupPositions, ref removedPositions,
          ae, silent);
      }
    }

    return removedPositions;
  }

  /// <summary>
  /// Dropping the index from the lookup means a later candidate whose only content was this
  /// position is removed as well. A position is added to the result at most once.
  /// </summary>
  private static void HandleLookupPosition(Position lp, ref List<string> positionsLookup,
    ref List<Position> finalIndexList, AvaError ae, bool silent = false)
  {
    positionsLookup.Remove((lp).PosIndexWithoutLb);

    if (silent == false)
    {
      ae.OnError(lp.PrintPrefix(false, "Z"), ErrorType.Warning, Resources.LogicProject_PosUnnecessaryRemoved);
    }

    if (!finalIndexList.Contains(lp))
    {
      finalIndexList.Add(lp);
    }
  }

  /// <summary>
  /// Counts Zusatzpositionen whose text comparison with the master position gives a negative
  /// result. SetAllLocallyChangedPositionsToStamm also accepts zero, so it can replace more
  /// positions than this method counts.
  /// </summary>
  public static int FindLocallyChangedPositions(DataControl dc,
    ILvManagement lvm, AvaError ae)
  {
    // Find all positions, whose exchange with the latest stamm pos have only smaller changes

    var count = 0;

    var newPositions = lvm.Zusatzpositionen.ToList();

    foreach (var posNew in newPositions)
    {
      var posStamm = dc.Ptm.GetPositionstextStamm(posNew, ae, false);

      if (posStamm == null)
      {
        // As it seems in own ptms, but not in latest stamm this position was not changed
        continue;
      }

      var res = posNew.IsPositionstextEqual(posStamm, false, false);

      if (res < 0)
      {
        // Exactly one cm field difference
        count++;
      }
    }

    return count;
  }

  /// <summary>
  /// Replaces qualifying Zusatzpositionen with their master version and keeps the own version in
  /// the trash bin under its Index. The origin of items is analysed again only if at least one
  /// position was replaced.
  /// </summary>
  public static void SetAllLocallyChangedPositionsToStamm(DataControl dc,
    ILvManagement lvm, AvaError ae)
  {
    var changedPositions = 0;

    ae.Report(10, "Ersetze überdeckte Positionen mit Stammpositionen ...");

    // A snapshot list is iterated because the loop removes from and adds to lvm.Zusatzpositionen.
    var currentPositions = lvm.Zusatzpositionen.ToList();

    foreach (var posNew in currentPositions)
    {
      var posStamm = dc.Ptm.GetPositionstextStamm(posNew, ae, false);

      if (posStamm == null)
      {
        // As it seems in own ptms, but not in latest stamm this position was not changed
        continue;
      }

      var res = posNew.IsPositionstextEqual(posStamm, false, false);

      if (res <= 0)
      {
        // Exactly one cm field difference
        // Exchange stamm with own position
        // Save own position to trash bin to make later
        // importtolerant

        lvm.ZusatzpositionenTrashBin[posNew.Index] = posNew;
        lvm.Zusatzpositionen.Remove(posStamm);

        changedPositions++;

        // The master version is added back only when it is itself a Zusatzposition; otherwise the
        // entry just leaves Zusatzpositionen.
        if (posStamm.IsZusatzposition)
        {
          lvm.Zusatzpositionen.Add(posStamm);
        }
      }
    }

    // Finding no replacement is reported as an error, and ReAnalyseHerkunft is skipped.
    if (changedPositions == 0)
    {
      ae.OnError(Resources.LogicProject_ExchangePos, ErrorType.Error
        , Resources.LogicProject_NoPosForExchangeFound);
      return;
    }

    LogicItemLoad.ReAnalyseHerkunft(dc, lvm, ae);
  }

  #endregion

  #region Preise



  /// <summary>
  /// Finds the highest PreisanteileMode among the given prices and all bieter prices of the
  /// Spiegel, then passes it to TryConvertPreise as the source mode.
  /// </summary>
  public static void ConvertPreise(PreisSpiegel ps,
    PositionPreisCollection preise, NachlassCollection nachlaesse,
    decimal[,] ratioTarSrc, PreisanteileMode paModeTarget, AvaError ae)
  {
    var preisesTarget = preise ?? new PositionPreisCollection();
    var preisCollections = ps?.BieterDictionary.Values.SelectMany(b => b.ProjectPreise)
      ?? [];
    // The maximum is taken over the integer values of the modes. With no prices at all, the
    // fallback value 6 is used.
    var paMaxSource = (PreisanteileMode)(preisesTarget.Concat(preisCollections).Select(p => (int)p.Mode)
      .DefaultIfEmpty(6).Max());

    // The original preise argument is passed on, so a null preise reaches TryConvertPreise as
    // null; preisesTarget only feeds the maximum.
    TryConvertPreise(ps, preise, nachlaesse, ratioTarSrc,
       paMaxSource, paModeTarget, ae);

  }

  #endregion
}
