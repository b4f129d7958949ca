/*
 * Gathers flags, limits and label lists for report layouts. These include which special position
 * kinds occur, the largest quantity and price, active bidder names, custom units, and the columns
 * of a quantity calculation. Each public constructor runs the protected parameterless one for
 * defaults, then calls only the Init methods that fit its inputs, so fields it does not touch keep
 * their defaults. Msp is shared state: InitLvProject sets its calc group, InitConfig sets its
 * rounding, and InitPositions then uses it to compute MaxMenge. For that reason the constructors
 * call project and config setup before InitPositions.
 */
using System.Collections.Generic;
using System.Linq;
using LanbeVio.Config;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Localization;
using LanbeVio.DataTypes.Preis;
using LanbeVio.DataTypes.Preis.Kostenschaetzung;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using LanbeVio.Logics.Calculations;
using static LanbeVio.Logics.Calculations.CalcEnums;
using LanbeVio.Reporting.DataTypes;
using LanbeVio.Reporting.ReportData;
namespace LanbeVio.Reporting.Layout;
public class PrintLayoutData
{
	/// <summary>
	/// Holds the units from print positions whose type resolves to Custom. Each unit is stored
	/// once, in the order it is first seen.
	/// </summary>
	public List<string> CustomEinheitList = new List<string>();

	public PreisanteilNames PreisanteilNames = new PreisanteilNames();

	/// <summary>
	/// MbNum and the other Mb lists hold one entry per MblData row, in row order. MbEh is the
	/// exception: it holds only distinct non-empty units, so its length can differ from the others.
	/// </summary>
	public List<string> MbNum = new List<string>();

	public List<string> MbTyp = new List<string>();

	public List<string> MbEh = new List<string>();

	public List<string> MbAkz = new List<string>();

	public List<string> MbLz = new List<string>();

	public List<string> MbErgebnis = new List<string>();

	public List<string> MbVar = new List<string>();

	public bool PrintPv;

	public bool PrintZz;

	public bool PrintMfv;

	public decimal MaxMenge;

	public decimal MaxPreis;

	public int PaCount;

	public List<string> BieterNames;

	public List<string> AkzIndexes;

	public bool SkontoExists;

	public bool WesentlichePositionExists;

	public bool RegiepositionExists;

	public bool GarantiePositionExists;

	public bool EventualPositionExists;

	public bool WahlPositionExists;

	public AvaDateTime PreisbasisDate;

	public AvaDateTime AngebotsfristDate;

	public string MaxZusPos;

	public Currency Currency;

	public Currency SecondCurrency;

	public PreisIndex PreisIndexes;

	protected MengenSelectParams Msp;

	protected PrintLayoutData()
	{
		// This default of one billion survives only where no later step sets MaxPreis. For
		// example, InitMengenberechnung leaves it alone on empty input, but the data-based
		// constructor sets it to 0 unless a value is passed.
		MaxPreis = 1000000000m;
		BieterNames = new List<string>();
		// SkontoExists starts as true. InitFromClv replaces it only when a
		// CalculatedLeistungsverzeichnis is given.
		SkontoExists = true;
		PreisbasisDate = new AvaDateTime(isCurrentTime: false);
		AngebotsfristDate = new AvaDateTime(isCurrentTime: false);
		WesentlichePositionExists = false;
		RegiepositionExists = false;
		GarantiePositionExists = false;
		EventualPositionExists = false;
		WahlPositionExists = false;
		Msp = new MengenSelectParams();
		// Msp starts with one null calc group, so it has one entry even when no project is
		// supplied. InitLvProject replaces this list.
		Msp.CalcGroups.Add(null);
	}

