/*
 * Shows the print options for a cost-estimate output and copies them between the controls and a
 * DruckParamsPositionLvKosten object. SetForm fills _sir through LogicProject.SetStructureInfo and
 * refills the controls only when _sir.UpdateRequired is set, hiding rows that the project's
 * highest position type or a project without variants does not use. SaveForm writes the control
 * states back into the params. Changing the restriction, the selected group or the OG-merge option
 * runs ResetForm, which saves, reinitialises and reloads so the layout follows the new structure.
 * FormIsLoading keeps the event handlers quiet while SetForm is filling the controls.
 */
using LanbeVio;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AVALibrary.Properties;
using AVALibrary.Selectors;
using AVALibrary.PrintUi.TabPrint.TabPrintComponents;

namespace AVALibrary.PrintUi.TabPrint
{
    public class TabPrintLvKostenschaetzung : AvaUserControl, IPrintOptionsInterface
	{
		#region Public fields & Properties

		/// <summary>
		/// Variant group selected in comboBoxVariante. SaveForm sets it to null when "all variants"
		/// is chosen, and SetForm then takes the project's current variant group instead.
		/// </summary>
		public Variantengruppe CurrentVg;
		/// <summary>
		/// True only during the SetForm call inside ResetForm, so the variant the user picked in
		/// the combo box survives the reload.
		/// </summary>
		private bool _keepCurrentVg;
		/// <summary>
		/// Set while SetForm fills the controls; the handlers check it so they do not save or reset
		/// half-loaded state.
		/// </summary>
		public bool FormIsLoading { get; set; }

		/// <summary>
		/// Error sink used until SetForm supplies one; ResetForm and the radio handlers pass it on.
		/// </summary>
		private AvaError _ae = new AvaError(Resources.TabPrint_OptionsKostenschaetzung);

		#endregion Public fields & Properties

		#region Private Fields & Properties
		private DataControl _dc;
		/// <summary>
		/// Set by an as-cast in SetForm and SaveForm, so it is null when a params object of another
		/// type was passed.
		/// </summary>
		private DruckParamsPositionLvKosten? _dp;
		/// <summary>
		/// Structure info for the project. HighestType decides which rows are shown, and
		/// UpdateRequired gates the refilling of the controls in SetForm.
		/// </summary>
		private StructureInfoResult _sir;
		#endregion Private Fields & Properties

		/// <summary>
		/// Raised after an HG or OG numbering radio change, once the change has been saved into
		/// _dp.
		/// </summary>
		public event EventHandler FormValueUpdated;

		#region Form events & control

		#region Form inizializing

		/// <summary>
		/// The radio events are subscribed after InitializeComponent, because the controls exist
		/// only from then on. The designer layout baseline is captured last, once every control has
		/// been built.
		/// </summary>
		public TabPrintLvKostenschaetzung()
		{
			_sir = new StructureInfoResult();
			InitializeComponent();
			FormIsLoading = false;
			printOptionHgNumber.RadioButtonChecked += PrintOptionHgNumber1OnRadioButtonChecked;
			printOptionOgNumber.RadioButtonChecked += PrintOptionOgNumber1OnRadioButtonChecked;
			CaptureDesignerLayoutBaseline();
		}

		protected override void ApplyCustomDpiLayout()
		{
			// Before SetForm has run there is no project to measure against, so the designer
			// layout is left unchanged.
			if (_dc == null || _sir == null)
			{
				return;
			}

			SetLayoutprintOptionPositionDataKosten();
			SetLayoutprintOptionContent();
			// The OG-merge row keeps its height only when the highest position type is below Lg;
			// otherwise the row collapses to 0.
			tableLayoutPanelLeftCol.RowStyles[1].Height = _sir.HighestType < PosTyp.Lg
				? DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelLeftCol, printOptionOgZusammengefasst)
				: 0;
		}

		#endregion Form inizializing

