using System.Collections.Generic;
using System.Linq;
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;

namespace LanbeVio.Logics;

/// <summary>
/// What is wrong or missing in one bidder's offer, as the bidder's error protocol lists it: import
/// errors, corrected price entries, unfilled bidder gaps, positions without price or quantity and
/// group sums the bidder stated that differ from the calculated ones. The protocol parameters
/// switch each check on or off.
/// </summary>
public class BieterProtocol
{
    public BieterClass Bieter { get; }
    public List<ErrorData> DtrImportErrors { get; } = [];
    public List<PriceInputError> PreisInputErrors { get; } = [];
    public List<PosSpecificError> EmptyBieterlueckenLuecken { get; } = [];
    public List<PosSpecificError> EmptyPreisPositions { get; } = [];
    public List<PosSpecificError> EmptyMengePositions { get; } = [];
    public List<CheckSumError> PreisCheckErrors { get; } = [];

    /// <summary>
    /// Difference between the stated and the calculated sums, absolute and in percent of the net
    /// offer sum.
    /// </summary>
    public decimal TotalError { get; }
    public decimal TotalErrorPercentage { get; }

    /// <summary>
    /// Sum of the differences between entered and corrected prices, absolute and in percent of the
    /// net offer sum.
    /// </summary>
    public decimal AccumulatedError { get; }
    public decimal AccumulatedErrorPercentage { get; }

    public BieterProtocol(DataControl dc, LvProjectData project, BieterClass bieter, ICalcGroup vg, DruckParamsPositionLvProtokoll dp)
    {
        Bieter = bieter;
        var bs = bieter as BieterSpiegel;

        if (bs != null && dp.PrintDtrImportErrors)
            DtrImportErrors.AddRange(bs.DtrImportErrors);

        if (bs != null && dp.PrintPriceInputErrors)
            PreisInputErrors.AddRange(bs.PreisInputErrors.OfType<PriceInputError>());

        foreach (var lp in project.Positions.OfType<LeistungsPosition>())
        {
            if (bs != null && dp.CheckEmptyBieterluecken)
            {
                foreach (var pl in bs.LueckenDictionary.GetLueckenForPosition(lp))
                {
                    if (pl.IsBieterluecke && pl.IsEmpty())
                        EmptyBieterlueckenLuecken.Add(new PosSpecificError(lp, pl.TypeNum));
                }
            }

            // Text positions without a unit carry neither price nor quantity.
            if (!EinheitClass.IsSet(lp.Einheit))
                continue;

            if (dp.CheckEmptyPrices && (!bieter.ProjectPreise.Contains(lp.PosIndex) || bieter.ProjectPreise[lp.PosIndex].Gesamtpreis == 0m))
                EmptyPreisPositions.Add(new PosSpecificError(lp, PosSpecificError.ProblemType.MissingPrice));

            if (dp.CheckEmptyMengen && project.GetLvMenge(lp, vg as Variantengruppe, false, dc.Config.Mro) == 0m)
                EmptyMengePositions.Add(new PosSpecificError(lp, PosSpecificError.ProblemType.MissingMenge));
        }

        if (!dp.PrintChecksumErrors && PreisInputErrors.Count == 0)
            return;

        var clv = LogicProject.CalculateAngebot(project, dc.Config, bieter, new SettingsCalculation(dp, dc.Config), new AvaError(""));
        var offerSum = clv.GetCalculatedZusammenstellung(vg).AngebotspreisNetto.Gesamtpreis;

        if (dp.PrintChecksumErrors)
        {
            PreisCheckErrors.AddRange(LogicSpiegel.GenerateListOfGroupSumErrors(bieter.Kontrollsummen, clv, vg as Variantengruppe).Select(e => e.GetError()));
            TotalError = CheckSumError.GetTotalError(PreisCheckErrors);
            TotalErrorPercentage = offerSum != 0m ? TotalError / offerSum * 100m : 0m;
        }

        AccumulatedError = CheckSumError.GetAccumulatedError(PreisInputErrors);
        AccumulatedErrorPercentage = offerSum != 0m ? AccumulatedError / offerSum * 100m : 0m;
    }

    public bool IsEmpty()
    {
        return DtrImportErrors.Count == 0 && PreisInputErrors.Count == 0 && EmptyBieterlueckenLuecken.Count == 0
               && EmptyPreisPositions.Count == 0 && EmptyMengePositions.Count == 0 && PreisCheckErrors.Count == 0;
    }

    /// <summary>
    /// All found errors in the order of the protocol's sections.
    /// </summary>
    public ErrorDataCollection ToErrorList()
    {
        var result = new ErrorDataCollection();
        foreach (var e in DtrImportErrors.Concat(PreisInputErrors).Concat(EmptyBieterlueckenLuecken).Concat(EmptyPreisPositions)
                     .Concat(EmptyMengePositions).Concat(PreisCheckErrors))
        {
            result.Add(e);
        }
        return result;
    }
}