	public PrintLayoutData(PositionReportDataLv data, LvProjectData project, PositionCollection positions, ProjectConfig prjConfig, DruckParams dp, decimal maxPreis = 0m)
		: this()
	{
		MaxPreis = maxPreis;
		InitLvProject(project);
		InitConfig(prjConfig);
		InitPositions(positions);
		InitFromPrintPositions(data.PositionsPrint);
		DruckParamsPosition druckParamsPosition = dp as DruckParamsPosition;
		// In the OgZusammengefasstWithEinzelmengen mode, four flags are overwritten after
		// InitPositions has set them. The Eventual, Wahl, Garantie and Regie flags are recomputed
		// from the letters E, W, G and R in the Wgr codes of data.MengeEinheit.
		if (druckParamsPosition != null && druckParamsPosition.PrintModeOg == PrintEnums.PrintContentOGs.OgZusammengefasstWithEinzelmengen)
		{
			EventualPositionExists = data.MengeEinheit.Any((KeyValuePair<int, MengeEinheitData> me) => me.Value.Wgr.Contains('E'));
			WahlPositionExists = data.MengeEinheit.Any((KeyValuePair<int, MengeEinheitData> me) => me.Value.Wgr.Contains('W'));
			GarantiePositionExists = data.MengeEinheit.Any((KeyValuePair<int, MengeEinheitData> me) => me.Value.Wgr.Contains('G'));
			RegiepositionExists = data.MengeEinheit.Any((KeyValuePair<int, MengeEinheitData> me) => me.Value.Wgr.Contains('R'));
		}
		InitFromClv(data.Clv, dp.PrintSecondCurrency);
		// For DruckParamsPositionLvAusschreibung, SkontoExists is forced back to true after
		// InitFromClv, even when the skonto value is zero.
		if (dp is DruckParamsPositionLvAusschreibung)
		{
			SkontoExists = true;
		}
	}

	public PrintLayoutData(PositionDataCollection positionsPrint, LvProjectData project, ProjectConfig prjConfig, PositionCollection positions, decimal maxPreis)
		: this()
	{
		MaxPreis = maxPreis;
		InitLvProject(project);
		InitConfig(prjConfig);
		InitPositions(positions);
		InitFromPrintPositions(positionsPrint);
	}

	public PrintLayoutData(LvProjectData project, ProjectConfig prjConfig, PositionCollection positions, decimal maxPreis)
		: this()
	{
		MaxPreis = maxPreis;
		InitLvProject(project);
		InitConfig(prjConfig);
		InitPositions(positions);
	}

	public PrintLayoutData(PositionCollection positions, List<string> akzIndexes, decimal maxPreis)
		: this()
	{
		MaxPreis = maxPreis;
		AkzIndexes = akzIndexes;
		InitPositions(positions);
	}

	public PrintLayoutData(PositionstextCollection positions, decimal maxPreis = 0m)
		: this()
	{
		MaxPreis = maxPreis;
		InitFromPositionstextCollection(positions);
	}

	public PrintLayoutData(CalculatedSpiegel cs)
		: this()
	{
		InitFromCalculatedSpiegel(cs);
	}

	public PrintLayoutData(MblDataCollection mb)
		: this()
	{
		InitMengenberechnung(mb);
	}

	public void InitMengenberechnung(MblDataCollection mbCol)
	{
		// On null or empty input, every Mb list stays empty and MaxPreis keeps its earlier value.
		if (mbCol == null || mbCol.Data.Count == 0)
		{
			return;
		}
		List<MblData> data = mbCol.Data;
		MbNum = (from x in data
			select x.Number).ToList();
		MbTyp = (from x in data
			select x.T).ToList();
		MbLz = (from x in data
			select x.Lz).ToList();
		MbAkz = (from x in data
			select x.Akz).ToList();
		// Units that are null or empty are skipped, and duplicates are removed.
		MbEh = (from x in data
			where !string.IsNullOrEmpty(x.Einheit)
			select x.Einheit).Distinct().ToList();
		MbErgebnis = (from x in data
			select x.Ergebnis).ToList();
		MbVar = (from x in data
			select x.Var).ToList();
		MaxPreis = mbCol.MaxPreis;
	}

	protected void InitPositions(PositionCollection positions)
	{
		if (positions == null || positions.Count == 0)
		{
			return;
		}
		RegiepositionExists = positions.Any((Position pos) => pos.IsRegiePosition);
		GarantiePositionExists = positions.Any((Position pos) => pos.IsGarantiePosition);
		// Only a LeistungsPosition can set the Wesentlich flag; other position types marked as
		// Wesentlich do not count.
		WesentlichePositionExists = positions.Any((Position pos) => pos is LeistungsPosition && pos.IsWesentlichePosition);
		EventualPositionExists = positions.Any((Position pos) => pos.Art == PosArt.Eventualposition);
		WahlPositionExists = positions.Any((Position pos) => pos.Art == PosArt.Wahlposition);
		// Finds the deepest level and takes the first position at that level. For example, with
		// levels 1, 3, 3, the first level-3 position is used, and its number printed with "Z"
		// becomes MaxZusPos.
		int maxLevel = positions.Max((Position x) => x.GetLevel());
		Position position = positions.FirstOrDefault((Position x) => x.GetLevel() == maxLevel);
		if (position != null)
		{
			MaxZusPos = position.PrintPosNumber(false, "Z", false);
		}
		// Depends on the calc group and rounding in Msp, so this call must come after
		// InitLvProject and InitConfig.
		MaxMenge = LogicPos.GetMaxMenge(positions, Msp);
	}

