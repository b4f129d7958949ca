using System;

namespace LanbeVio.Logics.Calculations;

public class CalcEnums
{
	public interface ICalcFilter
	{
		string GetIndex();
		string GetNumber();
		string GetBezeichnung();
	}
	
	public interface ICalcGroup
	{
		string GetBezeichnung();
		string Index { get; }
		bool IsActive();
	}
	
	public interface IPriceGroup
	{
		string GetIndex();
		string GetDate6();
		string GetBezeichnung();
		int CompareTo(IPriceGroup leistungsZeitraum);
	}

	public enum NachlassCalcMode
	{
		Normal,
		Summarized,
		SummarizedConvertAbsolute,

		// Names other versions use.
		/// <summary>Each discount on its own.</summary>
		Single = Normal,
		Summarize = Summarized,

		// Names the billing module (010) uses.
		Calculated,
	}

	public enum RuecklassCalculation
	{
		None,
		VonNetto,
		VonBrutto,
		VonHauptauftragBrutto
	}
	
	public enum UmrechnungsprozentCalcMode
	{
		LowestGroup,
		Pos,
		None,

		// Names the billing module (010) uses.
		AzSums,
		BezugNetto,
		ProjectDefinedIndices,
	}
}
