/*
 * Edits the print settings for SiGe measures. SetForm copies a DruckParamsPositionSiGeMassnahmen
 * into the checkboxes, radio buttons and sub-controls, and SaveForm writes the control states back
 * into the parameter object it is given. The print-type field is set by
 * SetControlToCommonMassnahmen or SetControlToFutureMassnahmen; it hides some controls and decides
 * how PrintUnusedPositions is saved. ApplyCustomDpiLayout rescales the fixed rows and columns and
 * then reapplies the print-type hiding and the Massnahmen/Firmen visibility, because rescaling
 * restores row heights that were set to zero. Checkbox handlers enable dependent options and raise
 * ColCalcOptionChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.UiControls;
using AVALibrary.PrintUi;
using Baukoordination.DataTypes;
using Baukoordination.Properties;

namespace Baukoordination.UiControls.Print;

public partial class TabPrintSiGeMassnahmen : AvaUserControl, IPrintOptionsInterface
{
	/// <summary>
	/// Logical sizes equal the designer's fixed pixel values (for example 170 and 260 for the first
	/// two columns). ApplyAuthoritativeLayout turns them into actual sizes through DpiLayout.
	/// </summary>
	public const int LogicalPositionColumnWidth = 170;
	public const int LogicalNumberingColumnWidth = 260;
	public const int LogicalContentHeight = 206;
	public const int LogicalNumberingHeight = 110;
	/// <summary>
	/// Used for both table-option rows of the main layout, rows 2 and 3.
	/// </summary>
	public const int LogicalTableOptionHeight = 131;
	public const int LogicalAdditionalOptionsHeight = 237;
	public const int LogicalHeaderFooterHeight = 135;
	private DruckParamsPositionSiGeMassnahmen _dp;
	private SiGeClass _data;

	/// <summary>
	/// Starts as BZP in the constructor. Only BZP reads checkBoxOnlyScheduledMassnahmen when
	/// saving.
	/// </summary>
	private SiGePrintType _siGeSiGePrintType;
	/// <summary>
	/// True only while SetForm copies parameter values into the controls.
	/// </summary>
	public bool FormIsLoading { get; set; }

	//Konstruktoren
	public TabPrintSiGeMassnahmen()
	{
		InitializeComponent();
		CaptureDesignerLayoutBaseline();
		_siGeSiGePrintType = SiGePrintType.BZP;
		FormIsLoading = false;
	}

	protected override void ApplyCustomDpiLayout()
	{
		base.ApplyCustomDpiLayout();
		// Runs after the base scaling so the scaled logical sizes are the final ones.
		ApplyAuthoritativeLayout();

		// ApplyAuthoritativeLayout resets main row 2 and position row 10 to full height, so ZZP
		// and SiGePlan must collapse their rows again. BZP hides nothing.
		if(_siGeSiGePrintType == SiGePrintType.ZZP)
		{
			SetControlToFutureMassnahmen();
		}
		else if(_siGeSiGePrintType == SiGePrintType.SiGePlan)
		{
			SetControlToCommonMassnahmen();
		}

		// Before SetForm, _dp is null, and UpdateCheckboxEnabled reads _dp.PrintByMassnahmen when
		// called without an argument. Until then, the Firmen row keeps the height just rescaled.
		if(_dp != null)
		{
			UpdateCheckboxEnabled();
		}
	}

	private void ApplyAuthoritativeLayout()
	{
		tableLayoutPanelMain.ColumnStyles[0].Width = DpiLayout.ScaleWidth(LogicalPositionColumnWidth);
		tableLayoutPanelMain.ColumnStyles[1].Width = DpiLayout.ScaleWidth(LogicalNumberingColumnWidth);
		tableLayoutPanelMain.RowStyles[0].Height = DpiLayout.ScaleHeight(LogicalContentHeight);
		tableLayoutPanelMain.RowStyles[1].Height = DpiLayout.ScaleHeight(LogicalNumberingHeight);
		tableLayoutPanelMain.RowStyles[2].Height = DpiLayout.ScaleHeight(LogicalTableOptionHeight);
		tableLayoutPanelMain.RowStyles[3].Height = DpiLayout.ScaleHeight(LogicalTableOptionHeight);

		tableLayoutPanelRightCol.RowStyles[0].Height = DpiLayout.ScaleHeight(LogicalAdditionalOptionsHeight);
		tableLayoutPanelRightCol.RowStyles[1].Height = DpiLayout.ScaleHeight(LogicalHeaderFooterHeight);

		tableLayoutPanelZusaetze.RowStyles[0].Height = DpiLayout.ScaleHeight(30);
		tableLayoutPanelZusaetze.RowStyles[1].Height = DpiLayout.ScaleHeight(100);
		tableLayoutPanelZusaetze.RowStyles[2].Height = DpiLayout.ScaleHeight(26);
		tableLayoutPanelZusaetze.RowStyles[3].Height = DpiLayout.ScaleHeight(52);

		tableLayoutPanelHeaderFooter.RowStyles[0].Height = DpiLayout.ScaleHeight(26);
		tableLayoutPanelHeaderFooter.RowStyles[1].Height = DpiLayout.ScaleHeight(80);

		// Rows 0–9 are the data checkboxes. Row 1 holds checkBoxFirmen, which
		// UpdateCheckboxEnabled may set back to zero height.
		for(int rowIndex = 0; rowIndex < 10; rowIndex++)
		{
			tableLayoutPanelPositionData.RowStyles[rowIndex].Height = DpiLayout.ScaleHeight(26);
		}

		// Row 10 holds the Zeitraum checkbox, which ZZP collapses.
		tableLayoutPanelPositionData.RowStyles[10].Height = DpiLayout.ScaleHeight(26);

		// Only the three fixed rows are set; each table's fourth row is a percent row that fills
		// the rest.
		for(int rowIndex = 0; rowIndex < 3; rowIndex++)
		{
			tableLayoutPanelNumbering.RowStyles[rowIndex].Height = DpiLayout.ScaleHeight(26);
			tableLayoutPanel1.RowStyles[rowIndex].Height = DpiLayout.ScaleHeight(26);
			tableLayoutPanel2.RowStyles[rowIndex].Height = DpiLayout.ScaleHeight(26);
		}
	}

	// Controls changes
	public void SetControlToCommonMassnahmen()
	{
		_siGeSiGePrintType = SiGePrintType.SiGePlan;
		// Removing the checkbox leaves its Checked value unchanged. SaveForm stores true for
		// SiGePlan regardless of that value.
		tableLayoutPanePrintOptionContent.RowStyles[4].Height = 0;
		tableLayoutPanePrintOptionContent.Controls.Remove(checkBoxOnlyScheduledMassnahmen);
	}

	public void SetControlToFutureMassnahmen()
	{
		_siGeSiGePrintType = SiGePrintType.ZZP;
		tableLayoutPanePrintOptionContent.Controls.Remove(checkBoxBauzeitShort);
		// ZZP drops the Zeitplan table group and zeroes its main row and the position-data
		// Zeitraum row. This hides those options without deleting their fields.
		tableLayoutPanelMain.Controls.Remove(groupBoxTableZeitplan);
		tableLayoutPanelMain.RowStyles[2].Height = 0;
		tableLayoutPanelPositionData.RowStyles[10].Height = 0;
		tableLayoutPanePrintOptionContent.RowStyles[4].Height = 0;
		tableLayoutPanePrintOptionContent.Controls.Remove(checkBoxOnlyScheduledMassnahmen);
	}

	public void SetForm(LanbeVio.DataControl dc, DruckParams dp, AvaError ae)
	{
		// If the parameters are of another type, an error is reported and every control keeps its
		// state.
		_dp = dp as DruckParamsPositionSiGeMassnahmen;
		if(_dp == null)
		{
			ae.OnError("Tab Print", ErrorType.Error, Resources.TabPrint_WrongConfigurationObjectLoaded);
			return;
		}

		_data = (SiGeClass) dc.SiGe;

		//Control-Eigenschaften befüllen
		bauteilMultiSelectControl.InitControl(dc, _data.Bauteile, _data.SelectedBauteil);

		// Each Checked assignment below fires CheckedChanged only when the value actually changes.
		// Loading true into checkBoxLvPositionen therefore enables its Stichwort child. Loading
		// false leaves the child disabled, as set in the designer.
		FormIsLoading = true;
		checkBoxStichwort.Checked = _dp.PrintStichwort;
		checkBoxFirmen.Checked = _dp.PrintFirmen;
		checkBoxGefahren.Checked = _dp.PrintGefahren;
		checkBoxBestimmungen.Checked = _dp.PrintBestimmungen;
		checkBoxPlaeneUnterlagen.Checked = _dp.PrintPlaeneUnterlagen;
		checkBoxLvPositionen.Checked = _dp.PrintLvPositionen;
		checkBoxLvPositionenStichwort.Checked = _dp.PrintLvPositionenStichwort;
		checkBoxLangtext.Checked = _dp.PrintLangtext;
		checkBoxHinweise.Checked = _dp.PrintHinweise;
		checkBoxBauzeitShort.Checked = _dp.PrintZeitraumShort;

		checkBoxPrintZeitraum.Checked = _dp.PrintZeitraum;
		checkBoxPrintZeitraumTage.Checked = _dp.PrintZeitraumTage;
		checkBoxPrintZeitraumAnmerkung.Checked = _dp.PrintZeitraumAnmerkung;

		checkBoxVerantwortlich.Checked = _dp.PrintVerantwortlich;

		// The Betroffene handler enables both children only when the parent is checked and
		// enabled.
		checkBoxBetroffeneGewerke.Checked = _dp.PrintBetroffeneGewerke;
		checkBoxBetroffenheit.Checked = _dp.PrintBetroffeneGewerkeBetroffenheit;
		checkBoxBetroffeneGewerkeFirma.Checked = _dp.PrintBetroffeneGewerkeFirma;

		//Dafür extra einmal löschen.
		bauteilMultiSelectControl.InitControl(dc, _data.Bauteile, _data.SelectedBauteil);
		// With two or more saved indices, the selection is rebuilt from the project's Bauteile
		// whose Index is in the list. With a saved list of [3], the selection made by InitControl
		// from _data.SelectedBauteil stays.
		if(_dp.SelectedBauteile.Count > 1)
		{

			List<SiGeBauteil> objAdd = _data.Bauteile.Where(bt => _dp.SelectedBauteile.Contains(bt.Index)).ToList();
			if(objAdd.Count > 0)
			{
				var bauteilColl = new SiGeBauteilCollection();
				foreach(SiGeBauteil bt in objAdd )
				{
					bauteilColl.Add(bt);
				}
				bauteilMultiSelectControl.SelectedBauteile = bauteilColl;
			}
		}
		// All four Bauteil controls are usable only if the project has at least one Bauteil.
		radioButtonBauteileAll.Enabled = radioButtonBauteileSpecific.Enabled = bauteilMultiSelectControl.Enabled = checkBoxBauteileUnited.Enabled = _data.Bauteile.Count > 0;
		radioButtonBauteileSpecific.Checked = _dp.PrintOnlySelectedBauteile;
		radioButtonBauteileAll.Checked = !_dp.PrintOnlySelectedBauteile;
		checkBoxBauteileUnited.Checked = _dp.PrintBauteileUnited;
		// The checkbox is the inverse of PrintUnusedPositions.
		checkBoxOnlyScheduledMassnahmen.Checked = !_dp.PrintUnusedPositions;


		// A value matching no case leaves the designer default, hierarchical numbering, selected.
		switch(_dp.PrintModeNummer)
		{
			case PrintContentNummerierung.Hierarchical:
				radioButtonHierachicalNumbering.Checked = true;
				break;
			case PrintContentNummerierung.None:
				radioButtonNoNumbering.Checked = true;
				break;
			case PrintContentNummerierung.Continued:
				radioButtonContinuedNumbering.Checked = true;
				break;
		}

		printOptionDeckblatt.SetControl(_dp);

		string docsEditBox;
		string docsPath;
		// docsPath becomes the project path only if an Id exists and AvaProjectPath, or
		// Globals.PathProjects as its fallback, is non-empty. In every other case it is null.
		if(_data.Id != null)
		{
			docsEditBox = _data.Id.AvaProjectPath ?? Globals.PathProjects;
			docsPath = String.IsNullOrEmpty(docsEditBox) ? null : _data.Path;
		}
		else
		{
			docsEditBox = Globals.PathProjects;
			docsPath = null;
		}

		printOptionDocs.SetControl(docsPath, Globals.PathWorkSiGe, dp);

		// The checkbox is on for Start or End. For None, both position radios are cleared.
		checkBoxTableOfContents.Checked = _dp.PrintToc == PrintInhaltsverzeichnis.Start || _dp.PrintToc == PrintInhaltsverzeichnis.End;
		radioButtonTableOfContentsStart.Checked = _dp.PrintToc == PrintInhaltsverzeichnis.Start;
		radioButtonTableOfContentsEnd.Checked = _dp.PrintToc == PrintInhaltsverzeichnis.End;
		checkBoxTableOfContentsGefaehrdungen.Checked = _dp.PrintTocSecondLevel;

		// Column headers and date use the base parameter type, so they need no cast.
		checkBoxSpaltenueberschrift.Checked = dp.PrintSpaltenueberschrift;
		printOptionDate1.SetForm(dp);

		FormIsLoading = false;
	}

	/// <summary>
	/// Deaktiviert Checkboxen je nachdem, ob nach Maßnahmen oder nach Firmen gedruckt werden soll 
	/// </summary>
	public void UpdateCheckboxEnabled(bool? printByMassnahmen = null)
	{
		// An explicit argument takes precedence. Without one, _dp must already be set.
		var byMassnahmen = printByMassnahmen ?? _dp.PrintByMassnahmen;
		groupBoxTableBtrf.Visible = byMassnahmen;
		checkBoxFirmen.Visible = !byMassnahmen;
		// Printing by measures shows the affected-trades table and collapses the Firmen row to
		// zero height. Printing by companies does the reverse.
		tableLayoutPanelPositionData.RowStyles[1].Height = byMassnahmen ? 0 : DpiLayout.ScaleHeight(26);
	}

	public void SaveForm(DruckParams dp, AvaError ae)
	{
		// Rebinds _dp to the object being saved, so later layout calls read its PrintByMassnahmen.
		_dp = dp as DruckParamsPositionSiGeMassnahmen;
		if(_dp == null)
		{
			ae.OnError("Tab Print", ErrorType.Error, Resources.TabPrint_WrongConfigurationObjectLoaded);
			return;
		}

		//Druckparamter setzen
		_dp.PrintStichwort = checkBoxStichwort.Checked;

		_dp.PrintFirmen = checkBoxFirmen.Checked;
		_dp.PrintGefahren = checkBoxGefahren.Checked;
		_dp.PrintBestimmungen = checkBoxBestimmungen.Checked;
		_dp.PrintPlaeneUnterlagen = checkBoxPlaeneUnterlagen.Checked;
		_dp.PrintLvPositionen = checkBoxLvPositionen.Checked;
		_dp.PrintLvPositionenStichwort = checkBoxLvPositionenStichwort.Checked;
		_dp.PrintLangtext = checkBoxLangtext.Checked;
		_dp.PrintHinweise = checkBoxHinweise.Checked;
		_dp.PrintZeitraumShort = checkBoxBauzeitShort.Checked;

		_dp.PrintZeitraum = checkBoxPrintZeitraum.Checked;
		_dp.PrintZeitraumTage = checkBoxPrintZeitraumTage.Checked;
		_dp.PrintZeitraumAnmerkung = checkBoxPrintZeitraumAnmerkung.Checked;
		_dp.PrintVerantwortlich = checkBoxVerantwortlich.Checked;

		_dp.PrintBetroffeneGewerke = checkBoxBetroffeneGewerke.Checked;
		_dp.PrintBetroffeneGewerkeBetroffenheit = checkBoxBetroffenheit.Checked;
		_dp.PrintBetroffeneGewerkeFirma = checkBoxBetroffeneGewerkeFirma.Checked;

		// The selected indices are stored even when "Alle Bauteile" is chosen.
		_dp.SelectedBauteile = bauteilMultiSelectControl.SelectedBauteile.Select(x => x.Index).ToList();
		_dp.PrintOnlySelectedBauteile = radioButtonBauteileSpecific.Checked;
		_dp.PrintBauteileUnited = checkBoxBauteileUnited.Checked;

		// ZZP always stores false and SiGePlan always stores true. Only BZP takes the inverse of
		// the checkbox.
		switch(_siGeSiGePrintType)
		{
			case SiGePrintType.ZZP:
				_dp.PrintUnusedPositions = false;
				break;
			case SiGePrintType.BZP:
				_dp.PrintUnusedPositions = !checkBoxOnlyScheduledMassnahmen.Checked;
				break;
			case SiGePrintType.SiGePlan:
				_dp.PrintUnusedPositions = true;
				break;
		}


		// If no numbering radio is checked, PrintModeNummer keeps its previous value.
		if(radioButtonHierachicalNumbering.Checked)
		{
			_dp.PrintModeNummer = PrintContentNummerierung.Hierarchical;
		}
		else if(radioButtonNoNumbering.Checked)
		{
			_dp.PrintModeNummer = PrintContentNummerierung.None;
		}
		else if(radioButtonContinuedNumbering.Checked)
		{
			_dp.PrintModeNummer = PrintContentNummerierung.Continued;
		}

		printOptionDeckblatt.SaveControl(_dp);
		printOptionDocs.SaveControl(dp);

		// Starts from None, so an unchecked TOC box, or a checked box with neither position
		// chosen, stores None.
		_dp.PrintToc = PrintInhaltsverzeichnis.None;
		if(checkBoxTableOfContents.Checked)
		{
			if(radioButtonTableOfContentsStart.Checked)
			{
				_dp.PrintToc = PrintInhaltsverzeichnis.Start;
			}
			else if(radioButtonTableOfContentsEnd.Checked)
			{
				_dp.PrintToc = PrintInhaltsverzeichnis.End;
			}
		}

		// The second TOC level is stored only when a TOC is printed.
		_dp.PrintTocSecondLevel = checkBoxTableOfContentsGefaehrdungen.Checked && _dp.PrintToc != PrintInhaltsverzeichnis.None;
		dp.PrintSpaltenueberschrift = checkBoxSpaltenueberschrift.Checked;
		printOptionDate1.SaveForm(dp);
	}
	public event EventHandler ColCalcOptionChanged;

	private void checkBoxLvPositionen_CheckedChanged(object sender, EventArgs e)
	{
		checkBoxLvPositionenStichwort.Enabled = checkBoxLvPositionen.Checked;
		ColCalcOptionChanged?.Invoke(sender, e);
	}

	private void checkBoxBetroffeneGewerke_CheckedChanged(object sender, EventArgs e)
	{
		// For example, if the parent is checked but disabled, both children become disabled.
		checkBoxBetroffenheit.Enabled = checkBoxBetroffeneGewerkeFirma.Enabled = checkBoxBetroffeneGewerke.Checked && checkBoxBetroffeneGewerke.Enabled;
		ColCalcOptionChanged?.Invoke(sender, e);
	}

	private void checkBoxColChange_CheckedChanged(object sender, EventArgs e)
	{
		ColCalcOptionChanged?.Invoke(sender, e);
	}

	private void checkBoxPrintZeitraum_CheckedChanged(object sender, EventArgs e)
	{
		// Only toggles the dependent checkboxes; this handler raises no ColCalcOptionChanged.
		checkBoxPrintZeitraumTage.Enabled = checkBoxPrintZeitraumAnmerkung.Enabled = checkBoxPrintZeitraum.Checked;
	}

	private void radioButtonNumbering_CheckedChanged(object sender, EventArgs e)
	{
		// CheckedChanged fires for the button losing its check and for the one gaining it.
		// Filtering on Checked raises the event once per switch.
		if(sender is RadioButton button && button.Checked)
		{
			ColCalcOptionChanged?.Invoke(sender, e);
		}
	}

	private void checkBoxTableOfContents_CheckedChanged(object sender, EventArgs e)
	{
		// The TOC position radios and the second-level option follow the TOC checkbox.
		radioButtonTableOfContentsEnd.Enabled = radioButtonTableOfContentsStart.Enabled = checkBoxTableOfContentsGefaehrdungen.Enabled = checkBoxTableOfContents.Checked;
	}
}
