/*
 * Holds the dialog's state. The caller's parameters are stored as `_dpOrg`, and edits go to the
 * copy `_dp`. Printing first recalculates the spiegel from the project's variants with settings
 * built from `_dp` and the config. It then passes that result, the chosen variant group and `_dp`
 * to the report handler.
 */
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.Config.Settings;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics.Calculations;
using LanbeVio.Reporting;
using LanbeVio.UiControls;
using AVALibrary.PrintUi;
using AVALibrary.PrintUi.TabFormat;
using AVALibrary.PrintUi.TabPrint;
using AVAUI.Properties;

namespace AVAUI.Print;

public partial class FormPrintBieterlueckenvergleich : AvaForm
{
	private readonly AvaError _ae;
	private readonly ReportHandler _reportHandler;
	
	private DruckParamsPositionLvBieterLueckenVergleich? _dp;
	private DruckParamsPositionLvBieterLueckenVergleich? _dpOrg;
	
	private LengthyOperation? _lengthyOp;
	private CalculatedSpiegel? _cs;
	
	/// <summary>
	/// True once the working copy differs from the last committed parameters.
	/// </summary>
	private bool IsDirty => !_dpOrg!.IsEqual(_dp!);
	
	public FormPrintBieterlueckenvergleich(DataControl dc, DruckParamsPositionLvBieterLueckenVergleich dp) : base(dc, "196", false)
	{
		_dpOrg = dp;
		_dp = new DruckParamsPositionLvBieterLueckenVergleich(dp);

		InitializeComponent();

		EnableLoading(LoadingText("LoadingTitle"));
		_ae = new AvaError("Bieterlückenvergleich drucken");
		_reportHandler = new ReportHandler(Dc);
		// The project's current variant group is the default until `SaveForm` replaces it with the
		// tab's choice.
		_currentVg = Dc.Project.CurrentVariantengruppe;
	}

	private void PrintBieterlueckenvergleich()
	{
		CalculateSpiegel();
		_reportHandler.PrintBieterlueckenvergleich(Dc.Project, Dc.Config, _currentVg!, _cs, _dp!, _ae);
	}

	private void CalculateSpiegel()
	{
		_cs = new CalculatedSpiegel(Dc.Project.Varianten);
		_cs.CalculateSpiegel(Dc, Dc.Project, new SettingsCalculation(_dp!, Dc.Config), _ae);
	}
}
