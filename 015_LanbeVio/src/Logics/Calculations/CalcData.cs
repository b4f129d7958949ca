/*
 * Holds what a calculation reads: positions, project prices, discounts and their mode, and the
 * currencies. It derives the target currency and the conversion multiplier between currencies. It
 * keeps Skonto entries per index, with a fallback entry under the empty key.
 */
using System.Collections.Generic;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Discount;

namespace LanbeVio.Logics.Calculations;

public abstract class CalcData
{
	public PositionCollection Positions;
	public PositionPreisCollection ProjectPreise;
	public NachlassCollection Discounts;
	public CalcEnums.NachlassCalcMode DiscountCalcMode;
	public Currency SourceCurrency;
	public bool SecondCurrencyOn;
	public Currency FirstCurrency;
	public Currency SecondCurrency;

	/// <summary>
	/// The second currency is used only when it is switched on and set; otherwise the first
	/// currency is used.
	/// </summary>
	public Currency TargetCurrency => SecondCurrencyOn && SecondCurrency != null ? SecondCurrency : FirstCurrency;

	public decimal CurrencyMultiplier
	{
		get
		{
			// Missing currencies or a zero source ratio give 1, which also keeps the division
			// below from dividing by zero.
			if (SourceCurrency == null || TargetCurrency == null || SourceCurrency.ConversionRatio == decimal.Zero)
			{
				return decimal.One;
			}

			if (SourceCurrency.IsEqual(TargetCurrency))
			{
				return 1;
			}
			// Example: source ratio 2 and target ratio 3 give 1.5.
			return TargetCurrency.ConversionRatio / SourceCurrency.ConversionRatio;
		}
	}

	public DataTypes.SkontoAbre GetSkonto(string index)
	{
		if (index == null || !Skonto.TryGetValue(index, out var sa))
		{
			// A null or unknown index falls back to the empty-key entry that the initializer
			// creates.
			return Skonto[""];
		}
		return sa;
	}
	public SortedDictionary<string, DataTypes.SkontoAbre> Skonto = new()
	{
		{ "",new DataTypes.SkontoAbre() }
	};
}

public class CalcDataLv : CalcData
{
	public PositionPreisCollection ProjectPreisePosDiscounted;
	public NachlassCollection DiscountsPos;
	public Dictionary<string, CalcEnums.ICalcGroup> CalcGroups;
}
