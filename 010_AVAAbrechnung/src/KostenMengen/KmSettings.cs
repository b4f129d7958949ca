/*
 * Holds sorting and filter options, either left at type defaults or copied in part from
 * DruckParamsAusmassblatt print parameters.
 */
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;

namespace AVAAbrechnung.KostenMengen;

public class KmSettings
{
	public List<KmSortRank> SortRanks;
	public int LastAz;
	public bool SortByAmBl;
	public bool RestrictAmBl;
	public bool ConsiderNachlassAufschlag;
	public bool ConsiderPreisumrechnung;
	public bool OnlySums;
	public bool IncludeRegiepositionen;
	public bool ExclusiveRegiepositionen;
	public List<string> ActiveCalcGroups;

	#region D(efault)V(alue)(ctor)

	public KmSettings() { }

    #endregion

    #region Ctor
    /// <summary>
    /// Copies only three flags; LastAz, RestrictAmBl, OnlySums, both Regiepositionen flags and
    /// ActiveCalcGroups stay at false, zero or null.
    /// </summary>
    public KmSettings(DruckParamsAusmassblatt dp) {
		ConsiderNachlassAufschlag = dp.ConsiderAufschlagNachlass;
		ConsiderPreisumrechnung = dp.ConsiderPreisumrechnung;
		SortByAmBl = dp.Mode == PrintEnums.MbProtocolMode.OzNrAmBlNr;

		SortRanks = [];
		// Fills SortRanks with every entry AllTypes yields, in its order, each cast to KmSortRank.
		foreach (AvaEnumType avt in KmSortRank.PosNumber.AllTypes)
		{
			SortRanks.Add((KmSortRank) avt);
		}
	}
	#endregion
}
