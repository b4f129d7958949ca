/*
 * Builds cost-control figures for a project. For each position it combines contract prices,
 * forecast prices, cost-estimate prices and billed amounts, and from these it derives the ratio of
 * billed to contracted cost. InitData prepares a working set of billing periods, measurement
 * sheets, positions, groups, prices and discounts. Calculate runs InitData and CalculateCore on a
 * fresh container and adopts that container's results only when the error object reports success,
 * so a failed Calculate leaves this container's fields as they were. The Get methods then read the
 * filled collections, with a null position selecting project totals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanbeVio.Config.Settings;
using LanbeVio;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Discount;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Kenndaten;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;
using AVAAbrechnung.Logics;
using AVAAbrechnung.Logics.Calculation;

namespace AVAKostenKontrolle;

/// <summary>
/// Results are held in public fields; the collections exist only after InitData, and the calculated
/// results only after a successful Calculate.
/// </summary>
public class LvContainerKoko : LvContainer
{
    /// <summary>
    /// Group collections come from the working billing data and are extended in InitData by the
    /// groups of project positions that the billing data lacks.
    /// </summary>
    public HauptgruppeCollection Hauptgruppen;
    public ObergruppeCollection Obergruppen;

    /// <summary>
    /// Holds the billing positions plus an AbrePosition wrapper for each project position missing
    /// from them; lookups go by Index.
    /// </summary>
    public PositionCollection Positions;
    /// <summary>
    /// Contract prices: unit positions hold unit prices wrapped as PositionPreisIndexed, and after
    /// CalculateCore lump-sum positions also have their calculated sums added here.
    /// </summary>
    public PositionPreisCollection ContractPreisCollection;
    /// <summary>
    /// Forecast contract prices from the estimated-quantity LV calculation; unit positions hold
    /// unit prices, lump-sum positions hold sums.
    /// </summary>
    public PositionPreisCollection ContractPreisCollectionPrognose;
    /// <summary>
    /// Filled only when conversion percentages exist; its entries are already position sums, so
    /// GetContractPreis returns them without multiplying.
    /// </summary>
    public PositionPreisCollection ContractPreisCollectionPrognoseIndexed;
    public NachlassCollection ContractNachlassCollection;
    public PositionPreisCollection EstimatedPreisCollectionProject;
    /// <summary>
    /// Manually entered estimate prices built from SchaetzpreiseInput, also handed to the forecast
    /// calculations as ReplacePrices.
    /// </summary>
    public PositionPreisCollection EstimatedPreisCollectionInput;
    /// <summary>
    /// Billed values per position from the two final-invoice calculations; lump-sum positions hold
    /// sums, unit positions the invoice price.
    /// </summary>
    public PositionPreisCollection AbrePreisCollection;
    public PositionPreisCollection AbrePreisCollectionIndexed;
    /// <summary>
    /// Keys are position indexes compared case-insensitively; InitData ignores entries whose key
    /// matches no position.
    /// </summary>
    public Dictionary<string, decimal> SchaetzpreiseInput { get; set; } = new(StringComparer.OrdinalIgnoreCase);
    public BieterClass CurrentBieter;
    public CalculatedKostenschaetzung CalculatedKostenschaetzung;
    public CalculatedLeistungsverzeichnis CalculatedLv;
    public CalculatedLeistungsverzeichnisKostenkontrolle CalculatedLvPrognose;
    /// <summary>
    /// Stays null without a current period or without conversion percentages; each reader checks
    /// for null and falls back to the unindexed forecast.
    /// </summary>
    public CalculatedRechnungKostenkontrolle CalculatedRechnungPrognoseIndexed;
    public CalculatedRechnung CalculatedSchlussrechnung;
    public CalculatedRechnung CalculatedSchlussrechnungIndexed;

    /// <summary>
    /// Billed-to-contract ratios in percent, keyed by PosIndex, with the project total under an
    /// empty key; DiffColEstimated divides by forecast contract values instead.
    /// </summary>
    public SortedDictionary<string, decimal> DiffCol;
    public SortedDictionary<string, decimal> DiffColEstimated;

    /// <summary>
    /// Active Zusatzauftrag groups taken from AbreData; they are used to pick LV summaries and
    /// position sums.
    /// </summary>
    public List<ICalcGroup> ActiveCalcGroupsLv;

    public LvContainerKoko(ProjectName pn) : base(pn)
    {
    }

    /// <summary>
    /// True only after a Calculate whose error object reported success; InitData resets it.
    /// </summary>
    public bool IsInitialized { get; private set; }

    /// <summary>
    /// Returns whether ae reported success; a cancellation raised through the token propagates as
    /// an exception rather than as a false result.
    /// </summary>
    public bool Initialize(DataControl dc, AvaError ae)
    {
        IsInitialized = false;

        ae.Ct.ThrowIfCancellationRequested();

        // Calculate does its work on a separate container, so if it fails this container is left
        // with the fresh, empty collections that InitData set here.
        InitData();

        Calculate(dc, ae);

        ae.Ct.ThrowIfCancellationRequested();

        IsInitialized = ae.IsSuccessful(false);

        return IsInitialized;
    }

    public PositionPreisCollection ReplacePrices => EstimatedPreisCollectionInput;

    /// <summary>
    /// Working billing data set by InitData; GetSollMenge and GetIstMenge dereference it, so they
    /// throw while it is still null.
    /// </summary>
    private AbreProjectData _calculationData;

    /// <summary>
    /// Uses the indexed forecast invoice total when it is requested and exists, otherwise the LV
    /// forecast summary for the active groups; a null summary or price yields 0.
    /// </summary>
    public decimal GetPrognoseSum(bool indexed) =>
        indexed && CalculatedRechnungPrognoseIndexed != null
            ? CalculatedRechnungPrognoseIndexed
                .Zusammenstellung
                ?.AngebotspreisNettoAfterEndDiscount
                ?.Gesamtpreis ?? 0
            : CalculatedLvPrognose
                .GetCalculatedZusammenstellung(ActiveCalcGroupsLv)
                ?.AngebotspreisNettoAfterEndDiscount
                ?.Gesamtpreis ?? 0;

    /// <summary>
    /// A null position returns the mid net price of the whole cost estimate. A manual input price
    /// wins only for positions with a unit; otherwise the project estimate is used, and an empty
    /// price if that has no entry either.
    /// </summary>
    public PreisClass GetEstimatedPreis(Position pos)
    {
        if (pos == null)
        {
            return CalculatedKostenschaetzung
                .GetCalculatedZusammenstellung(null)
                ?.NettoPreis
                ?.MittelPreis ?? new PreisClass();
        }

        if (EinheitClass.IsSet(pos.Einheit) && EstimatedPreisCollectionInput.Contains(pos.Index))
        {
            return EstimatedPreisCollectionInput[pos.Index];
        }

        return EstimatedPreisCollectionProject.Contains(pos.Index)
            ? EstimatedPreisCollectionProject[pos.Index]
            : new PreisClass();
    }

    /// <summary>
    /// A null position returns the net summary total after end discount. For forecast values, a
    /// unit position gets its forecast unit price scaled by prognoseMenge unless indexed results
    /// are used, whose entries are already sums. Contract values scale a unit price by sollMenge,
    /// while lump-sum entries are already sums and are returned unchanged.
    /// </summary>
    public PreisClass GetContractPreis(Position pos,
        bool estimated,
        bool indexed,
        decimal sollMenge,
        decimal prognoseMenge)
    {
        if (pos == null)
        {
            return estimated && indexed &&
                   CalculatedRechnungPrognoseIndexed != null
                ? CalculatedRechnungPrognoseIndexed
                    .Zusammenstellung
                    .AngebotspreisNettoAfterEndDiscount
                : (estimated ? CalculatedLvPrognose : CalculatedLv)
                .GetCalculatedZusammenstellung(ActiveCalcGroupsLv)
                .AngebotspreisNettoAfterEndDiscount;
        }

        if (estimated)
        {
            if (EinheitClass.IsSet(pos.Einheit))
            {
                if (!indexed ||
                    CalculatedRechnungPrognoseIndexed ==
                    null)
                {
                    return PreisClass.MultiplyPreis(
                        ContractPreisCollectionPrognose[
                            pos.Index],
                        prognoseMenge);
                }
            }

            // Reached for lump-sum positions, and for unit positions when indexed results exist; a
            // null entry falls back to an empty price.
            return (indexed && CalculatedRechnungPrognoseIndexed != null
                    ? ContractPreisCollectionPrognoseIndexed
                    : ContractPreisCollectionPrognose)[pos.Index]
                   ?? new PreisClass();
        }

        if (ContractPreisCollection.Contains(
                pos.Index))
        {
            if (!EinheitClass.IsSet(pos.Einheit))
            {
                return ContractPreisCollection[pos.Index];
            }

            return PreisClass.MultiplyPreis(
                ContractPreisCollection[
                    pos.Index], sollMenge);
        }

        return new PreisClass();
    }

    /// <summary>
    /// A null position returns the chosen invoice's total claim without deductions. Otherwise it
    /// returns the position's entry from the plain or indexed collection, or an empty price when
    /// there is none, which includes the case where no current period existed.
    /// </summary>
    public PreisClass GetAbrePreis(Position pos, bool indexed)
    {
        if (pos == null)
        {
            return (indexed
                    ? CalculatedSchlussrechnungIndexed
                    : CalculatedSchlussrechnung)
                ?.Summen.GesamtanspruchOhneAbzuege
                ?? new PreisClass();
        }

        if (indexed)
        {
            if (AbrePreisCollectionIndexed.Contains(
                    pos.Index))
            {
                return AbrePreisCollectionIndexed[
                    pos.Index];
            }
        }
        else
        {
            if (AbrePreisCollection.Contains(
                    pos.Index))
            {
                return AbrePreisCollection[
                    pos.Index];
            }
        }

        return new PreisClass();
    }

    /// <summary>
    /// Reads the forecast ratio when estimated is set and an entry exists, else the contract ratio,
    /// else 0; a null position reads the total stored under the empty key.
    /// </summary>
    public decimal GetDifference(Position pos, bool estimated)
    {
        if (estimated)
        {
            if (DiffColEstimated.TryGetValue(
                    pos?.Index ?? "", out var value))
            {
                return value;
            }
        }

        if (DiffCol.TryGetValue(pos?.Index ?? "",
                out var contractValue))
        {
            return contractValue;
        }

        return decimal.Zero;
    }

    /// <summary>
    /// Target quantity: the position's sum over the active Zusatzauftrag groups of the working
    /// data.
    /// </summary>
    public decimal GetSollMenge(Position pos)
    {
        return pos.GetSum(
            new MengenSelectParams
            {
                CalcGroups = _calculationData.ZusatzauftragCol
                    .GetActiveList(true)
            });
    }

    /// <summary>
    /// Billed quantity: zero for positions that are not AbrePosition or have no measured quantity,
    /// otherwise the sum in the position's unit over the groups active for the current period.
    /// </summary>
    public decimal GetIstMenge(Position pos)
    {
        if (pos is not AbrePosition abPos || abPos.IstMenge == null)
        {
            return decimal.Zero;
        }

        return abPos.IstMenge.GetSum(pos.Einheit,
            new MengenSelectParams
            {
                CalcGroups = _calculationData.AzCol
                    .GetActiveCalcGroups(
                        _calculationData.CurrentAz)
            });
    }

    /// <summary>
    /// Order matters here. The period collection and current period are set before the sheets are
    /// re-pointed to them, positions are merged before prices and discounts are attached to them,
    /// and the Fix calls run after the indexes are updated.
    /// </summary>
    public void InitData()
    {
        IsInitialized = false;

        // The working data gets its period collection from ItemCopy; the current period and sheets
        // are then looked up in that collection by Index so they all refer to the same period
        // objects.
        _calculationData =
            new AbreProjectData(AbreData)
            {
                AzCol = (AuswertungsZeitraumCollection)AbreData.AzCol.ItemCopy()
            };
        _calculationData.SetCurrentAz(
            AbreData.CurrentAz == null
                ? null
                : _calculationData.AzCol[
                    AbreData.CurrentAz.Index]);
        // Re-parents each period's invoices to the period object in the working collection.
        foreach (var az in _calculationData.AzCol)
        {
            if (az.Abschlagsrechnung != null)
            {
                az.Abschlagsrechnung.Parent = az;
            }

            foreach (var rechnung in az.AdditionalRechnungen)
            {
                rechnung.Parent = az;
            }
        }

        // Re-points each sheet to the working period and the working positions by index.
        foreach (var sheet in _calculationData.AmBlCol)
        {
            sheet.Az = sheet.Az == null
                ? null
                : _calculationData.AzCol[sheet.Az.Index];
            sheet.ReReferencePositions(
                _calculationData.Positions);
        }

        var activeCalcGroups =
            _calculationData.AzCol.GetActiveCalcGroups(
                _calculationData.CurrentAz);
        // Keeps only sheets whose period is active for the current period; ToList allows removing
        // while looping. A sheet without a period stays only if the active list has a null entry
        // or one with a null Index.
        foreach (var sheet in _calculationData.AmBlCol.ToList())
        {
            if (!activeCalcGroups.Any(az =>
                    az?.Index == sheet.Az?.Index))
            {
                _calculationData.AmBlCol.Remove(sheet);
            }
        }

        _calculationData.AmBlCol.UpdateIndex();

        Hauptgruppen = _calculationData.Hauptgruppen;
        Obergruppen = _calculationData.Obergruppen;
        Positions = _calculationData.Positions;
        // Adds each project position that the billing data lacks, wrapped as AbrePosition; an
        // existing group with the same Index is reused and an unknown one is added to the group
        // collection.
        foreach (var pos in ProjectData.Positions)
        {
            if (Positions.Contains(pos.Index))
            {
                continue;
            }

            var abrePos = new AbrePosition(pos, null);
            if (pos.Hauptgruppe != null)
            {
                if (!Hauptgruppen.Contains(
                        pos.Hauptgruppe.Index))
                {
                    Hauptgruppen.Add(
                        new Hauptgruppe(pos.Hauptgruppe));
                }
                else
                {
                    abrePos.Hauptgruppe = Hauptgruppen[
                        pos.Hauptgruppe.Index];
                }
            }

            if (pos.Obergruppe != null)
            {
                if (!Obergruppen.Contains(
                        pos.Obergruppe.Index))
                {
                    Obergruppen.Add(new Obergruppe(
                        pos.Obergruppe));
                }
                else
                {
                    abrePos.Obergruppe = Obergruppen[
                        pos.Obergruppe.Index];
                }
            }

            Positions.Add(abrePos);
        }

        ContractPreisCollection = _calculationData.AbrePreise;
        // Uses the current bidder of the price comparison when there is one, else the local
        // bidder.
        CurrentBieter = ProjectData.Spiegel?.CurrentBieter ??
                        ProjectData.LocalBieter;
        // The bidder's prices are copied only when the billing data has none of its own, only for
        // positions present, and attached to the local position objects.
        if (ContractPreisCollection.Count == 0)
        {
            foreach (var preis in CurrentBieter.ProjectPreise)
            {
                if (!Positions.Contains(
                        preis.Parent.Index))
                {
                    continue;
                }

                ContractPreisCollection.Add(
                    new PositionPreis(
                        preis,
                        Positions[
                            preis.Parent.Index]));
            }
        }

        Positions.UpdateIndex();
        Hauptgruppen.UpdateIndex();
        Obergruppen.UpdateIndex();

        LogicProject.FixCopiedPositionReferences(
            Positions, Hauptgruppen, Obergruppen);

        ContractPreisCollection.UpdateIndex();
        ContractPreisCollectionPrognose =
            new PositionPreisCollection();
        ContractPreisCollectionPrognoseIndexed =
            new PositionPreisCollection();
        ContractNachlassCollection =
            _calculationData.Discounts;
        // Discounts follow the same rule as prices: the bidder's discounts are used only if the
        // billing data has none, and only when their parent position exists.
        if (ContractNachlassCollection.Count == 0)
        {
            foreach (var nachlass in CurrentBieter.Discounts)
            {
                if (!Positions.Contains(
                        nachlass.Parent?.Index))
                {
                    continue;
                }

                ContractNachlassCollection.Add(
                    new Nachlass(nachlass)
                    {
                        Parent = Positions[
                            nachlass.Parent?.Index]
                    });
            }
        }

        ContractNachlassCollection.UpdateIndex();

        LogicProject.FixCopiedPreisData(
            Positions, ContractPreisCollection,
            ContractNachlassCollection, null);

        // Sichergehen dass alle Einheitspreise auch in der Preissammlung korrekt abgebildet werden!
        foreach (var preis in ContractPreisCollection.ToList())
        {
            // Replaces each plain price of a unit position with a PositionPreisIndexed built from
            // it under the same Index; ToList allows assigning while looping.
            if (EinheitClass.IsSet(
                    preis.Parent?.Einheit) &&
                preis is not PositionPreisIndexed)
            {
                ContractPreisCollection[preis.Index] =
                    new PositionPreisIndexed(
                        preis);
            }
        }

        ContractPreisCollection.UpdateIndex();

        EstimatedPreisCollectionProject =
            new PositionPreisCollection();
        EstimatedPreisCollectionInput =
            new PositionPreisCollection();
        // Each manual estimate whose key matches a position becomes a PositionPreis with the value
        // set as a price share; keys that match no position are dropped.
        foreach (var pair in SchaetzpreiseInput)
        {
            if (Positions.Contains(pair.Key))
            {
                var posPreis = new PositionPreis(
                    Positions[pair.Key]);
                posPreis.SetPreisanteil(1,
                    pair.Value);
                EstimatedPreisCollectionInput.Add(
                    posPreis);
            }
        }

        EstimatedPreisCollectionInput
            .UpdateIndex();

        AbrePreisCollection = new PositionPreisCollection();
        AbrePreisCollectionIndexed =
            new PositionPreisCollection();
        // Taken from AbreData itself, not from the working data.
        ActiveCalcGroupsLv =
            AbreData.ZusatzauftragCol.GetActiveList(true);
        DiffCol = new SortedDictionary<string, decimal>();
        DiffColEstimated =
            new SortedDictionary<string, decimal>();
    }

    /// <summary>
    /// Works on a separate container that shares ProjectData, AbreData, Config and the manual
    /// inputs, then adopts all its results by reference. On cancellation or failure it leaves
    /// through the throw or the early return, and this container's fields and flag stay unchanged.
    /// </summary>
    public void Calculate(DataControl dc, AvaError ae)
    {
        ae.Ct.ThrowIfCancellationRequested();

        var lc = new LvContainerKoko(Id)
        {
            ProjectData = ProjectData,
            AbreData = AbreData,
            Config = Config,
            SchaetzpreiseInput = SchaetzpreiseInput
        };
        lc.InitData();
        lc.CalculateCore(dc, ae);

        ae.Ct.ThrowIfCancellationRequested();
        
        if (!ae.IsSuccessful(false))
        {
            return;
        }

        _calculationData = lc._calculationData;
        Hauptgruppen = lc.Hauptgruppen;
        Obergruppen = lc.Obergruppen;
        Positions = lc.Positions;
        ContractPreisCollection = lc.ContractPreisCollection;
        ContractPreisCollectionPrognose =
            lc.ContractPreisCollectionPrognose;
        ContractPreisCollectionPrognoseIndexed =
            lc.ContractPreisCollectionPrognoseIndexed;
        ContractNachlassCollection =
            lc.ContractNachlassCollection;
        EstimatedPreisCollectionProject =
            lc.EstimatedPreisCollectionProject;
        EstimatedPreisCollectionInput =
            lc.EstimatedPreisCollectionInput;
        AbrePreisCollection = lc.AbrePreisCollection;
        AbrePreisCollectionIndexed =
            lc.AbrePreisCollectionIndexed;
        CurrentBieter = lc.CurrentBieter;
        CalculatedKostenschaetzung =
            lc.CalculatedKostenschaetzung;
        CalculatedLv = lc.CalculatedLv;
        CalculatedLvPrognose = lc.CalculatedLvPrognose;
        CalculatedRechnungPrognoseIndexed =
            lc.CalculatedRechnungPrognoseIndexed;
        CalculatedSchlussrechnung =
            lc.CalculatedSchlussrechnung;
        CalculatedSchlussrechnungIndexed =
            lc.CalculatedSchlussrechnungIndexed;
        DiffCol = lc.DiffCol;
        DiffColEstimated = lc.DiffColEstimated;
        ActiveCalcGroupsLv = lc.ActiveCalcGroupsLv;

        IsInitialized = true;
    }

    /// <summary>
    /// Fills the collections prepared by InitData in a fixed order. The period invoices and billed
    /// quantities come first, then the contract and forecast LV calculations and the cost estimate,
    /// and finally the ratios, which read all of these through the Get methods.
    /// </summary>
    private void CalculateCore(DataControl dc, AvaError ae)
    {
        // Without a current period the whole billing part is skipped and the LV is calculated with
        // a list holding a single null group.
        List<ICalcGroup> activeCalcGroupsAbre = [null];
        if (_calculationData.CurrentAz != null)
        {
            var az = _calculationData.CurrentAz;
            // Creates the invoice for the current period when it is missing, chained to the
            // previous period's invoice.
            if (az.Abschlagsrechnung == null)
            {
                az.Abschlagsrechnung =
                    new Schlussrechnung(
                        _calculationData.CurrentAz,
                        Config.Srs,
                        _calculationData.AzCol.GetPreviousAz(_calculationData.CurrentAz)?.Abschlagsrechnung);
            }

            // The indexed forecast is built only when conversion percentages are defined; it uses
            // estimated quantities and the manual estimate prices.
            if (_calculationData.Umrechnungsprozente.Count > 0)
            {
                var settings =
                    new SettingsCalculationRechnung(
                        Config.Taxes,
                        Config.Currency)
                    {
                        UseEstimatedMenge = true
                    };

                CalculatedRechnungPrognoseIndexed =
                    LogicAbreProject
                        .CalculateRechnungKostenkontrolle(
                            _calculationData,
                            _calculationData.CurrentAz
                                .Abschlagsrechnung,
                            ReplacePrices, settings,
                            ae);
                foreach (var pos in Positions)
                {
                    // Unit positions take their sum from the position summary; lump-sum positions
                    // get the summary sum wrapped in a new price.
                    ContractPreisCollectionPrognoseIndexed.Add(
                        EinheitClass.IsSet(pos.Einheit)
                            ? CalculatedRechnungPrognoseIndexed
                                .ZusammenstellungPosition
                                .GetPositionSum(pos)
                            : new PositionPreis(CalculatedRechnungPrognoseIndexed
                                .GetSum(
                                    CalculatedRechnungPrognoseIndexed
                                        .Zusammenstellung,
                                    pos)));
                }
            }

            // Two final-invoice runs that differ only in conversion mode: AzSums for this field
            // and None for the Indexed field below.
            CalculatedSchlussrechnung =
                LogicAbreProject.CalculateAbreRechnung(
                    _calculationData,
                    _calculationData.CurrentAz
                        .Abschlagsrechnung,
                    new SettingsCalculationRechnung(
                        Config.Taxes,
                        Config.Currency)
                    {
                        UrCl = UmrechnungsprozentCalcMode.AzSums
                    }, ae);
            CalculatedSchlussrechnungIndexed =
                LogicAbreProject.CalculateAbreRechnung(
                    _calculationData,
                    _calculationData.CurrentAz
                        .Abschlagsrechnung,
                    new SettingsCalculationRechnung(
                        Config.Taxes,
                        Config.Currency)
                    {
                        UrCl = UmrechnungsprozentCalcMode.None
                    }, ae);

            // Called before the ratio loop below, which reads billed quantities through
            // GetIstMenge.
            LogicAbreProject.SetIstMenge(Positions,
                _calculationData.AmBlCol,
                _calculationData.AkzCol,
                _calculationData.LzCol, false,
                null, null, null);

            // For both invoice variants, lump-sum positions store invoice sums and unit positions
            // store the invoice's price for the position.
            foreach (var pos in Positions)
            {
                if (!EinheitClass.IsSet(pos.Einheit))
                {
                    AbrePreisCollection.Add(new PositionPreis(
                        CalculatedSchlussrechnung.GetSum(
                            CalculatedSchlussrechnung
                                .Zusammenstellung, pos)));
                    AbrePreisCollectionIndexed.Add(
                        new PositionPreis(
                            CalculatedSchlussrechnungIndexed
                                .GetSum(
                                    CalculatedSchlussrechnungIndexed
                                        .Zusammenstellung, pos)));
                }
                else
                {
                    AbrePreisCollection.Add(
                        CalculatedSchlussrechnung.GetPreis(pos));
                    AbrePreisCollectionIndexed.Add(
                        CalculatedSchlussrechnungIndexed.GetPreis(pos));
                }
            }

            activeCalcGroupsAbre =
                _calculationData.ZusatzauftragCol
                    .GetActiveList(true);
        }

        var settingsCalc =
            new SettingsCalculation(Config.Taxes,
                Config.Mro, Config.Currency);
        var settingsCalcEstimated = new SettingsCalculation(
            Config.Taxes, Config.Mro,
            Config.Currency) { UseEstimatedMenge = true };

        // The LV calculation sees the working positions and groups with no book collection.
        var lvData = new LvProjectData((LeistungsbuchCollection)null, false)
        {
            Positions = Positions,
            Hauptgruppen = Hauptgruppen,
            Obergruppen = Obergruppen
        };
        // The contract LV and the forecast LV share positions, prices and discounts; the forecast
        // adds estimated quantities and uses the manual prices as replacements.
        CalculatedLv =
            LogicAbreProject
                .CalculatedKostenkontrolleLv(lvData,
                    ContractPreisCollection,
                    ContractNachlassCollection,
                    activeCalcGroupsAbre, null,
                    settingsCalc, ae);
        CalculatedLvPrognose =
            LogicAbreProject
                .CalculatedKostenkontrolleLv(lvData,
                    ContractPreisCollection,
                    ContractNachlassCollection,
                    activeCalcGroupsAbre, ReplacePrices,
                    settingsCalcEstimated, ae);
        // Runs after both LV calculations. Lump-sum positions get their calculated sums for the
        // active LV groups added, and unit positions have their forecast unit price stored under
        // their Index.
        foreach (var pos in Positions)
        {
            if (!EinheitClass.IsSet(pos.Einheit))
            {
                ContractPreisCollection.Add(new PositionPreis(
                    CalculatedLv.GetSum(pos,
                        ActiveCalcGroupsLv)));
                ContractPreisCollectionPrognose.Add(
                    new PositionPreis(
                        CalculatedLvPrognose.GetSum(pos,
                            ActiveCalcGroupsLv)));
            }
            else
            {
                ContractPreisCollectionPrognose[
                        pos.Index] =
                    new PositionPreis(
                        CalculatedLvPrognose.GetPreis(pos, false, false));
            }
        }

        CalculatedKostenschaetzung =
            LogicProject.CalculateKostenschaetzung(dc,
                ProjectData, Config,
                new SettingsCalculation(
                    Config.Taxes, Config.Mro,
                    Config.Currency), ae);
        // Without the cost-estimate module the estimate has no summary: the sums are then empty.
        var kosZusammenstellung = CalculatedKostenschaetzung.GetCalculatedZusammenstellung(null);
        // Lump-sum positions take the mid price of their summary sum and unit positions the mid
        // price from GetPreis; missing values become empty prices, so each position gets an entry.
        foreach (var pos in Positions)
        {
            if (!EinheitClass.IsSet(pos.Einheit))
            {
                EstimatedPreisCollectionProject.Add(
                    new PositionPreis(
                        new PreisClass(
                            (kosZusammenstellung == null ? null : CalculatedKostenschaetzung
                                .GetSum(kosZusammenstellung, pos))
                                ?.MittelPreis ?? new PreisClass()),
                        pos));
            }
            else
            {
                EstimatedPreisCollectionProject.Add(
                    new PositionPreis(
                        CalculatedKostenschaetzung
                            .GetPreis(pos, null, true)
                            ?.MittelPreis ?? new PreisClass(),
                        pos));
            }
        }

        // Both maps are cleared before refilling because Add below throws on a key that is already
        // present.
        DiffCol.Clear();
        DiffColEstimated.Clear();
        foreach (var pos in Positions)
        {
            // Lump-sum positions use quantity 1 for all three quantities, so their stored sums
            // pass through unchanged.
            const decimal defaultMenge = decimal.One;
            var sollMenge = defaultMenge;
            var prognoseMenge = defaultMenge;
            var istMenge = defaultMenge;
            if (EinheitClass.IsSet(pos.Einheit))
            {
                sollMenge = GetSollMenge(pos);
                prognoseMenge =
                    (pos as AbrePosition)
                        ?.SollMengeEstimated ??
                    sollMenge;
                istMenge = GetIstMenge(pos);
            }

            // The contract value is already scaled by sollMenge and is therefore read with
            // quantity 1, while the billed price is read with istMenge.
            var conPrice = GetContractPreis(pos, false, false,
                sollMenge, decimal.Zero).GetGesamtpreis(
                decimal.One, false);
            var abrePreis = GetAbrePreis(pos, false)
                .GetGesamtpreis(istMenge, false);
            var diff = decimal.Zero;
            // For example, a contract of 2,000 and billed 1,500 give 1,500 / 2,000 * 100 = 75; a
            // zero contract leaves the ratio at 0 instead of dividing by zero.
            if (conPrice != decimal.Zero)
            {
                diff = abrePreis / conPrice * 100;
            }

            // SortedDictionary.Add throws on a duplicate PosIndex and on a null key.
            DiffCol.Add(pos.PosIndex, diff);
            // The forecast quantity is the larger of forecast and billed quantity; with forecast
            // 80 and billed 95, the value 95 is used, and the billed amount is divided by this
            // forecast value.
            var conPriceEstimated = GetContractPreis(pos, true,
                    false, decimal.Zero,
                    Math.Max(prognoseMenge, istMenge))
                .GetGesamtpreis(decimal.One, false);
            var diffEstimated = decimal.Zero;
            if (conPriceEstimated != decimal.Zero)
            {
                diffEstimated = abrePreis / conPriceEstimated * 100;
            }

            DiffColEstimated.Add(pos?.PosIndex ?? "",
                diffEstimated);
        }

        {
            // Project totals, stored under an empty key: the null position selects the summary and
            // invoice totals, which are read with quantity 1.
            var conPrice = GetContractPreis(null, false,
                    false, decimal.Zero, decimal.Zero)
                .GetGesamtpreis(decimal.One, false);
            var abrePreis = GetAbrePreis(null, false)
                .GetGesamtpreis(decimal.One, false);
            var diff = decimal.Zero;
            if (conPrice != decimal.Zero)
            {
                diff = abrePreis / conPrice * 100;
            }

            DiffCol.Add("", diff);

            // The forecast total passes indexed as false, so it uses the LV forecast summary even
            // when indexed results exist.
            var conPriceEstimated = GetContractPreis(null, true,
                    false, decimal.Zero, decimal.Zero)
                .GetGesamtpreis(decimal.One, false);
            var diffEstimated = decimal.Zero;
            if (conPriceEstimated != decimal.Zero)
            {
                diffEstimated = abrePreis / conPriceEstimated * 100;
            }

            DiffColEstimated.Add("", diffEstimated);
        }
    }
}
