/*
 * Builds the header data for a Zusammenstellung block of a position report, with variants for Lv,
 * Spiegel, Spiegel RelativeSummen and Kosten. Each constructor runs InitCommonData, adds the
 * starting list as the first member, and walks the group tree below it with AddSubLevel. Most
 * constructors then call InitTitle, which reads the member count and so runs last. The
 * InitEndZusammenstellungHeader overloads are called separately: they reset the column lists
 * through InitZusHeader, then fill the tax, EndPreis and Skonto strings with one column per
 * Preisanteil, per Bieter or per Kosten figure. Data and _dp are stored by InitCommonData and read
 * by every later step.
 */
using System.Collections.Generic;
using System.Linq;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Tax;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Reporting.Logics;
using LanbeVio.Reporting.ReportData;

namespace LanbeVio.Reporting.DataTypes;

public class ZusammenstellungHeaderData
{
    public int ListId { get; set; }
    /// <summary>
    /// Absolute level bound for the member walk: the requested number of levels plus the level of
    /// the starting list, so the depth stays relative to where the list sits.
    /// </summary>
    public int Levels { get; set; }
    public string Title { get; set; }
    public string Currency { get; set; }
    public TaxCollection? Taxes { get; set; }
    /// <summary>
    /// Tax rows keyed by their printed tax title; in the Spiegel overload it ends up holding the
    /// BestBieter's values.
    /// </summary>
    public Dictionary<string, PreisClass> PreisTax { get; set; }
    public List<string> HeaderMulti;
    /// <summary>
    /// Each entry is one printed column and holds one string per tax, in the order of
    /// PreisTax.Values.
    /// </summary>
    public List<MultiColumnData> PreisTaxMulti;
    public string EndPreis { get; set; }
    public List<MultiColumnData> EndPreisMulti;
    public string SkontoTitle { get; set; }
    public string SkontoPreis { get; set; }
    public List<MultiColumnData> SkontoPreisMulti;
    public List<MultiColumnData> SkontoTextMulti;
    public string EndPreisIncludingSkonto { get; set; }
    public List<MultiColumnData> EndPreisIncludingSkontoMulti;
    public string Preisleiste { get; set; }
    public bool PrintTitle { get; set; }
    /// <summary>
    /// The header row comes first, then the groups found below it in depth-first order, each tagged
    /// with its display level and parent id.
    /// </summary>
    public ZusammenstellungMemberDataCollection MemberData;
    public PositionDataCollection PositionsZusammenstellung;

    protected PositionReportData Data;
    /// <summary>
    /// Set in InitCommonData; each AddSubLevel overload casts it back to the parameter type its
    /// constructor received, and InitTitle reads its PrintSecondLanguage flag.
    /// </summary>
    private DruckParams? _dp;

    /// <summary>
    /// Leaves every member unset; only derived classes can call it, and they must do the
    /// initialization themselves.
    /// </summary>
    protected ZusammenstellungHeaderData() { }

    /// <param name="listId">
    /// Id of the list the header shall be created for.
    /// If id is -1, <paramref name="positionsZusammenstellung"/> should contain all lists. The title will be set to 'Zusammenstellung'.
    /// </param>
    public ZusammenstellungHeaderData(int listId, PositionDataCollection positionsZusammenstellung, int levels,
        PositionReportDataLv data, DruckParamsPositionLv dp)
    {
        int currentLevel;
        // Stores the inputs and returns the starting list, or a synthetic root for listId -1. It
        // also resets Preisleiste to empty, so the Preisleiste assignment at the end of this
        // constructor must stay after this call.
        var item = InitCommonData(listId, positionsZusammenstellung, data, levels, out currentLevel, dp);
        // A null item means the collection was empty; the constructor then returns with
        // MemberData, Levels and Title never assigned.
        if (item == null)
            return;
        ZusammenstellungMemberData mItem =
            new ZusammenstellungMemberData(listId, item, data, dp) { ParentPosId = ListId };
        MemberData.Add(mItem);

        // The display level and the real structure level both start at the starting list's level;
        // they diverge only when levels are skipped.
        AddSubLevel(listId, item.Id, currentLevel, currentLevel, data);
        
        // Runs after the walk because the title and PrintTitle depend on how many members were
        // added.
        InitTitle(levels);
        
        // Set Priceline
        if (dp is DruckParamsPositionLvAusschreibung param)
            Preisleiste =
                PreisleisteCalculation.GetStringLine(dp.PositionspreisLeiste,
                    PreisleisteCalculation.GetDotPartLength(param.FPreisleiste.Font), param.FPreisleiste.Font);
    }