		public void SetForm(DataControl dc, DruckParams dp, AvaError ae)
		{
			_dp = dp as DruckParamsPositionLvKosten;
			// A params object of the wrong type is reported, and the method returns before _dc or
			// the controls are touched.
			if (_dp == null)
			{
				ae.OnError("Tab Print", ErrorType.Error, Resources.TabPrint_WrongConfigurationObjectLoaded);
				return;
			}
			_dc = dc;
			// ResetForm keeps a chosen variant; with none (all variants) the project's is taken.
			if (!_keepCurrentVg || CurrentVg == null)
				CurrentVg = _dc.Project.CurrentVariantengruppe;
			_ae = ae;

			FormIsLoading = true;

			// The restriction group index is passed only while the restriction is enabled;
			// otherwise an empty string is passed. The result is written into _sir by ref.
			LogicProject.SetStructureInfo(ref _sir, dc.Config, _dp.PosRestrictionEnabled ? _dp.PosRestrictionGroupIndex : "", dc.Project, null, dc.Project.ProjektSchaetzpreise, ae);
			if (_sir.UpdateRequired)
			{
				printOptionHgNumber.SetForm(_dp);
				printOptionOgNumber.SetForm(_dp);
				SetLayoutprintOptionPositionDataKosten();
				checkBoxMengen.Checked = _dp.PrintMenge;
				checkBoxMengen.Checked = _dp.PrintMenge;
				// Both flags select "Beides", and Einheitspreis alone selects "Einheitspreise".
				// Every other case selects "Positionspreise", including both flags false, so a
				// later SaveForm writes PrintPositionspreis = true in that case.
				if (_dp.PrintPositionspreis && _dp.PrintEinheitspreis)
				{
					radioButtonBothPreise.Checked = true;
				}
				else if (_dp.PrintEinheitspreis)
				{
					radioButtonEinheitspreis.Checked = true;
				}
				else
				{
					radioButtonPositionspreise.Checked = true;
				}
				checkBoxPrintPreisanteile.Checked = _dp.PrintPreisanteile;
				checkBoxMinPreis.Checked = _dp.PrintMinPreis;
				checkBoxAvgPreis.Checked = _dp.PrintAvgPreis;
				checkBoxDevPreis.Checked = _dp.PrintDevPreis;

				printOptionOgZusammengefasst.SetFormLayout(true);
				printOptionOgZusammengefasst.SetForm(_dp, _sir.CanUniteOgs);
				printOptionOgZusammengefasst.SetDisabledMessage(_sir.Message);
				printOptionOgZusammengefasst.Enabled = _sir.HighestType < PosTyp.Lg;

				SetLayoutprintOptionContent();
				radioButtonAllContent.Checked = _dp.PrintVariantengruppe;
				radioButtonCurrentVg.Checked = !_dp.PrintVariantengruppe;
				comboBoxVariante.InitializeComboBox(Variantengruppe.GetVariantenItems(dc.Project, VarType.VarZusammenstellung, true, false), false, CurrentVg);
				comboBoxVariante.ValueChanged += ComboBoxVarianteOnValueChanged;
				checkBoxPrintUnusedPos.Checked = _dp.PrintUnusedPositions;
				groupSelector.InitControl(dc.Project, GroupSelector.Mode.PreisGroups, false, false);
				checkBoxEinschraenken.Checked = _dp.PosRestrictionEnabled;
				groupSelector.Enabled = checkBoxEinschraenken.Checked;
				if (!string.IsNullOrEmpty(_dp.PosRestrictionGroupIndex))
				{
					groupSelector.SelectPosition(new PositionsIndexClass(dc.Project, _dp.PosRestrictionGroupIndex, ae));
				}
				_zusammenstellungControl.SetControl(_dc, _dp, new TabPrint.TabPrintComponents.ZusammenstellungControl.ZusammenstellungUiSettings(_dc.Project.Positions, _dc.ConfigPrg.UiP, PrintOutputType.Kostenschaetzung, null, _dp.PrintOgUnited));
				printOptionNumbering.SetForm(_dp);
				// The checkbox is on for Start or End. The End radio is also checked for None, so
				// one radio is always selected. For example, None leaves the box off and End
				// selected, and SaveForm then writes None again because the box is unchecked.
				checkBoxTableOfContents.Checked = _dp.PrintToc == PrintInhaltsverzeichnis.Start ||
				                                  _dp.PrintToc == PrintInhaltsverzeichnis.End;
				radioButtonTableOfContentsStart.Checked = _dp.PrintToc == PrintInhaltsverzeichnis.Start;
				radioButtonTableOfContentsEnd.Checked = _dp.PrintToc == PrintInhaltsverzeichnis.End ||
				                                        _dp.PrintToc == PrintInhaltsverzeichnis.None;
				checkBoxTableOfContentsUlg.Checked = _dp.PrintTocSecondLevel;

				checkBoxSpaltenueberschrift.Checked = _dp.PrintSpaltenueberschrift;
				printOptionDate1.SetForm(_dp);
				checkBoxPreisbasis.Checked = _dp.PrintPreisbasis;
				checkBoxHidePreisindex.Checked = _dp.HidePreisindex;

				// Same height rule for the OG-merge row as in ApplyCustomDpiLayout.
				tableLayoutPanelLeftCol.RowStyles[1].Height = _sir.HighestType < PosTyp.Lg ? DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelLeftCol, printOptionOgZusammengefasst) : 0;
			}
			// Runs on every call, even when the structure did not require the controls to be
			// refilled.
			_zusammenstellungControl.UpdateOptionsSetExternal(_sir.HighestType, _dp.PrintByKgs);
			FormIsLoading = false;
		}

		public void SaveForm(DruckParams dp, AvaError ae)
		{
			_dp = dp as DruckParamsPositionLvKosten;
			if (_dp == null)
			{
				ae.OnError("Tab Print", ErrorType.Error, Resources.TabPrint_WrongConfigurationObjectLoaded);
				return;
			}
			printOptionHgNumber.SaveForm(_dp);
			printOptionOgNumber.SaveForm(_dp);
			_dp.PrintMenge = checkBoxMengen.Checked;
			// "Beides" sets both price flags to true; each single radio sets only its own flag.
			_dp.PrintPositionspreis = radioButtonPositionspreise.Checked || radioButtonBothPreise.Checked;
			_dp.PrintEinheitspreis = radioButtonEinheitspreis.Checked || radioButtonBothPreise.Checked;
			_dp.PrintPreisanteile = checkBoxPrintPreisanteile.Checked;
			_dp.PrintMinPreis = checkBoxMinPreis.Checked;
			_dp.PrintAvgPreis = checkBoxAvgPreis.Checked;
			_dp.PrintDevPreis = checkBoxDevPreis.Checked;
			printOptionOgZusammengefasst.SaveForm(_dp);
			_dp.PrintVariantengruppe = radioButtonAllContent.Checked;
			// Clearing CurrentVg makes the next SetForm take the project's current variant group.
			if (radioButtonAllContent.Checked)
			{
				CurrentVg = null;
			}
			_dp.PrintUnusedPositions = checkBoxPrintUnusedPos.Checked;
			_dp.PosRestrictionEnabled = checkBoxEinschraenken.Checked;
			// The index is replaced only when the selector holds a LeistungsPosition; otherwise
			// the previous index stays in place.
			if (checkBoxEinschraenken.Checked)
			{
				var selectedPosItem = groupSelector.SelectedPos as LeistungsPosition;
				if (selectedPosItem != null)
				{
					_dp.PosRestrictionGroupIndex = ((PositionsIndexClass)selectedPosItem).PosIndexWithoutLb;
				}
			}
			else
			{
				_dp.PosRestrictionGroupIndex = "";
			}
			_zusammenstellungControl.SaveControl();
			printOptionNumbering.SaveForm(_dp);

			// Starts from None. If the TOC box is checked but neither radio is selected, the value
			// stays None.
			_dp.PrintToc = PrintInhaltsverzeichnis.None;
			if (checkBoxTableOfContents.Checked)
			{
				if (radioButtonTableOfContentsStart.Checked)
				{
					_dp.PrintToc = PrintInhaltsverzeichnis.Start;
				}
				else if (radioButtonTableOfContentsEnd.Checked)
				{
					_dp.PrintToc = PrintInhaltsverzeichnis.End;
				}
			}
			// The second level is stored only when a table of contents is printed at all.
			_dp.PrintTocSecondLevel = checkBoxTableOfContentsUlg.Checked && _dp.PrintToc != PrintInhaltsverzeichnis.None;

			_dp.PrintSpaltenueberschrift = checkBoxSpaltenueberschrift.Checked;
			printOptionDate1.SaveForm(_dp);
			_dp.PrintPreisbasis = checkBoxPreisbasis.Checked;
			_dp.HidePreisindex = checkBoxHidePreisindex.Checked;
		}

		public void ReInit(DruckParamsPosition dp)
		{
			// Resets the highest type before the next structure evaluation in SetForm.
			_sir.HighestType = PosTyp.None;
			_zusammenstellungControl.ReInitControl(dp);
		}

		/// <summary>
		/// The current control states are saved into _dp first. Without that step, SetForm would
		/// overwrite the user's latest change with the old values held in _dp.
		/// </summary>
		private void ResetForm()
		{
#pragma warning disable CS8604
			SaveForm(_dp, _ae);
			ReInit(_dp);
			_keepCurrentVg = true;
			SetForm(_dc, _dp, _ae);
			_keepCurrentVg = false;
#pragma warning restore CS8604
		}
		#endregion Form events & control

		#region Private Methods

		/// <summary>
		/// The left column's top row is first reset to its full baseline. SetHgControl and
		/// SetOgControl then subtract the height of any row they hide.
		/// </summary>
		private void SetLayoutprintOptionPositionDataKosten()
		{
			tableLayoutPanelLeftCol.RowStyles[0].Height = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelLeftCol, groupBoxPositionsdaten);

			// The HG row is shown only when the highest type is Hg. The OG row is shown for Og or
			// any type ordered before it.
			SetHgControl(_sir.HighestType == PosTyp.Hg);
			SetOgControl(_sir.HighestType <= PosTyp.Og);
		}

		/// <summary>
		/// Hiding the row subtracts its baseline height from the left column's row 0. This relies
		/// on row 0 having just been reset at the start of SetLayoutprintOptionPositionDataKosten;
		/// otherwise the height would be subtracted again.
		/// </summary>
		private void SetHgControl(bool set)
		{
			if (set)
			{
				tableLayoutPanelPositionDataKosten.RowStyles[0].Height = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelPositionDataKosten, printOptionHgNumber);
			}
			else
			{
				tableLayoutPanelPositionDataKosten.RowStyles[0].Height = 0;
				tableLayoutPanelLeftCol.RowStyles[0].Height -= DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelPositionDataKosten, printOptionHgNumber);
			}
		}

		/// <summary>
		/// Same pattern as SetHgControl, applied to the OG numbering row (row 1).
		/// </summary>
		private void SetOgControl(bool set)
		{
			if (set)
			{
				tableLayoutPanelPositionDataKosten.RowStyles[1].Height = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelPositionDataKosten, printOptionOgNumber);
			}
			else
			{
				tableLayoutPanelPositionDataKosten.RowStyles[1].Height = 0;
				tableLayoutPanelLeftCol.RowStyles[0].Height -= DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelPositionDataKosten, printOptionOgNumber);
			}
		}

		/// <summary>
		/// "Preisanteile" can be chosen only while the average-price option is checked.
		/// </summary>
		private void checkBoxAvgPreis_CheckedChanged(object sender, EventArgs e)
		{
			checkBoxPrintPreisanteile.Enabled = checkBoxAvgPreis.Checked;
		}

		/// <summary>
		/// The middle column is reset to its baseline first, so that removing the variant rows
		/// reduces it only once per call.
		/// </summary>
		private void SetLayoutprintOptionContent()
		{
			tableLayoutPanelMiddleCol.RowStyles[0].Height = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelMiddleCol, groupBoxContent);
			if (_dc.Project.Varianten.Count == 0)
			{
				RemoveVariantenSelectors();
			}
		}

		/// <summary>
		/// Collapses the three variant rows and takes their controls out of the panel. Their summed
		/// baseline heights are then subtracted from the middle column's content row.
		/// </summary>
		private void RemoveVariantenSelectors()
		{
			tableLayoutPanePrintOptionContent.RowStyles[0].Height = 0;
			tableLayoutPanePrintOptionContent.RowStyles[1].Height = 0;
			tableLayoutPanePrintOptionContent.RowStyles[2].Height = 0;
			tableLayoutPanePrintOptionContent.Controls.Remove(comboBoxVariante);
			tableLayoutPanePrintOptionContent.Controls.Remove(radioButtonAllContent);
			tableLayoutPanePrintOptionContent.Controls.Remove(radioButtonCurrentVg);
			tableLayoutPanelMiddleCol.RowStyles[0].Height -= DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanePrintOptionContent, radioButtonAllContent) +
			                                                 DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanePrintOptionContent, radioButtonCurrentVg) +
			                                                 DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanePrintOptionContent, comboBoxVariante);
		}

		/// <summary>
		/// Ignored while loading. Otherwise the change is saved into _dp before listeners are
		/// notified, so they read the new value.
		/// </summary>
		private void PrintOptionOgNumber1OnRadioButtonChecked(object sender, EventArgs e)
		{
			if (FormIsLoading)
			{
				return;
			}

			SaveForm(_dp, _ae);
			FormValueUpdated?.Invoke(this, EventArgs.Empty);
		}

		private void PrintOptionHgNumber1OnRadioButtonChecked(object sender, EventArgs e)
		{
			if (FormIsLoading)
			{
				return;
			}

			SaveForm(_dp, _ae);
			FormValueUpdated?.Invoke(this, EventArgs.Empty);
		}

		#endregion Private Methods

		private void radioButtonEinheitspreis_CheckedChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Changing the OG merge can change the structure, so the whole form is saved and rebuilt.
		/// </summary>
		private void printOptionOgZusammengefasst_OgRestrictionChanged(object sender, EventArgs e)
		{
			if (!FormIsLoading)
			{
				ResetForm();
			}
		}

		private void checkBoxEinschraenken_CheckedChanged(object sender, EventArgs e)
		{
			if (FormIsLoading)
			{
				return;
			}

			// The group selector is enabled before ResetForm, so that SaveForm reads the new
			// restriction state.
			groupSelector.Enabled = checkBoxEinschraenken.Checked;
			ResetForm();
		}

		/// <summary>
		/// Picking another group changes the structure info computed from the restriction index, so
		/// the form is rebuilt.
		/// </summary>
		private void groupSelector1_SelectedLpChanged(object sender, EventArgs e)
		{
			if (!FormIsLoading)
			{
				ResetForm();
			}
		}

		/// <summary>
		/// Only records the choice; it takes effect through the next SetForm or ResetForm.
		/// </summary>
		private void ComboBoxVarianteOnValueChanged(object sender, EventArgsTyped<Variantengruppe> e)
		{
			CurrentVg = e.Value;
		}

		/// <summary>
		/// Both variant radios are wired to this handler; the combo box is enabled only while
		/// "selected variant" is checked.
		/// </summary>
		private void radioButtonCurrentVg_CheckedChanged(object sender, EventArgs e)
		{
			comboBoxVariante.Enabled = radioButtonCurrentVg.Checked;
		}

		/// <summary>
		/// The TOC position radios and the sub-group option are enabled only together with the TOC
		/// checkbox.
		/// </summary>
		private void checkBoxTableOfContents_CheckedChanged(object sender, EventArgs e)
		{
			radioButtonTableOfContentsStart.Enabled = checkBoxTableOfContentsUlg.Enabled = radioButtonTableOfContentsEnd.Enabled = checkBoxTableOfContents.Checked;
		}

		#region Component Designer generated code

		private IContainer components;

		/// <summary>
		/// Disposes the designer's component container, then lets the base class release the
		/// controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			tableLayoutPanelMain = new TableLayoutPanel();
			tableLayoutPanelRightCol = new TableLayoutPanel();
			groupBoxHeaderFooter = new GroupBox();
			tableLayoutPanelHeaderFooter = new TableLayoutPanel();
			checkBoxHidePreisindex = new CheckBox();
			checkBoxSpaltenueberschrift = new CheckBox();
			printOptionDate1 = new PrintOptionDate();
			checkBoxPreisbasis = new CheckBox();
			printOptionNumbering = new PrintOptionNumbering();
			groupBoxZusaetze = new GroupBox();
			tableLayoutPanelZusaetze = new TableLayoutPanel();
			tableLayoutPanelTableOfContent = new TableLayoutPanel();
			radioButtonTableOfContentsEnd = new RadioButton();
			radioButtonTableOfContentsStart = new RadioButton();
			checkBoxTableOfContentsUlg = new CheckBox();
			checkBoxTableOfContents = new CheckBox();
			tableLayoutPanelMiddleCol = new TableLayoutPanel();
			groupBoxContent = new GroupBox();
			tableLayoutPanePrintOptionContent = new TableLayoutPanel();
			checkBoxPrintUnusedPos = new CheckBox();
			radioButtonCurrentVg = new RadioButton();
			radioButtonAllContent = new RadioButton();
			groupSelector = new GroupSelector();
			checkBoxEinschraenken = new CheckBox();
			comboBoxVariante = new ComboBoxVariante();
			_zusammenstellungControl = new ZusammenstellungControl();
			tableLayoutPanelLeftCol = new TableLayoutPanel();
			groupBoxPositionsdaten = new GroupBox();
			tableLayoutPanelPositionDataKosten = new TableLayoutPanel();
			checkBoxAvgPreis = new CheckBox();
			checkBoxDevPreis = new CheckBox();
			groupBoxPriceData = new GroupBox();
			tableLayoutPanelPreisdaten = new TableLayoutPanel();
			radioButtonEinheitspreis = new RadioButton();
			radioButtonBothPreise = new RadioButton();
			radioButtonPositionspreise = new RadioButton();
			checkBoxPrintPreisanteile = new CheckBox();
			checkBoxMinPreis = new CheckBox();
			checkBoxMengen = new CheckBox();
			printOptionHgNumber = new PrintOptionHgNumber();
			printOptionOgNumber = new PrintOptionOgNumber();
			printOptionOgZusammengefasst = new PrintOptionOgZusammengefasst();
			tableLayoutPanelMain.SuspendLayout();
			tableLayoutPanelRightCol.SuspendLayout();
			groupBoxHeaderFooter.SuspendLayout();
			tableLayoutPanelHeaderFooter.SuspendLayout();
			groupBoxZusaetze.SuspendLayout();
			tableLayoutPanelZusaetze.SuspendLayout();
			tableLayoutPanelTableOfContent.SuspendLayout();
			tableLayoutPanelMiddleCol.SuspendLayout();
			groupBoxContent.SuspendLayout();
			tableLayoutPanePrintOptionContent.SuspendLayout();
			tableLayoutPanelLeftCol.SuspendLayout();
			groupBoxPositionsdaten.SuspendLayout();
			tableLayoutPanelPositionDataKosten.SuspendLayout();
			groupBoxPriceData.SuspendLayout();
			tableLayoutPanelPreisdaten.SuspendLayout();
			SuspendLayout();
			// 
			// tableLayoutPanelMain
			// 
			tableLayoutPanelMain.ColumnCount = 3;
			tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 247F));
			tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 239F));
			tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 252F));
			tableLayoutPanelMain.Controls.Add(tableLayoutPanelRightCol, 2, 0);
			tableLayoutPanelMain.Controls.Add(tableLayoutPanelMiddleCol, 1, 0);
			tableLayoutPanelMain.Controls.Add(tableLayoutPanelLeftCol, 0, 0);
			tableLayoutPanelMain.Dock = DockStyle.Fill;
			tableLayoutPanelMain.Location = new Point(0, 0);
			tableLayoutPanelMain.Margin = new Padding(3, 3, 3, 3);
			tableLayoutPanelMain.Name = "tableLayoutPanelMain";
			tableLayoutPanelMain.RowCount = 1;
			tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			tableLayoutPanelMain.Size = new Size(724, 539);
			tableLayoutPanelMain.TabIndex = 0;
			// 
			// tableLayoutPanelRightCol
			// 
			tableLayoutPanelRightCol.ColumnCount = 1;
			tableLayoutPanelRightCol.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanelRightCol.Controls.Add(groupBoxHeaderFooter, 0, 2);
			tableLayoutPanelRightCol.Controls.Add(printOptionNumbering, 0, 0);
			tableLayoutPanelRightCol.Controls.Add(groupBoxZusaetze, 0, 1);
			tableLayoutPanelRightCol.Dock = DockStyle.Fill;
			tableLayoutPanelRightCol.Location = new Point(482, 3);
			tableLayoutPanelRightCol.Margin = new Padding(0);
			tableLayoutPanelRightCol.Name = "tableLayoutPanelRightCol";
			tableLayoutPanelRightCol.RowCount = 4;
			tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 118F));
			tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 112F));
			tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 161F));
			tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanelRightCol.Size = new Size(238, 533);
			tableLayoutPanelRightCol.TabIndex = 3;
			// 
			// groupBoxHeaderFooter
			// 
			groupBoxHeaderFooter.Controls.Add(tableLayoutPanelHeaderFooter);
			groupBoxHeaderFooter.Dock = DockStyle.Fill;
			groupBoxHeaderFooter.Location = new Point(0, 214);
			groupBoxHeaderFooter.Margin = new Padding(0);
			groupBoxHeaderFooter.Name = "groupBoxHeaderFooter";
			groupBoxHeaderFooter.Padding = new Padding(0);
			groupBoxHeaderFooter.Size = new Size(238, 161);
			groupBoxHeaderFooter.TabIndex = 22;
			groupBoxHeaderFooter.TabStop = false;
			groupBoxHeaderFooter.Text = "Kopf- und Fußzeile";
			// 
			// tableLayoutPanelHeaderFooter
			// 
			tableLayoutPanelHeaderFooter.ColumnCount = 1;
			tableLayoutPanelHeaderFooter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanelHeaderFooter.Controls.Add(checkBoxHidePreisindex, 0, 3);
			tableLayoutPanelHeaderFooter.Controls.Add(checkBoxSpaltenueberschrift, 0, 0);
			tableLayoutPanelHeaderFooter.Controls.Add(printOptionDate1, 0, 1);
			tableLayoutPanelHeaderFooter.Controls.Add(checkBoxPreisbasis, 0, 2);
			tableLayoutPanelHeaderFooter.Location = new Point(0, 16);
			tableLayoutPanelHeaderFooter.Margin = new Padding(3, 3, 3, 3);
			tableLayoutPanelHeaderFooter.Name = "tableLayoutPanelHeaderFooter";
			tableLayoutPanelHeaderFooter.RowCount = 4;
			tableLayoutPanelHeaderFooter.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
			tableLayoutPanelHeaderFooter.RowStyles.Add(new RowStyle(SizeType.Absolute, 78F));
			tableLayoutPanelHeaderFooter.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
			tableLayoutPanelHeaderFooter.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
			tableLayoutPanelHeaderFooter.Size = new Size(232, 145);
			tableLayoutPanelHeaderFooter.TabIndex = 5;
			// 
			// checkBoxHidePreisindex
			// 
			checkBoxHidePreisindex.AutoSize = true;
			checkBoxHidePreisindex.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			checkBoxHidePreisindex.Location = new Point(3, 123);
			checkBoxHidePreisindex.Margin = new Padding(3, 0, 2, 0);
			checkBoxHidePreisindex.Name = "checkBoxHidePreisindex";
			checkBoxHidePreisindex.Size = new Size(227, 20);
			checkBoxHidePreisindex.TabIndex = 23;
			checkBoxHidePreisindex.Text = "Verberge Preisindex";
			checkBoxHidePreisindex.UseVisualStyleBackColor = true;
			// 
			// checkBoxSpaltenueberschrift
			// 
			checkBoxSpaltenueberschrift.AutoSize = true;
			checkBoxSpaltenueberschrift.Checked = true;
			checkBoxSpaltenueberschrift.CheckState = CheckState.Checked;
			checkBoxSpaltenueberschrift.ForeColor = SystemColors.ControlText;
			checkBoxSpaltenueberschrift.Location = new Point(3, 2);
			checkBoxSpaltenueberschrift.Margin = new Padding(3, 0, 2, 0);
			checkBoxSpaltenueberschrift.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			checkBoxSpaltenueberschrift.Name = "checkBoxSpaltenueberschrift";
			checkBoxSpaltenueberschrift.Size = new Size(122, 19);
			checkBoxSpaltenueberschrift.TabIndex = 0;
			checkBoxSpaltenueberschrift.Text = "Spaltenüberschrift";
			checkBoxSpaltenueberschrift.UseVisualStyleBackColor = true;
			// 
			// printOptionDate1
			// 
			printOptionDate1.Dock = DockStyle.Fill;
			printOptionDate1.Location = new Point(0, 24);
			printOptionDate1.Margin = new Padding(0);
			printOptionDate1.Name = "printOptionDate1";
			printOptionDate1.Size = new Size(232, 73);
			printOptionDate1.TabIndex = 1;
			// 
			// checkBoxPreisbasis
			// 
			checkBoxPreisbasis.AutoSize = true;
			checkBoxPreisbasis.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			checkBoxPreisbasis.Location = new Point(3, 99);
			checkBoxPreisbasis.Margin = new Padding(3, 0, 2, 0);
			checkBoxPreisbasis.Name = "checkBoxPreisbasis";
			checkBoxPreisbasis.Size = new Size(227, 20);
			checkBoxPreisbasis.TabIndex = 2;
			checkBoxPreisbasis.Text = "Preisbasis";
			checkBoxPreisbasis.UseVisualStyleBackColor = true;
			// 
			// printOptionNumbering
			// 
			printOptionNumbering.Dock = DockStyle.Fill;
			printOptionNumbering.Location = new Point(0, 0);
			printOptionNumbering.Margin = new Padding(0);
			printOptionNumbering.Name = "printOptionNumbering";
			printOptionNumbering.Size = new Size(244, 118);
			printOptionNumbering.TabIndex = 20;
			// 
			// groupBoxZusaetze
			// 
			groupBoxZusaetze.Controls.Add(tableLayoutPanelZusaetze);
			groupBoxZusaetze.Location = new Point(0, 102);
			groupBoxZusaetze.Margin = new Padding(0);
			groupBoxZusaetze.Name = "groupBoxZusaetze";
			groupBoxZusaetze.Padding = new Padding(0);
			groupBoxZusaetze.Size = new Size(238, 103);
			groupBoxZusaetze.TabIndex = 21;
			groupBoxZusaetze.TabStop = false;
			groupBoxZusaetze.Text = "Zusätze";
			// 
			// tableLayoutPanelZusaetze
			// 
			tableLayoutPanelZusaetze.ColumnCount = 1;
			tableLayoutPanelZusaetze.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanelZusaetze.Controls.Add(tableLayoutPanelTableOfContent, 0, 1);
			tableLayoutPanelZusaetze.Controls.Add(checkBoxTableOfContents, 0, 0);
			tableLayoutPanelZusaetze.Location = new Point(0, 16);
			tableLayoutPanelZusaetze.Margin = new Padding(3, 3, 3, 3);
			tableLayoutPanelZusaetze.Name = "tableLayoutPanelZusaetze";
			tableLayoutPanelZusaetze.RowCount = 2;
			tableLayoutPanelZusaetze.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
			tableLayoutPanelZusaetze.RowStyles.Add(new RowStyle(SizeType.Absolute, 48F));
			tableLayoutPanelZusaetze.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tableLayoutPanelZusaetze.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tableLayoutPanelZusaetze.Size = new Size(236, 87);
			tableLayoutPanelZusaetze.TabIndex = 2;
			// 
			// tableLayoutPanelTableOfContent
			// 
			tableLayoutPanelTableOfContent.ColumnCount = 3;
			tableLayoutPanelTableOfContent.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 23F));
			tableLayoutPanelTableOfContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			tableLayoutPanelTableOfContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			tableLayoutPanelTableOfContent.Controls.Add(radioButtonTableOfContentsEnd, 2, 1);
			tableLayoutPanelTableOfContent.Controls.Add(radioButtonTableOfContentsStart, 1, 1);
			tableLayoutPanelTableOfContent.Controls.Add(checkBoxTableOfContentsUlg, 1, 0);
			tableLayoutPanelTableOfContent.Location = new Point(0, 24);
			tableLayoutPanelTableOfContent.Margin = new Padding(0);
			tableLayoutPanelTableOfContent.Name = "tableLayoutPanelTableOfContent";
			tableLayoutPanelTableOfContent.RowCount = 2;
			tableLayoutPanelTableOfContent.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			tableLayoutPanelTableOfContent.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			tableLayoutPanelTableOfContent.Size = new Size(232, 48);
			tableLayoutPanelTableOfContent.TabIndex = 18;
			// 
			// radioButtonTableOfContentsEnd
			// 
			radioButtonTableOfContentsEnd.AutoSize = true;
			radioButtonTableOfContentsEnd.Location = new Point(130, 26);
			radioButtonTableOfContentsEnd.Margin = new Padding(3, 0, 2, 0);
			radioButtonTableOfContentsEnd.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			radioButtonTableOfContentsEnd.Name = "radioButtonTableOfContentsEnd";
			radioButtonTableOfContentsEnd.Size = new Size(73, 19);
			radioButtonTableOfContentsEnd.TabIndex = 11;
			radioButtonTableOfContentsEnd.Text = "Am Ende";
			radioButtonTableOfContentsEnd.UseVisualStyleBackColor = true;
			// 
			// radioButtonTableOfContentsStart
			// 
			radioButtonTableOfContentsStart.AutoSize = true;
			radioButtonTableOfContentsStart.Checked = true;
			radioButtonTableOfContentsStart.Location = new Point(26, 26);
			radioButtonTableOfContentsStart.Margin = new Padding(3, 0, 2, 0);
			radioButtonTableOfContentsStart.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			radioButtonTableOfContentsStart.Name = "radioButtonTableOfContentsStart";
			radioButtonTableOfContentsStart.Size = new Size(86, 19);
			radioButtonTableOfContentsStart.TabIndex = 10;
			radioButtonTableOfContentsStart.TabStop = true;
			radioButtonTableOfContentsStart.Text = "Am Anfang";
			radioButtonTableOfContentsStart.UseVisualStyleBackColor = true;
			// 
			// checkBoxTableOfContentsUlg
			// 
			checkBoxTableOfContentsUlg.AutoSize = true;
			checkBoxTableOfContentsUlg.Checked = true;
			checkBoxTableOfContentsUlg.CheckState = CheckState.Checked;
			tableLayoutPanelTableOfContent.SetColumnSpan(checkBoxTableOfContentsUlg, 2);
			checkBoxTableOfContentsUlg.ForeColor = SystemColors.ControlText;
			checkBoxTableOfContentsUlg.Location = new Point(26, 2);
			checkBoxTableOfContentsUlg.Margin = new Padding(3, 0, 2, 0);
			checkBoxTableOfContentsUlg.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			checkBoxTableOfContentsUlg.Name = "checkBoxTableOfContentsUlg";
			checkBoxTableOfContentsUlg.Size = new Size(147, 19);
			checkBoxTableOfContentsUlg.TabIndex = 13;
			checkBoxTableOfContentsUlg.Text = "Unterleistungsgruppen";
			checkBoxTableOfContentsUlg.UseVisualStyleBackColor = true;
			// 
			// checkBoxTableOfContents
			// 
			checkBoxTableOfContents.AutoSize = true;
			checkBoxTableOfContents.Checked = true;
			checkBoxTableOfContents.CheckState = CheckState.Checked;
			checkBoxTableOfContents.ForeColor = SystemColors.ControlText;
			checkBoxTableOfContents.Location = new Point(3, 2);
			checkBoxTableOfContents.Margin = new Padding(3, 0, 2, 0);
			checkBoxTableOfContents.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			checkBoxTableOfContents.Name = "checkBoxTableOfContents";
			checkBoxTableOfContents.Size = new Size(119, 19);
			checkBoxTableOfContents.TabIndex = 5;
			checkBoxTableOfContents.Text = "Inhaltsverzeichnis";
			checkBoxTableOfContents.UseVisualStyleBackColor = true;
			checkBoxTableOfContents.CheckedChanged += checkBoxTableOfContents_CheckedChanged;
			// 
			// tableLayoutPanelMiddleCol
			// 
			tableLayoutPanelMiddleCol.ColumnCount = 1;
			tableLayoutPanelMiddleCol.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanelMiddleCol.Controls.Add(groupBoxContent, 0, 0);
			tableLayoutPanelMiddleCol.Controls.Add(_zusammenstellungControl, 0, 1);
			tableLayoutPanelMiddleCol.Dock = DockStyle.Fill;
			tableLayoutPanelMiddleCol.Location = new Point(243, 3);
			tableLayoutPanelMiddleCol.Margin = new Padding(0);
			tableLayoutPanelMiddleCol.Name = "tableLayoutPanelMiddleCol";
			tableLayoutPanelMiddleCol.RowCount = 2;
			tableLayoutPanelMiddleCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 210F));
			tableLayoutPanelMiddleCol.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanelMiddleCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tableLayoutPanelMiddleCol.Size = new Size(231, 533);
			tableLayoutPanelMiddleCol.TabIndex = 2;
			// 
			// groupBoxContent
			// 
			groupBoxContent.Controls.Add(tableLayoutPanePrintOptionContent);
			groupBoxContent.Dock = DockStyle.Fill;
			groupBoxContent.Location = new Point(0, 0);
			groupBoxContent.Margin = new Padding(0);
			groupBoxContent.Name = "groupBoxContent";
			groupBoxContent.Padding = new Padding(0);
			groupBoxContent.Size = new Size(231, 197);
			groupBoxContent.TabIndex = 21;
			groupBoxContent.TabStop = false;
			groupBoxContent.Text = "Inhalt";
			// 
			// tableLayoutPanePrintOptionContent
			// 
			tableLayoutPanePrintOptionContent.ColumnCount = 1;
			tableLayoutPanePrintOptionContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanePrintOptionContent.Controls.Add(checkBoxPrintUnusedPos, 0, 3);
			tableLayoutPanePrintOptionContent.Controls.Add(radioButtonCurrentVg, 0, 1);
			tableLayoutPanePrintOptionContent.Controls.Add(radioButtonAllContent, 0, 0);
			tableLayoutPanePrintOptionContent.Controls.Add(groupSelector, 0, 5);
			tableLayoutPanePrintOptionContent.Controls.Add(checkBoxEinschraenken, 0, 4);
			tableLayoutPanePrintOptionContent.Controls.Add(comboBoxVariante, 0, 2);
			tableLayoutPanePrintOptionContent.Dock = DockStyle.Fill;
			tableLayoutPanePrintOptionContent.Location = new Point(0, 16);
			tableLayoutPanePrintOptionContent.Name = "tableLayoutPanePrintOptionContent";
			tableLayoutPanePrintOptionContent.RowCount = 6;
			tableLayoutPanePrintOptionContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
			tableLayoutPanePrintOptionContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
			tableLayoutPanePrintOptionContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
			tableLayoutPanePrintOptionContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
			tableLayoutPanePrintOptionContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
			tableLayoutPanePrintOptionContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 47F));
			tableLayoutPanePrintOptionContent.Size = new Size(231, 181);
			tableLayoutPanePrintOptionContent.TabIndex = 29;
			// 
			// checkBoxPrintUnusedPos
			// 
			checkBoxPrintUnusedPos.AutoSize = true;
			checkBoxPrintUnusedPos.Checked = true;
			checkBoxPrintUnusedPos.CheckState = CheckState.Checked;
			checkBoxPrintUnusedPos.Location = new Point(3, 79);
			checkBoxPrintUnusedPos.Margin = new Padding(3, 0, 2, 0);
			checkBoxPrintUnusedPos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			checkBoxPrintUnusedPos.Name = "checkBoxPrintUnusedPos";
			checkBoxPrintUnusedPos.Size = new Size(194, 19);
			checkBoxPrintUnusedPos.TabIndex = 30;
			checkBoxPrintUnusedPos.Text = "Nicht berücksichtigte Positionen";
			checkBoxPrintUnusedPos.UseVisualStyleBackColor = true;
			// 
			// radioButtonCurrentVg
			// 
			radioButtonCurrentVg.AutoSize = true;
			radioButtonCurrentVg.Checked = true;
			radioButtonCurrentVg.Location = new Point(3, 25);
			radioButtonCurrentVg.Margin = new Padding(3, 0, 2, 0);
			radioButtonCurrentVg.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			radioButtonCurrentVg.Name = "radioButtonCurrentVg";
			radioButtonCurrentVg.Size = new Size(119, 19);
			radioButtonCurrentVg.TabIndex = 1;
			radioButtonCurrentVg.TabStop = true;
			radioButtonCurrentVg.Text = "Gewählte Variante";
			radioButtonCurrentVg.UseVisualStyleBackColor = true;
			radioButtonCurrentVg.CheckedChanged += radioButtonCurrentVg_CheckedChanged;
			// 
			// radioButtonAllContent
			// 
			radioButtonAllContent.AutoSize = true;
			radioButtonAllContent.Location = new Point(3, 2);
			radioButtonAllContent.Margin = new Padding(3, 0, 2, 0);
			radioButtonAllContent.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			radioButtonAllContent.Name = "radioButtonAllContent";
			radioButtonAllContent.Size = new Size(97, 19);
			radioButtonAllContent.TabIndex = 0;
			radioButtonAllContent.Text = "Alle Varianten";
			radioButtonAllContent.UseVisualStyleBackColor = true;
			radioButtonAllContent.CheckedChanged += radioButtonCurrentVg_CheckedChanged;
			// 
			// groupSelector
			// 
			groupSelector.EnableUlg = false;
			groupSelector.HideStichwort = false;
			groupSelector.Location = new Point(3, 123);
			groupSelector.Margin = new Padding(3, 0, 3, 3);
			groupSelector.Name = "groupSelector";
			groupSelector.Size = new Size(225, 47);
			groupSelector.TabIndex = 26;
			groupSelector.SelectedPosChanged += groupSelector1_SelectedLpChanged;
			// 
			// checkBoxEinschraenken
			// 
			checkBoxEinschraenken.AutoSize = true;
			checkBoxEinschraenken.Checked = true;
			checkBoxEinschraenken.CheckState = CheckState.Checked;
			checkBoxEinschraenken.Location = new Point(3, 102);
			checkBoxEinschraenken.Margin = new Padding(3, 0, 2, 0);
			checkBoxEinschraenken.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			checkBoxEinschraenken.Name = "checkBoxEinschraenken";
			checkBoxEinschraenken.Size = new Size(129, 19);
			checkBoxEinschraenken.TabIndex = 27;
			checkBoxEinschraenken.Text = "Inhalt einschränken";
			checkBoxEinschraenken.UseVisualStyleBackColor = true;
			checkBoxEinschraenken.CheckedChanged += checkBoxEinschraenken_CheckedChanged;
			// 
			// comboBoxVariante
			// 
			comboBoxVariante.Dock = DockStyle.Fill;
			comboBoxVariante.Location = new Point(3, 48);
			comboBoxVariante.Margin = new Padding(3, 2, 2, 2);
			comboBoxVariante.MaximumSize = new Size(0, 0);
			comboBoxVariante.MinimumSize = new Size(0, 0);
			comboBoxVariante.Name = "comboBoxVariante";
			comboBoxVariante.Size = new Size(226, 24);
			comboBoxVariante.TabIndex = 28;
			comboBoxVariante.Value = null;
			// 
			// _zusammenstellungControl
			// 
			_zusammenstellungControl.Dock = DockStyle.Fill;
			_zusammenstellungControl.Location = new Point(0, 197);
			_zusammenstellungControl.Margin = new Padding(0);
			_zusammenstellungControl.Name = "_zusammenstellungControl";
			_zusammenstellungControl.Size = new Size(231, 336);
			_zusammenstellungControl.TabIndex = 22;
			// 
			// tableLayoutPanelLeftCol
			// 
			tableLayoutPanelLeftCol.ColumnCount = 1;
			tableLayoutPanelLeftCol.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanelLeftCol.Controls.Add(groupBoxPositionsdaten, 0, 0);
			tableLayoutPanelLeftCol.Controls.Add(printOptionOgZusammengefasst, 0, 1);
			tableLayoutPanelLeftCol.Dock = DockStyle.Fill;
			tableLayoutPanelLeftCol.Location = new Point(4, 3);
			tableLayoutPanelLeftCol.Margin = new Padding(0);
			tableLayoutPanelLeftCol.Name = "tableLayoutPanelLeftCol";
			tableLayoutPanelLeftCol.RowCount = 3;
			tableLayoutPanelLeftCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 354F));
			tableLayoutPanelLeftCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 118F));
			tableLayoutPanelLeftCol.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanelLeftCol.Size = new Size(231, 533);
			tableLayoutPanelLeftCol.TabIndex = 1;
			// 
			// groupBoxPositionsdaten
			// 
			groupBoxPositionsdaten.Controls.Add(tableLayoutPanelPositionDataKosten);
			groupBoxPositionsdaten.Dock = DockStyle.Fill;
			groupBoxPositionsdaten.ForeColor = SystemColors.ControlText;
			groupBoxPositionsdaten.Location = new Point(0, 0);
			groupBoxPositionsdaten.Margin = new Padding(0);
			groupBoxPositionsdaten.Name = "groupBoxPositionsdaten";
			groupBoxPositionsdaten.Padding = new Padding(0);
			groupBoxPositionsdaten.Size = new Size(231, 308);
			groupBoxPositionsdaten.TabIndex = 16;
			groupBoxPositionsdaten.TabStop = false;
			groupBoxPositionsdaten.Text = "Positionsdaten";
			// 
			// tableLayoutPanelPositionDataKosten
			// 
			tableLayoutPanelPositionDataKosten.ColumnCount = 1;
			tableLayoutPanelPositionDataKosten.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanelPositionDataKosten.Controls.Add(checkBoxAvgPreis, 0, 6);
			tableLayoutPanelPositionDataKosten.Controls.Add(checkBoxDevPreis, 0, 5);
			tableLayoutPanelPositionDataKosten.Controls.Add(groupBoxPriceData, 0, 2);
			tableLayoutPanelPositionDataKosten.Controls.Add(checkBoxMinPreis, 0, 4);
			tableLayoutPanelPositionDataKosten.Controls.Add(checkBoxMengen, 0, 3);
			tableLayoutPanelPositionDataKosten.Controls.Add(printOptionHgNumber, 0, 0);
			tableLayoutPanelPositionDataKosten.Controls.Add(printOptionOgNumber, 0, 1);
			tableLayoutPanelPositionDataKosten.Dock = DockStyle.Fill;
			tableLayoutPanelPositionDataKosten.Location = new Point(0, 16);
			tableLayoutPanelPositionDataKosten.Name = "tableLayoutPanelPositionDataKosten";
			tableLayoutPanelPositionDataKosten.RowCount = 7;
			tableLayoutPanelPositionDataKosten.RowStyles.Add(new RowStyle(SizeType.Absolute, 44F));
			tableLayoutPanelPositionDataKosten.RowStyles.Add(new RowStyle(SizeType.Absolute, 44F));
			tableLayoutPanelPositionDataKosten.RowStyles.Add(new RowStyle(SizeType.Absolute, 133F));
			tableLayoutPanelPositionDataKosten.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
			tableLayoutPanelPositionDataKosten.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
			tableLayoutPanelPositionDataKosten.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
			tableLayoutPanelPositionDataKosten.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
			tableLayoutPanelPositionDataKosten.Size = new Size(231, 292);
			tableLayoutPanelPositionDataKosten.TabIndex = 11;
			// 
			// checkBoxAvgPreis
			// 
			checkBoxAvgPreis.AutoSize = true;
			checkBoxAvgPreis.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			checkBoxAvgPreis.Location = new Point(3, 271);
			checkBoxAvgPreis.Margin = new Padding(3, 0, 2, 0);
			checkBoxAvgPreis.Name = "checkBoxAvgPreis";
			checkBoxAvgPreis.Size = new Size(226, 19);
			checkBoxAvgPreis.TabIndex = 11;
			checkBoxAvgPreis.Text = "Mittelpreis";
			checkBoxAvgPreis.UseVisualStyleBackColor = true;
			checkBoxAvgPreis.CheckedChanged += checkBoxAvgPreis_CheckedChanged;
			// 
			// checkBoxDevPreis
			// 
			checkBoxDevPreis.AutoSize = true;
			checkBoxDevPreis.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			checkBoxDevPreis.Location = new Point(3, 248);
			checkBoxDevPreis.Margin = new Padding(3, 0, 2, 0);
			checkBoxDevPreis.Name = "checkBoxDevPreis";
			checkBoxDevPreis.Size = new Size(226, 19);
			checkBoxDevPreis.TabIndex = 12;
			checkBoxDevPreis.Text = "Preisstreuung";
			checkBoxDevPreis.UseVisualStyleBackColor = true;
			// 
			// groupBoxPriceData
			// 
			groupBoxPriceData.Controls.Add(tableLayoutPanelPreisdaten);
			groupBoxPriceData.Location = new Point(0, 88);
			groupBoxPriceData.Margin = new Padding(0);
			groupBoxPriceData.Name = "groupBoxPriceData";
			groupBoxPriceData.Padding = new Padding(0);
			groupBoxPriceData.Size = new Size(231, 112);
			groupBoxPriceData.TabIndex = 12;
			groupBoxPriceData.TabStop = false;
			groupBoxPriceData.Text = "Preisdaten";
			// 
			// tableLayoutPanelPreisdaten
			// 
			tableLayoutPanelPreisdaten.ColumnCount = 1;
			tableLayoutPanelPreisdaten.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tableLayoutPanelPreisdaten.Controls.Add(radioButtonEinheitspreis, 0, 0);
			tableLayoutPanelPreisdaten.Controls.Add(radioButtonBothPreise, 0, 2);
			tableLayoutPanelPreisdaten.Controls.Add(radioButtonPositionspreise, 0, 1);
			tableLayoutPanelPreisdaten.Controls.Add(checkBoxPrintPreisanteile, 0, 3);
			tableLayoutPanelPreisdaten.Dock = DockStyle.Fill;
			tableLayoutPanelPreisdaten.Location = new Point(0, 16);
			tableLayoutPanelPreisdaten.Margin = new Padding(0);
			tableLayoutPanelPreisdaten.Name = "tableLayoutPanelPreisdaten";
			tableLayoutPanelPreisdaten.RowCount = 4;
			tableLayoutPanelPreisdaten.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
			tableLayoutPanelPreisdaten.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
			tableLayoutPanelPreisdaten.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
			tableLayoutPanelPreisdaten.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
			tableLayoutPanelPreisdaten.Size = new Size(231, 96);
			tableLayoutPanelPreisdaten.TabIndex = 0;
			// 
			// radioButtonEinheitspreis
			// 
			radioButtonEinheitspreis.AutoSize = true;
			radioButtonEinheitspreis.Location = new Point(3, 2);
			radioButtonEinheitspreis.Margin = new Padding(3, 0, 2, 0);
			radioButtonEinheitspreis.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			radioButtonEinheitspreis.Name = "radioButtonEinheitspreis";
			radioButtonEinheitspreis.Size = new Size(226, 20);
			radioButtonEinheitspreis.TabIndex = 16;
			radioButtonEinheitspreis.TabStop = true;
			radioButtonEinheitspreis.Text = "Einheitspreise";
			radioButtonEinheitspreis.UseVisualStyleBackColor = true;
			radioButtonEinheitspreis.CheckedChanged += radioButtonEinheitspreis_CheckedChanged;
			// 
			// radioButtonBothPreise
			// 
			radioButtonBothPreise.AutoSize = true;
			radioButtonBothPreise.Location = new Point(3, 50);
			radioButtonBothPreise.Margin = new Padding(3, 0, 2, 0);
			radioButtonBothPreise.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			radioButtonBothPreise.Name = "radioButtonBothPreise";
			radioButtonBothPreise.Size = new Size(226, 20);
			radioButtonBothPreise.TabIndex = 14;
			radioButtonBothPreise.Text = "Beides";
			radioButtonBothPreise.UseVisualStyleBackColor = true;
			// 
			// radioButtonPositionspreise
			// 
			radioButtonPositionspreise.AutoSize = true;
			radioButtonPositionspreise.Checked = true;
			radioButtonPositionspreise.Location = new Point(3, 26);
			radioButtonPositionspreise.Margin = new Padding(3, 0, 2, 0);
			radioButtonPositionspreise.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			radioButtonPositionspreise.Name = "radioButtonPositionspreise";
			radioButtonPositionspreise.Size = new Size(226, 20);
			radioButtonPositionspreise.TabIndex = 15;
			radioButtonPositionspreise.TabStop = true;
			radioButtonPositionspreise.Text = "Positionspreise";
			radioButtonPositionspreise.UseVisualStyleBackColor = true;
			// 
			// checkBoxPrintPreisanteile
			// 
			checkBoxPrintPreisanteile.AutoSize = true;
			checkBoxPrintPreisanteile.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			checkBoxPrintPreisanteile.Enabled = false;
			checkBoxPrintPreisanteile.Location = new Point(3, 74);
			checkBoxPrintPreisanteile.Margin = new Padding(3, 0, 2, 0);
			checkBoxPrintPreisanteile.Name = "checkBoxPrintPreisanteile";
			checkBoxPrintPreisanteile.Size = new Size(226, 20);
			checkBoxPrintPreisanteile.TabIndex = 17;
			checkBoxPrintPreisanteile.Text = "Preisanteile";
			checkBoxPrintPreisanteile.UseVisualStyleBackColor = true;
			// 
			// checkBoxMinPreis
			// 
			checkBoxMinPreis.AutoSize = true;
			checkBoxMinPreis.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			checkBoxMinPreis.Location = new Point(3, 225);
			checkBoxMinPreis.Margin = new Padding(3, 0, 2, 0);
			checkBoxMinPreis.Name = "checkBoxMinPreis";
			checkBoxMinPreis.Size = new Size(226, 19);
			checkBoxMinPreis.TabIndex = 13;
			checkBoxMinPreis.Text = "Mindestpreis";
			checkBoxMinPreis.UseVisualStyleBackColor = true;
			// 
			// checkBoxMengen
			// 
			checkBoxMengen.AutoSize = true;
			checkBoxMengen.Checked = true;
			checkBoxMengen.CheckState = CheckState.Checked;
			checkBoxMengen.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			checkBoxMengen.ForeColor = SystemColors.ControlText;
			checkBoxMengen.Location = new Point(3, 202);
			checkBoxMengen.Margin = new Padding(3, 0, 2, 0);
			checkBoxMengen.Name = "checkBoxMengen";
			checkBoxMengen.Size = new Size(226, 19);
			checkBoxMengen.TabIndex = 4;
			checkBoxMengen.Text = "Mengen";
			checkBoxMengen.UseVisualStyleBackColor = true;
			// 
			// printOptionHgNumber
			// 
			printOptionHgNumber.Dock = DockStyle.Fill;
			printOptionHgNumber.Font = new Font("Segoe UI", 9F);
			printOptionHgNumber.Location = new Point(0, 0);
			printOptionHgNumber.Margin = new Padding(0);
			printOptionHgNumber.Name = "printOptionHgNumber";
			printOptionHgNumber.Size = new Size(231, 44);
			printOptionHgNumber.TabIndex = 9;
			// 
			// printOptionOgNumber
			// 
			printOptionOgNumber.Dock = DockStyle.Fill;
			printOptionOgNumber.Font = new Font("Segoe UI", 9.5F);
			printOptionOgNumber.Location = new Point(0, 44);
			printOptionOgNumber.Margin = new Padding(0);
			printOptionOgNumber.Name = "printOptionOgNumber";
			printOptionOgNumber.Size = new Size(231, 44);
			printOptionOgNumber.TabIndex = 10;
			// 
			// printOptionOgZusammengefasst
			// 
			printOptionOgZusammengefasst.Dock = DockStyle.Fill;
			printOptionOgZusammengefasst.Font = new Font("Segoe UI", 9.5F);
			printOptionOgZusammengefasst.Location = new Point(0, 308);
			printOptionOgZusammengefasst.Margin = new Padding(0);
			printOptionOgZusammengefasst.Name = "printOptionOgZusammengefasst";
			printOptionOgZusammengefasst.Size = new Size(239, 118);
			printOptionOgZusammengefasst.TabIndex = 17;
			printOptionOgZusammengefasst.OgRestrictionChanged += printOptionOgZusammengefasst_OgRestrictionChanged;
			// 
			// TabPrintLvKostenschaetzung
			// 
			AutoScaleDimensions = new SizeF(7F, 15F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(tableLayoutPanelMain);
			Margin = new Padding(3, 3, 3, 3);
			Name = "TabPrintLvKostenschaetzung";
			Size = new Size(724, 539);
			tableLayoutPanelMain.ResumeLayout(false);
			tableLayoutPanelRightCol.ResumeLayout(false);
			groupBoxHeaderFooter.ResumeLayout(false);
			tableLayoutPanelHeaderFooter.ResumeLayout(false);
			tableLayoutPanelHeaderFooter.PerformLayout();
			groupBoxZusaetze.ResumeLayout(false);
			tableLayoutPanelZusaetze.ResumeLayout(false);
			tableLayoutPanelZusaetze.PerformLayout();
			tableLayoutPanelTableOfContent.ResumeLayout(false);
			tableLayoutPanelTableOfContent.PerformLayout();
			tableLayoutPanelMiddleCol.ResumeLayout(false);
			groupBoxContent.ResumeLayout(false);
			tableLayoutPanePrintOptionContent.ResumeLayout(false);
			tableLayoutPanePrintOptionContent.PerformLayout();
			tableLayoutPanelLeftCol.ResumeLayout(false);
			groupBoxPositionsdaten.ResumeLayout(false);
			tableLayoutPanelPositionDataKosten.ResumeLayout(false);
			tableLayoutPanelPositionDataKosten.PerformLayout();
			groupBoxPriceData.ResumeLayout(false);
			tableLayoutPanelPreisdaten.ResumeLayout(false);
			tableLayoutPanelPreisdaten.PerformLayout();
			ResumeLayout(false);
		}

		private TableLayoutPanel tableLayoutPanelMain;
		private TableLayoutPanel tableLayoutPanelLeftCol;
		private TableLayoutPanel tableLayoutPanelMiddleCol;
		private TableLayoutPanel tableLayoutPanelRightCol;
		private GroupBox groupBoxPositionsdaten;
		private TableLayoutPanel tableLayoutPanelPositionDataKosten;
		private CheckBox checkBoxAvgPreis;
		private CheckBox checkBoxDevPreis;
		private CheckBox checkBoxMinPreis;
		private CheckBox checkBoxMengen;
		private PrintOptionHgNumber printOptionHgNumber;
		private GroupBox groupBoxPriceData;
		private TableLayoutPanel tableLayoutPanelPreisdaten;
		private RadioButton radioButtonEinheitspreis;
		private RadioButton radioButtonBothPreise;
		private RadioButton radioButtonPositionspreise;
		private PrintOptionOgNumber printOptionOgNumber;
		private GroupBox groupBoxContent;
		private TableLayoutPanel tableLayoutPanePrintOptionContent;
		private RadioButton radioButtonCurrentVg;
		private RadioButton radioButtonAllContent;
		private GroupSelector groupSelector;
		private CheckBox checkBoxEinschraenken;
		private ComboBoxVariante comboBoxVariante;
		private PrintOptionNumbering printOptionNumbering;
		private GroupBox groupBoxZusaetze;
		private TableLayoutPanel tableLayoutPanelZusaetze;
		private TableLayoutPanel tableLayoutPanelTableOfContent;
		private RadioButton radioButtonTableOfContentsEnd;
		private RadioButton radioButtonTableOfContentsStart;
		private CheckBox checkBoxTableOfContentsUlg;
		private CheckBox checkBoxTableOfContents;
		private GroupBox groupBoxHeaderFooter;
		private TableLayoutPanel tableLayoutPanelHeaderFooter;
		private CheckBox checkBoxSpaltenueberschrift;
		private PrintOptionDate printOptionDate1;
		private PrintOptionOgZusammengefasst printOptionOgZusammengefasst;
		private CheckBox checkBoxPrintUnusedPos;
		/// <summary>
		/// Filled in SetForm, saved through SaveControl in SaveForm and reinitialised by ReInit.
		/// </summary>
		private ZusammenstellungControl _zusammenstellungControl;
		private CheckBox checkBoxHidePreisindex;
		private CheckBox checkBoxPreisbasis;
		private CheckBox checkBoxPrintPreisanteile;

		#endregion Component Designer generated code
	}
}