	private void InitLvProject(LvProjectData project)
	{
		if (project == null)
		{
			return;
		}
		if (project.Spiegel != null)
		{
			BieterNames = (from b in project.Spiegel.BieterDictionary
				where b.Value.IsActive
				select b.Value.Name).ToList();
		}
		PreisbasisDate = project.Kenndaten.PreisbasisDate;
		AngebotsfristDate = project.Kenndaten.AngebotsfristDate;
		MengenSelectParams msp = Msp;
		// Replaces the calc group list with a single entry, the project's current variant group.
		msp.CalcGroups = new List<ICalcGroup>(1) { project.CurrentVariantengruppe };
	}

	protected void InitConfig(ProjectConfig prjConfig)
	{
		if (prjConfig != null)
		{
			PreisIndexes = prjConfig.PreisIndexes;
			PreisanteilNames = prjConfig.PreisanteilNames;
			PaCount = (int)prjConfig.Preisanteile;
			// Uses the project's quantity rounding only when it is enabled. Otherwise the default
			// calc rounding applies.
			Msp.Mro = (prjConfig.Mro.EnableRound ? prjConfig.Mro : SettingsMengenRounding.DefaultCalcRounding);
		}
	}

	private void InitFromPrintPositions(PositionDataCollection positions)
	{
		if (positions == null || positions.Count == 0)
		{
			return;
		}
		foreach (PositionData position in positions)
		{
			// A unit is added only if it is non-empty, not already in the list, and resolves to
			// EinheitTyp.Custom.
			if (!string.IsNullOrEmpty(position.Einheit) && !CustomEinheitList.Contains(position.Einheit) && EinheitClass.ToEinheitTyp(new EinheitClass(position.Einheit)) == EinheitTyp.Custom)
			{
				CustomEinheitList.Add(position.Einheit);
			}
		}
		PrintPv = positions.IsPvInPrintPositions();
		PrintZz = positions.IsZzInPrintPositions();
		// PrintMfv is true when at least one position has a non-empty MehrfachKz.
		PrintMfv = positions.Any((PositionData pos) => !string.IsNullOrEmpty(pos.MehrfachKz));
	}

	private void InitFromPositionstextCollection(PositionstextCollection positions)
	{
		if (positions == null || positions.Count == 0)
		{
			return;
		}
		// Applies the same deepest-level rule as InitPositions, but to position texts.
		int maxLevel = positions.Max((Positionstext x) => x.GetLevel());
		Positionstext positionstext = positions.FirstOrDefault((Positionstext x) => x.GetLevel() == maxLevel);
		if (positionstext != null)
		{
			MaxZusPos = positionstext.PrintPosNumber(false, "Z", false);
		}
	}

	private void InitFromCalculatedSpiegel(CalculatedSpiegel cs)
	{
		// For a CalculatedSpiegel, both MaxPreis and the bidder names come from the spiegel. Only
		// active bidders are listed.
		MaxPreis = cs.GetMaxPreisReportValue();
		BieterNames = cs.GetListOfActiveBieter().Select((BieterSpiegel b) => b.Name).ToList();
	}

	private void InitFromClv(CalculatedLeistungsverzeichnis clv, bool printSecondCurrency)
	{
		if (clv != null)
		{
			// Skonto counts as existing only when its value is not zero.
			SkontoExists = clv.Skonto.Value != 0m;
			Currency = clv.OutputCurrency;
			if (printSecondCurrency)
			{
				// Turns the second currency on just long enough to read its OutputCurrency, then
				// turns it off again, so the clv is left with the second currency inactive.
				clv.SetSecondCurrencyActive(active: true);
				SecondCurrency = clv.OutputCurrency;
				clv.SetSecondCurrencyActive(active: false);
			}
		}
	}
}