    /// <param name="listId">
    /// Id of the list the header shall be created for.
    /// If id is -1, <paramref name="positionsZusammenstellung"/> should contain all lists. The title will be set to 'Zusammenstellung'.
    /// </param>
    public ZusammenstellungHeaderData(int listId, PositionDataCollection positionsZusammenstellung, int levels,
        PositionReportDataSpiegel data, DruckParamsPositionSpiegel dp)
    {
        // Same sequence as the Lv constructor, without a Preisleiste.
        var item = InitCommonData(listId, positionsZusammenstellung, data, levels, out var currentLevel, dp);
        if (item == null)
            return;
        ZusammenstellungMemberData mItem =
            new ZusammenstellungMemberData(listId, item, data, dp) { ParentPosId = ListId };
        MemberData.Add(mItem);

        AddSubLevel(listId, item.Id, currentLevel, currentLevel, data);
        
        InitTitle(levels);
    }

    public ZusammenstellungHeaderData(int listId, PositionDataCollection positionsZusammenstellung, int levels,
        PositionReportDataSpiegelRelativeSummen data, DruckParamsPositionSpiegelSonderauswertung dp)
    {
        // Same sequence without InitTitle, so Title stays null and PrintTitle stays false for this
        // variant.
        var item = InitCommonData(listId, positionsZusammenstellung, data, levels, out var currentLevel, dp);
        if (item == null)
            return;
        ZusammenstellungMemberData mItem =
            new ZusammenstellungMemberData(listId, item, data, dp) { ParentPosId = ListId };
        MemberData.Add(mItem);

        AddSubLevel(listId, item.Id, currentLevel, currentLevel, data);
    }

    /// <summary>
    /// Creates a list header including all sub lists of position <paramref name="listId"/>
    /// </summary>
    /// <param name="listId">Id of the list the header shall be created for</param>
    public ZusammenstellungHeaderData(int listId, PositionDataCollection positionsZusammenstellung, int levels,
        PositionReportDataKosten data, DruckParamsPositionLvKosten dp)
    {
        // Same sequence as the other constructors; the Kosten overload of AddSubLevel also fills
        // each member's price columns.
        var item = InitCommonData(listId, positionsZusammenstellung, data, levels, out var currentLevel, dp);
        if (item == null)
            return;
        ZusammenstellungMemberData mItem =
            new ZusammenstellungMemberData(listId, item, data, dp) { ParentPosId = ListId };
        MemberData.Add(mItem);

        AddSubLevel(listId, item.Id, currentLevel, currentLevel, data);

        InitTitle(levels);
    }

    /// <summary>
    /// Determines the new current level. Basically it increments <paramref name="currentLevel"/> by one, limited by <paramref name="maxLevel"/>.
    /// </summary>
    protected static int IncrementCurrentLevel(int currentLevel, int maxLevel)
    {
        // Anything below 1, including the 0 of the synthetic root, maps to the first level.
        if (1 > currentLevel)
        {
            return 1;
        }

        // Moves up by one only if the result stays below maxLevel; otherwise it returns maxLevel,
        // which callers treat as the end. With maxLevel 4: 1 gives 2, 2 gives 3, 3 gives 4, and 7
        // also gives 4. With maxLevel 1, an input of 1 returns 1.
        for (int i = 1; i < maxLevel; i++)
        {
            if (i == currentLevel && i + 1 < maxLevel)
            {
                return i + 1;
            }
        }

        // Next level is impossible, so return the maximum level
        return maxLevel;
    }

    /// <summary>
    /// Initializes common data, especially level
    /// </summary>
    protected PositionData? InitCommonData(int listId, PositionDataCollection positionsZusammenstellung, PositionReportData data, int levels, out int currentLevel, DruckParams dp)
    {
        currentLevel = 0;
        ListId = listId;
        PositionsZusammenstellung = positionsZusammenstellung;
        Data = data;
        PositionData? item;
        // The id -1 stands for all lists: a root item built from the resource at level 0 takes the
        // place of a real list.
        if (listId == -1)
        {
            item = new PositionData(data.Resource);
            currentLevel = 0;
        }
        else
        {
            // An empty collection yields null before Levels, MemberData or Preisleiste are set.
            if (PositionsZusammenstellung.Count == 0)
                return null;
            // The item is looked up with listId as the key, and its level becomes the starting
            // level.
            item = PositionsZusammenstellung[listId];
            currentLevel = item.Level;
        }

        // Example: levels 2 on a list at level 2 gives Levels 4, so AddSubLevel adds members at
        // display level 3 only. For listId -1 with levels 2, only display level 1 is added.
        Levels = levels + currentLevel;
        _dp = dp;

        // Each call creates a fresh collection, and every constructor adds the header row right
        // after this method returns.
        MemberData = new ZusammenstellungMemberDataCollection();

        Preisleiste = "";
        return item;
    }

    /// <summary>
    /// Initialize <see cref="Title"/>, either 'Zusammenstellung ...' or '... Summe', bilingual if <see cref="PrintSecondLanguage"/> is true
    /// Also sets <see cref="PrintTitle"/>
    /// </summary>
    protected void InitTitle(int levels)
    {
        if (ListId == -1)
        {
            // For all lists the heading alone is used, in both languages at once.
            Title = Data.Resource.GetString("Heading_Zusammenstellung",
                PrintResourceLanguage.Both);
        }
        else
        {
            // More than one member means groups were added below the header row, so
            // Heading_Zusammenstellung is used; a lone header row gets Heading_Summe. The list's
            // Stichwort follows in both cases.
            Title = $"{(MemberData.Count > 1
                    ? Data.Resource.GetString("Heading_Zusammenstellung", PrintResourceLanguage.First)
                    : Data.Resource.GetString("Heading_Summe", PrintResourceLanguage.First))
                } {PositionsZusammenstellung[ListId].Stichwort
                }";
            
            // _dp is stored by InitCommonData, so InitTitle must not run before it.
            if (_dp.PrintSecondLanguage)
            {
                var title2 =
                    $"{(MemberData.Count > 1
                        ? Data.Resource.GetString("Heading_Zusammenstellung", PrintResourceLanguage.Second)
                        : Data.Resource.GetString("Heading_Summe", PrintResourceLanguage.Second))
                    } {PositionsZusammenstellung[ListId].StichwortScdLang}";
                // The second-language title uses StichwortScdLang and is merged with the
                // first-language title by Helper.GetMergedText.
                Title = Helper.GetMergedText(Title, title2);
            }
        }

        // A separate title is printed only when more than one level was requested and sub-groups
        // were actually added.
        PrintTitle = levels > 1 && MemberData.Count > 1;
    }

    /// <summary>
    /// Set common data for all Zusammenstellung methodes
    /// </summary>
    /// <param name="currency"></param>
    /// <param name="taxes"></param>
    protected void InitZusHeader(string currency, TaxCollection taxes)
    {
        // Replaces every column list with a new empty one, so each InitEndZusammenstellungHeader
        // overload starts from empty columns; PreisTax is not reset here.
        Currency = currency;
        Taxes = taxes;
        // The header has a single column holding the currency text.
        HeaderMulti = [Currency];
        PreisTaxMulti = new List<MultiColumnData>();
        EndPreisMulti = new List<MultiColumnData>();
        SkontoPreisMulti = new List<MultiColumnData>();
        SkontoTextMulti = new List<MultiColumnData>();
        EndPreisIncludingSkontoMulti = new List<MultiColumnData>();
    }

    public void InitEndZusammenstellungHeader(TaxCollection taxes, CalculatedLeistungsverzeichnis clv,
        List<ICalcGroup> cgList,
        DruckParamsPosition dp, AvaResource resource)
    {
        // Without a CalculatedLeistungsverzeichnis nothing is set, not even the empty column
        // lists.
        if (clv == null)
            return;
        InitZusHeader(clv.OutputCurrency.PrintAppearance, taxes);
        
        var dpLvAuftrag = dp as DruckParamsPositionLvAuftrag;
        var preisAnteile = Data.Preisanteile;
        // A single Preisanteil is printed as the total only, so it counts as none. A
        // DruckParamsPositionLvAuftrag with PrintPreisanteile off does the same.
        if (preisAnteile == 1)
            preisAnteile = 0;
        if (dpLvAuftrag is not null &&
            dpLvAuftrag.PrintPreisanteile == false)
        {
            preisAnteile = 0;
        }

        var dpLv = dp as DruckParamsPositionLvAusschreibung;
        // Every type other than DruckParamsPositionLvAusschreibung fills in computed values.
        // SkontoTitle shows Skonto as a percentage: a value of 0.03 is multiplied to 3 and
        // formatted with NfpMengen before the percent sign.
        if (dpLv == null)
        {
            //Skonto Text
            SkontoTitle = "- " +
                          ConvertUtils.DecimalToString(clv.Skonto.Value * 100, dp.NfpMengen) +
                          "% " +
                          resource.GetString(
                              "Zusammenstellung_Skonto",
                              dp.PrintSecondLanguage
                                  ? PrintResourceLanguage.Both
                                  : PrintResourceLanguage.First);

            // This one calculated Zusammenstellung supplies every column below.
            var czs = clv.GetCalculatedZusammenstellung(cgList);

            // With PrintSkontoVonNetto, Skonto is taken from the Netto price.
            // EndPreisIncludingSkonto is the Netto price after end discount and Skonto, and the
            // taxes are those minus Skonto.
            if (dp.SettingsEndZus.PrintSkontoVonNetto)
            {
                SkontoPreis = czs.SkontoPreisNetto.GetGesamtpreisString(dp);
                // Share indices passed to GetPreisanteilString start at 1.
                for (var i = 0; i < preisAnteile; i++)
                {
                    SkontoPreisMulti.Add(
                        new MultiColumnData([czs.SkontoPreisNetto.GetPreisanteilString(i + 1, dp)]));
                }

                EndPreisIncludingSkonto = czs.AngebotspreisNettoAfterEndDiscountAndSkonto.GetGesamtpreisString(dp);
                for (int i = 0; i < preisAnteile; i++)
                {
                    EndPreisIncludingSkontoMulti.Add(
                        new MultiColumnData([czs.AngebotspreisNettoAfterEndDiscountAndSkonto.GetPreisanteilString(i + 1, dp)]));
                }

                // The keys are tax titles built with the per-tax amounts minus Skonto. Titles must
                // be distinct, because ToDictionary throws on a duplicate key.
                PreisTax = czs.TotalTaxMinusSkonto.ToDictionary(x => resource.GetTaxTitleString(Taxes, x.Key,
                        czs.TotalTaxPartsMinusSkonto.ToDictionary(k => k.Key, k => k.Value.GetGesamtpreisString(dp)),
                        dp.NfpPreise, PrintResourceLanguage.First),
                    y => y.Value);
                for (int i = 0; i < preisAnteile; i++)
                {
                    // ToList evaluates the lambda at once, so each column gets the share index i
                    // of its own iteration.
                    PreisTaxMulti.Add(new MultiColumnData(PreisTax.Values.Select(x => x.GetPreisanteilString(i + 1, dp)).ToList()));
                }
                
                EndPreis = czs.AngebotspreisBruttoAfterSkonto.GetGesamtpreisString(dp);
                
                for (var i = 0; i < preisAnteile; i++)
                {
                    EndPreisMulti.Add(
                        new MultiColumnData([czs.AngebotspreisBruttoAfterSkonto.GetPreisanteilString(i + 1, dp)]));
                }
            }
            else
            {
                // Otherwise the taxes come from TotalTax with titles built on TotalTaxBases, and
                // Skonto is shown after the Brutto EndPreis.
                var taxBases = czs.TotalTaxBases.ToDictionary(k => k.Key,
                    k => k.Value.GetGesamtpreisString(dp));

                var taxValues = new Dictionary<string, PreisClass>();
                foreach (var tax in czs.TotalTax)
                {
                    // Assigning by title means that two taxes with the same printed title keep
                    // only the later value.
                    taxValues[resource.GetTaxTitleString(Taxes, tax.Key, taxBases, dp.NfpPreise, PrintResourceLanguage.First)] = tax.Value;
                }

                PreisTax = taxValues;
                for (int i = 0; i < preisAnteile; i++)
                {
                    PreisTaxMulti.Add(new MultiColumnData(PreisTax.Values.Select(x => x.GetPreisanteilString(i + 1, dp)).ToList()));
                }
                
                EndPreis = czs.AngebotspreisBrutto.GetGesamtpreisString(dp);
                
                for (var i = 0; i < preisAnteile; i++)
                {
                    EndPreisMulti.Add(
                        new MultiColumnData([czs.AngebotspreisBrutto.GetPreisanteilString(i + 1, dp)]));
                }
                
                SkontoPreis = czs.SkontoPreis.GetGesamtpreisString(dp);
                for (var i = 0; i < preisAnteile; i++)
                {
                    SkontoPreisMulti.Add(
                        new MultiColumnData([czs.SkontoPreis.GetPreisanteilString(i + 1, dp)]));
                }

                EndPreisIncludingSkonto = czs.AngebotspreisBruttoAfterSkonto.GetGesamtpreisString(dp);
                for (int i = 0; i < preisAnteile; i++)
                {
                    EndPreisIncludingSkontoMulti.Add(
                        new MultiColumnData([czs.AngebotspreisBruttoAfterSkonto.GetPreisanteilString(i + 1, dp)]));
                }
            }

            // DruckParamsPositionLvAuftrag prints get an empty column between the share columns
            // and the total column.
            if (dpLvAuftrag != null)
            {
                PreisTaxMulti.Add(new MultiColumnData(""));
                EndPreisMulti.Add(new MultiColumnData(""));
                SkontoPreisMulti.Add(new MultiColumnData(""));
                EndPreisIncludingSkontoMulti.Add(new MultiColumnData(""));
            }

            // The last column of every list is the total. Example: three shares on an Auftrag
            // print give three share columns, one empty column and the total, so five entries per
            // list.
            PreisTaxMulti.Add(new MultiColumnData(PreisTax.Values.Select(x => x.GetGesamtpreisString(dp)).ToList()));
            EndPreisMulti.Add(new MultiColumnData([EndPreis]));
            SkontoPreisMulti.Add(new MultiColumnData([SkontoPreis]));
            EndPreisIncludingSkontoMulti.Add(new MultiColumnData([EndPreisIncludingSkonto]));

            return;
        }

        // For DruckParamsPositionLvAusschreibung no prices are filled in: every amount is the
        // Preisleiste string, sized for the FPreisleiste font.
        if (dp is DruckParamsPositionLvAusschreibung dpsLv)
        {
            var prStyle = dpsLv.FPreisleiste;
            Preisleiste = PreisleisteCalculation.GetStringLine(dpsLv.PositionspreisLeiste,
                PreisleisteCalculation.GetDotPartLength(prStyle.Font), prStyle.Font);

            PreisTax = new Dictionary<string, PreisClass>();
            foreach (var t in Taxes)
            {
                // Each tax gets a title built with Preisleiste in place of its base and an empty
                // PreisClass as its value; a title already present is not added again.
                var preisTaxHeaderString = resource.GetTaxTitleString(Taxes, t.Id,
                    Taxes.ToDictionary(k => k.Id, x => Preisleiste), dpsLv.NfpPreise, PrintResourceLanguage.First);

                if (!PreisTax.ContainsKey(preisTaxHeaderString))
                    PreisTax.Add(preisTaxHeaderString, new PreisClass());
            }

            // Unlike the branch above, this uses Data.Preisanteile unadjusted, so a value of 1
            // still gives two columns: one share column and the total.
            for (int i = 0; i < Data.Preisanteile + 1; i++)
            {
                PreisTaxMulti.Add(
                    new MultiColumnData(
                        PreisTax.Values.Select(x => Preisleiste).ToList()));
            }

            EndPreis = Preisleiste;
            for (int i = 0; i < Data.Preisanteile + 1; i++)
            {
                EndPreisMulti.Add(new MultiColumnData([EndPreis]));
            }

            // Blanks take the place of the percentage in the Skonto title.
            SkontoTitle = "-      % " + resource.GetString(
                "Zusammenstellung_Skonto",
                dp.PrintSecondLanguage ? PrintResourceLanguage.Both : PrintResourceLanguage.First);
            SkontoPreis = Preisleiste;
            for (int i = 0; i < Data.Preisanteile + 1; i++)
            {
                SkontoPreisMulti.Add(new MultiColumnData([SkontoPreis]));
            }

            EndPreisIncludingSkonto = Preisleiste;
            for (int i = 0; i < Data.Preisanteile + 1; i++)
            {
                EndPreisIncludingSkontoMulti.Add(
                    new MultiColumnData([EndPreisIncludingSkonto]));
            }
        }
    }

    public void InitEndZusammenstellungHeader(TaxCollection taxes, CalculatedSpiegel cs, ICalcGroup cg,
        DruckParamsPositionSpiegel dp, AvaResource resource, int bieterCount, int offset = 0)
    {
        // Every Bieter in the window gets one column in each list, in the order set by
        // BieterSortOrder.
        InitZusHeader(dp.CurrencyPrint, taxes);

        // The first and last Bieter are taken from all active Bieter with offset 0, so the font
        // marking does not depend on which window is printed.
        var listOfActiveBieter = cs.GetListOfActiveBieter(cg, cs.BieterCount, 0, dp.CalculatePosWise, dp.BieterSortOrder);
        var fBieter = listOfActiveBieter.FirstOrDefault();
        var lBieter = listOfActiveBieter.LastOrDefault();

        // The percentage differs per Bieter, so the title has none; each Bieter's own SkontoText
        // goes to SkontoTextMulti.
        SkontoTitle = "- % " + resource.GetString(
            "Zusammenstellung_Skonto",
            dp.PrintSecondLanguage ? PrintResourceLanguage.Both : PrintResourceLanguage.First);

        // Only bieterCount Bieter starting at offset are printed.
        foreach (var b in cs.GetListOfActiveBieter(cg, bieterCount, offset, dp.CalculatePosWise, dp.BieterSortOrder))
        {
            // Each Bieter's calculated list gives its own Zusammenstellung for this group.
            var czs = cs.CalculatedLvs[b.BieterNumber].GetCalculatedZusammenstellung(cg, false);
            if (dp.SettingsEndZus.PrintSkontoVonNetto)
            {
                // Here the tax titles use the full TotalTaxBases, while the values are the taxes
                // minus Skonto.
                var taxValues = czs.TotalTaxMinusSkonto.ToDictionary(x => resource.GetTaxTitleString(Taxes, x.Key, czs.TotalTaxBases.ToDictionary(k => k.Key, k => k.Value.GetGesamtpreisString(dp)), dp.NfpPreise, PrintResourceLanguage.First), y => y.Value);

                // Each entry is the single total string of one Bieter, with a special font for the
                // first or last Bieter.
                var s = new MultiColumnData(czs.SkontoPreisNetto.GetGesamtpreisString(dp));
                SetSpecialFonts(ref s, b == fBieter, b == lBieter, dp);
                SkontoPreisMulti.Add(s);

                var en = new MultiColumnData(czs.SkontoText);
                SkontoTextMulti.Add(en);
                var sk = new MultiColumnData(czs.AngebotspreisNettoAfterEndDiscountAndSkonto.GetGesamtpreisString(dp));
                SetSpecialFonts(ref sk, b == fBieter, b == lBieter, dp);
                EndPreisIncludingSkontoMulti.Add(sk);

                var pr = new MultiColumnData(taxValues.Values
                    .Select(x => x.GetGesamtpreisString(dp)).ToList());
                SetSpecialFonts(ref pr, b == fBieter, b == lBieter, dp);
                PreisTaxMulti.Add(pr);

                var zr = new MultiColumnData(czs.AngebotspreisBruttoAfterSkonto.GetGesamtpreisString(dp));
                SetSpecialFonts(ref zr, b == fBieter, b == lBieter, dp);
                EndPreisMulti.Add(zr);

                // only set tax collection for best bieter
                if (PreisTax == null || b.BieterNumber == cs.GetCalculatedSpiegelVariante(cg, false).BestBieter)
                {
                    // PreisTax starts null on a fresh instance, so the first printed Bieter sets
                    // it. It is replaced when the variant's BestBieter is reached; if the
                    // BestBieter lies outside the window, the first Bieter's values remain.
                    PreisTax = taxValues;
                }
            }
            else
            {
                // Without PrintSkontoVonNetto the columns follow the order taxes, Brutto EndPreis,
                // Skonto, then Brutto after Skonto.
                var taxValues = czs.TotalTax.ToDictionary(x => resource.GetTaxTitleString(Taxes, x.Key, czs.TotalTaxBases.ToDictionary(k => k.Key, k => k.Value.GetGesamtpreisString(dp)), dp.NfpPreise, PrintResourceLanguage.First), y => y.Value);

                var pr = new MultiColumnData(taxValues.Values
                    .Select(x => x.GetGesamtpreisString(dp)).ToList());
                SetSpecialFonts(ref pr, b == fBieter, b == lBieter, dp);
                PreisTaxMulti.Add(pr);

                var zr = new MultiColumnData(czs.AngebotspreisBrutto.GetGesamtpreisString(dp));
                SetSpecialFonts(ref zr, b == fBieter, b == lBieter, dp);
                EndPreisMulti.Add(zr);

                var s = new MultiColumnData(czs.SkontoPreis.GetGesamtpreisString(dp));
                SetSpecialFonts(ref s, b == fBieter, b == lBieter, dp);
                SkontoPreisMulti.Add(s);

                var en = new MultiColumnData(czs.SkontoText);
                SkontoTextMulti.Add(en);
                var sk = new MultiColumnData(czs.AngebotspreisBruttoAfterSkonto.GetGesamtpreisString(dp));
                SetSpecialFonts(ref sk, b == fBieter, b == lBieter, dp);
                EndPreisIncludingSkontoMulti.Add(sk);
                if (PreisTax == null || b.BieterNumber == cs.GetCalculatedSpiegelVariante(cg, false).BestBieter)
                {
                    PreisTax = taxValues;
                }
            }
        }
    }

    /// <summary>
    /// Passed by ref, so the change reaches the caller's variable even if MultiColumnData is a
    /// value type. A Bieter that is both first and last, the only one, gets only FBestPreis,
    /// because of the else-if.
    /// </summary>
    private static void SetSpecialFonts(ref MultiColumnData mcdPtm, bool bestBieter, bool worstBieter, DruckParamsPositionSpiegel dp)
    {
        //Optional PrintFormatObjects
        if (bestBieter)
        {
            mcdPtm.AlternativeFontInfo.Add(0, dp.FBestPreis);
        }
        else if (worstBieter)
        {
            mcdPtm.AlternativeFontInfo.Add(0, dp.FMaxPreis);
        }
    }

    public void InitEndZusammenstellungHeader(TaxCollection taxes, CalculatedKostenschaetzung cks,
        Variantengruppe vg, DruckParamsPositionLvKosten dp, AvaResource resource)
    {
        // Only the tax and EndPreis columns are filled; the Skonto fields and lists stay as
        // InitZusHeader left them.
        InitZusHeader(dp.CurrencyPrint, taxes);

        var czs = cks.GetCalculatedZusammenstellung(vg);

        // Each tax uses its MittelPreis, both in the title's base amounts and as the value,
        // wrapped in a new PreisClass.
        PreisTax = czs.TotalTax.ToDictionary(x =>
                resource.GetTaxTitleString(Taxes, x.Key, czs.TotalTaxParts.ToDictionary(k => k.Key, k => k.Value.MittelPreis.GetGesamtpreisString(dp)), dp.NfpPreise, PrintResourceLanguage.First),
            x => new PreisClass(x.Value.MittelPreis));

        // Both lists are replaced wholesale by the Kosten helper, which discards the empty lists
        // from InitZusHeader.
        PreisTaxMulti = PositionReportDataKosten.SetKostenschaetzungSumPreis(czs.TotalTax.Values.ToList(), dp);
        EndPreisMulti = PositionReportDataKosten.SetKostenschaetzungSumPreis([czs.BruttoPreis], dp);
    }

    /// <summary>
    /// Adds the groups below parentId depth first. currentLevel counts printed levels against
    /// Levels, while realCurrentLevel is the structure level and can run ahead when levels are
    /// skipped.
    /// </summary>
    private void AddSubLevel(int listId, int parentId, int currentLevel, int realCurrentLevel,
        PositionReportDataLv data)
    {
        while (true)
        {
            // Both levels advance together. The walk stops when the printed depth reaches Levels
            // or the structure has no deeper level.
            realCurrentLevel = IncrementCurrentLevel(realCurrentLevel, data.Structure.MaxLevel);
            currentLevel++;
            if (currentLevel >= Levels || realCurrentLevel >= data.Structure.MaxLevel)
                return;
            // May move realCurrentLevel deeper when the parent id is -1 and a lone group has
            // children.
            var list = FindNextSuitableGroup(listId, parentId, ref realCurrentLevel, data.Structure.MaxLevel);
            // For a single list, a level with one group or none is not printed. The display level
            // is rolled back and the search repeats one structure level deeper under the same
            // parent. This ends because each pass raises the real level until it reaches MaxLevel.
            if (listId != -1 && list.Count <= 1 && currentLevel < Levels)
            {
                currentLevel--;
                continue;
            }

            // Each group becomes a member at the current printed level and is then expanded
            // itself, so parents always come before their children.
            foreach (var gItem in list)
            {
                ZusammenstellungMemberData mItem =
                    new ZusammenstellungMemberData(listId, gItem, data, (DruckParamsPositionLv)_dp)
                    {
                        Level = currentLevel,
                        ParentPosId = parentId
                    };
                MemberData.Add(mItem);

                // The recursion gets copies of both levels, so each branch continues from its own
                // depth.
                AddSubLevel(listId, gItem.Id, currentLevel, realCurrentLevel, data);
            }

            // Each call prints at most one level; deeper levels come only from the recursion.
            break;
        }
    }

    /// <summary>
    /// Same walk as the Lv overload, with DruckParamsPositionSpiegel for each member.
    /// </summary>
    private void AddSubLevel(int listId, int parentId, int currentLevel, int realCurrentLevel,
        PositionReportDataSpiegel data)
    {
        while (true)
        {
            realCurrentLevel = IncrementCurrentLevel(realCurrentLevel, data.Structure.MaxLevel);
            currentLevel++;
            if (currentLevel >= Levels || realCurrentLevel >= data.Structure.MaxLevel)
                return;
            var list = FindNextSuitableGroup(listId, parentId, ref realCurrentLevel, data.Structure.MaxLevel);
            if (listId != -1 && list.Count <= 1 && currentLevel < Levels)
            {
                currentLevel--;
                continue;
            }

            foreach (var gItem in list)
            {
                ZusammenstellungMemberData mItem =
                    new ZusammenstellungMemberData(listId, gItem, data, (DruckParamsPositionSpiegel)_dp)
                    {
                        Level = currentLevel,
                        ParentPosId = parentId
                    };
                MemberData.Add(mItem);

                AddSubLevel(listId, gItem.Id, currentLevel, realCurrentLevel, data);
            }

            break;
        }
    }

    /// <summary>
    /// Same walk, with DruckParamsPositionSpiegelSonderauswertung for each member.
    /// </summary>
    private void AddSubLevel(int listId, int parentId, int currentLevel, int realCurrentLevel,
        PositionReportDataSpiegelRelativeSummen data)
    {
        while (true)
        {
            realCurrentLevel = IncrementCurrentLevel(realCurrentLevel, data.Structure.MaxLevel);
            currentLevel++;
            if (currentLevel >= Levels || realCurrentLevel >= data.Structure.MaxLevel)
                return;
            var list = FindNextSuitableGroup(listId, parentId, ref realCurrentLevel, data.Structure.MaxLevel);
            if (listId != -1 && list.Count <= 1 && currentLevel < Levels)
            {
                currentLevel--;
                continue;
            }

            foreach (var gItem in list)
            {
                ZusammenstellungMemberData mItem =
                    new ZusammenstellungMemberData(listId, gItem, data, (DruckParamsPositionSpiegelSonderauswertung)_dp)
                    {
                        Level = currentLevel,
                        ParentPosId = parentId
                    };
                MemberData.Add(mItem);

                AddSubLevel(listId, gItem.Id, currentLevel, realCurrentLevel, data);
            }

            break;
        }
    }

    /// <summary>
    /// Same walk, with DruckParamsPositionLvKosten for each member.
    /// </summary>
    private void AddSubLevel(int listId, int parentId, int currentLevel, int realCurrentLevel,
        PositionReportDataKosten data)
    {
        while (true)
        {
            realCurrentLevel = IncrementCurrentLevel(realCurrentLevel, data.Structure.MaxLevel);
            currentLevel++;
            if (currentLevel >= Levels || realCurrentLevel >= data.Structure.MaxLevel)
                return;
            var list = FindNextSuitableGroup(listId, parentId, ref realCurrentLevel, data.Structure.MaxLevel);
            if (listId != -1 && list.Count <= 1 && currentLevel < Levels)
            {
                currentLevel--;
                continue;
            }

            foreach (var gItem in list)
            {
                ZusammenstellungMemberData mItem =
                    new ZusammenstellungMemberData(listId, gItem, data, (DruckParamsPositionLvKosten)_dp)
                    {
                        Level = currentLevel,
                        ParentPosId = parentId
                    };
                // Kosten members also get their price columns, built with the member's BackColor.
                mItem.PreisMulti = PositionReportDataKosten.SetKostenschaetzungData(gItem, data,
                    (DruckParamsPositionLvKosten)_dp, mItem.BackColor);
                MemberData.Add(mItem);

                AddSubLevel(listId, gItem.Id, currentLevel, realCurrentLevel, data);
            }

            break;
        }
    }

    /// <summary>
    /// Returns the groups under parentId at the given structure level, leaving out the list itself.
    /// </summary>
    protected List<PositionData> FindNextSuitableGroup(int listId, int parentId, ref int realCurrentLevel,
        int maxLevel)
    {
        // A ref parameter cannot be captured by a lambda, so the level is copied into a local
        // first.
        int localCurrentLevel = realCurrentLevel;
        var list = PositionsZusammenstellung
            .Where(item => item.ParentId == parentId && item.Id != listId && item.Level == localCurrentLevel)
            .ToList();
        if (list.Count == 0)
            return list;
        // Lone groups are expanded only at the top, where the parent id is -1.
        if (parentId == -1)
        {
            // Example: a lone group A at level 1 with children B and C at level 2 returns B and C
            // and sets realCurrentLevel to 2. If A has no children, A itself is returned.
            while (list.Count <= 1)
            {
                localCurrentLevel = IncrementCurrentLevel(localCurrentLevel, maxLevel);
                if (localCurrentLevel >= maxLevel)
                    break;
                // A lone group without listed subgroups stays in the list.
                parentId = list.First().Id;
                // Looks for the lone group's children at the next structure level.
                var subList = PositionsZusammenstellung.Where(item =>
                    item.ParentId == parentId && item.Id != listId && item.Level == localCurrentLevel).ToList();
                if (subList.Count == 0)
                    break;
                list = subList;

                // Reported back only when a deeper list was taken, so the caller continues below
                // that list.
                realCurrentLevel = localCurrentLevel;
            }
        }

        return list;
    }
}
