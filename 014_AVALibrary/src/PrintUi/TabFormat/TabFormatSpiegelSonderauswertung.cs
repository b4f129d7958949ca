/*
 * Edits the print options held in a DruckParamsPositionSpiegelSonderauswertung: fonts, keyword
 * flags, the additional-position mark, start page, number separators, currency and position number
 * format. SetForm copies a parameter object into the controls, and SaveForm writes the controls
 * back into a parameter object, rejecting any other DruckParams type with an error. The
 * constructor adds a PositionNumberFormatControl row and a fill row to the designer's left column.
 * ApplyCustomDpiLayout rescales fixed rows from the logical constants below, but is held back
 * until those rows exist.
 */
using System;
using System.Drawing;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;
using LanbeVio.Reporting.Logics;
using LanbeVio.UiControls;
using LanbeVio.UiControls.FontDialog;
using AVALibrary.Localization.CurUi;
using AVALibrary.PrintUi.TabFormat.Components;
using AVALibrary.Properties;

namespace AVALibrary.PrintUi.TabFormat;

public partial class TabFormatSpiegelSonderauswertung : AvaUserControl, IPrintOptionsInterface
{
	/// <summary>
	/// Unscaled pixel sizes that ApplyCustomDpiLayout passes through DpiLayout; they equal the
	/// designer's row heights (90, 116, 60, 140, 260) and column width (32), so a layout change in
	/// the designer needs the matching constant changed too.
	/// </summary>
	public const int LogicalAmountSeparatorHeight = 90;
	public const int LogicalPriceSeparatorHeight = 116;
	public const int LogicalCurrencyHeight = 60;
	public const int LogicalTextOptionsHeight = 140;
	private const int LogicalFontOptionsHeight = 260;
	private const int LogicalZusatzpositionColumnWidth = 32;

	/// <summary>
	/// Wrappers built by InitFonts around _dp.FStandard and _dp.FPreis for the simple font view;
	/// SaveForm copies _fontPreis into the price-related fonts.
	/// </summary>
	private PrintFormatObject _fontStandard;
	private PrintFormatObject _fontPreis;

	private LanbeVio.DataControl _dc;

	private DruckParamsPositionSpiegelSonderauswertung _dp;

	private readonly PositionNumberFormatControl _positionNumberFormatControl;
	/// <summary>
	/// If ApplyCustomDpiLayout runs before the constructor has added its rows, it only sets
	/// _customDpiLayoutPending, and the constructor replays it once _layoutInitialized is true;
	/// otherwise row index 2 would not exist yet.
	/// </summary>
	private bool _layoutInitialized;
	private bool _customDpiLayoutPending;

	public bool FormIsLoading
	{
		get;
		set;
	}

	public TabFormatSpiegelSonderauswertung()
	{
		InitializeComponent();

		_positionNumberFormatControl = new PositionNumberFormatControl
		{
			Dock = System.Windows.Forms.DockStyle.Fill,
			Margin = System.Windows.Forms.Padding.Empty
		};
		// Third left-column row, index 2, sized to the control's required height;
		// UpdatePositionNumberFormatHeight refers to this index, so row order must not change.
		tableLayoutPanelLeftCol.RowCount++;
		tableLayoutPanelLeftCol.RowStyles.Add(
			new System.Windows.Forms.RowStyle(
				System.Windows.Forms.SizeType.Absolute,
				_positionNumberFormatControl.RequiredHeight));
		tableLayoutPanelLeftCol.Controls.Add(_positionNumberFormatControl, 0, 2);
		_positionNumberFormatControl.RequiredHeightChanged += (_, _) => UpdatePositionNumberFormatHeight();

		// Percent row that takes whatever height is left below the fixed rows.
		tableLayoutPanelLeftCol.RowCount++;
		tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100));
		// Re-centres the start-page row on every layout pass of its group box, so resizing or
		// rescaling keeps it centred.
		groupBoxStartseite.Layout += (_, _) => CenterStartPageControls();

		CaptureDesignerLayoutBaseline();
		_layoutInitialized = true;
		if (_customDpiLayoutPending)
			ApplyCustomDpiLayout();
	}

	protected override void ApplyCustomDpiLayout()
	{
		if (!_layoutInitialized)
		{
			_customDpiLayoutPending = true;
			return;
		}

		_customDpiLayoutPending = false;
		tableLayoutPanelLeftCol.RowStyles[0].Height = DpiLayout.ScaleHeight(LogicalFontOptionsHeight);
		tableLayoutPanelLeftCol.RowStyles[1].Height = DpiLayout.ScaleHeight(LogicalTextOptionsHeight);
		tableLayoutPanelTextFormat.ColumnStyles[1].Width = DpiLayout.ScaleWidth(LogicalZusatzpositionColumnWidth);
		UpdatePositionNumberFormatHeight();

		CenterStartPageControls();

		// The SizeType is set again with each height so these three rows stay fixed-size, while
		// row 3 keeps its designer Percent style and takes the rest.
		tableLayoutPanelRightCol.RowStyles[0].SizeType = System.Windows.Forms.SizeType.Absolute;
		tableLayoutPanelRightCol.RowStyles[0].Height = DpiLayout.ScaleHeight(LogicalAmountSeparatorHeight);
		tableLayoutPanelRightCol.RowStyles[1].SizeType = System.Windows.Forms.SizeType.Absolute;
		tableLayoutPanelRightCol.RowStyles[1].Height = DpiLayout.ScaleHeight(LogicalPriceSeparatorHeight);
		tableLayoutPanelRightCol.RowStyles[2].SizeType = System.Windows.Forms.SizeType.Absolute;
		tableLayoutPanelRightCol.RowStyles[2].Height = DpiLayout.ScaleHeight(LogicalCurrencyHeight);
	}

	/// <summary>
	/// Undocks the start-page table and places it by hand: vertically centred, with equal scaled
	/// margins left and right. At 100% scale with a client height of 55, top is (55 - 30) / 2 = 12
	/// by integer division; the width is clamped at 0 when the box is narrower than both margins.
	/// </summary>
	private void CenterStartPageControls()
	{
		tableLayoutPanelSeitenumbruch2.Dock = System.Windows.Forms.DockStyle.None;
		var leftMargin = DpiLayout.ScaleWidth(3);
		var height = DpiLayout.ScaleHeight(30);
		tableLayoutPanelSeitenumbruch2.SetBounds(
			leftMargin,
			(groupBoxStartseite.ClientSize.Height - height) / 2,
			Math.Max(0, groupBoxStartseite.ClientSize.Width - leftMargin * 2),
			height);
	}

	private void UpdatePositionNumberFormatHeight() =>
		_positionNumberFormatControl.ApplyRequiredHeight(tableLayoutPanelLeftCol, 2);

	public void SetForm(LanbeVio.DataControl dc, DruckParams dp, AvaError ae)
	{
		_dc = dc;

		_dp = dp as DruckParamsPositionSpiegelSonderauswertung;

		if (_dp == null)
		{
			ae.OnError("Tab Format", LanbeVio.DataTypes.Error.ErrorType.Error, Resources.Params_WrongParamLoaded);
			return;
		}

		// Raised while the controls are filled from _dp and lowered at the end.
		FormIsLoading = true;

		FontDialog = new AvaFontDialog(dc);

		checkBoxStichwortGrossbuchstaben.Checked = _dp.StichwortCapitalized;
		checkBoxUnderlineWesentliche.Checked = _dp.UnderlineWesentliche;
		textBoxZusatzpositionkennzeichen.Text = _dp.ZusatzpositionsKennzeichen;

		checkBoxPrintPospreisEventual.Checked = _dp.PrintPositionspreisEventual;

		InitFonts();

		fontControl.SetControl(_dc, _dc.ConfigPrg.UiP);

		// Assigning Text raises textBoxStartseite_TextChanged, which writes back into _dp, so _dp
		// must already be set here.
		textBoxStartseite.Text = _dp.Startseite.ToString();

		numberSeparatorControlMengen.SetControl(_dp.NfpMengen);
		numberSeparatorControlPreise.SetControl(_dp.NfpPreise);

		currencySelector.InitializeComboBox(new FormCurrencyEdit(_dc, LocalizationManager.GetCurrencyById(_dp.Currency)),
											true,
											new System.ComponentModel.ComponentResourceManager(typeof(TabPreisleisten)).GetString("ManageCurrencies"),
											LocalizationManager.GetCurrencyById(_dp.Currency));

		_positionNumberFormatControl.SetControl(
			_dp,
			new PosNumberPrintStructure(dc.Project.Positions, _dp.PrintOgUnited),
			dc.Project);

		FormIsLoading = false;
	}

	/// <summary>
	/// Only the fonts are rebuilt from the new parameters; checkboxes, separators, currency and
	/// start page keep their current values.
	/// </summary>
	public void ReInit(DruckParamsPositionSpiegelSonderauswertung dp)
	{
		_dp = dp;

		InitFonts();

		fontControl.SetControl(_dc, _dc.ConfigPrg.UiP);
	}

	private void InitFonts()
	{
		_fontStandard = new PrintFormatObject("Allgemein", _dp.FStandard);
		_fontPreis = new PrintFormatObject("Preise", _dp.FPreis);

		// Simple view: four entries, where Standard and Preis carry their font groups
		// (StandardFonts, PreisFonts) and use the wrapper objects.
		fontControl.InitFonts(new FontControl.PrintFormObjectUiCollection
		{
			new FontControl.PrintFormatObjectUi(1, _fontStandard, PrintFormatObject.FontType.Normal, _dp.StandardFonts)
				{Name = "Standard"},
			new FontControl.PrintFormatObjectUi(2, _dp.FPositionsnummer, PrintFormatObject.FontType.Normal)
				{Name = "Positionsnummer"},
			new FontControl.PrintFormatObjectUi(3, _dp.FStichwort, PrintFormatObject.FontType.Normal) {Name = "Stichwort"},
			new FontControl.PrintFormatObjectUi(4, _fontPreis, PrintFormatObject.FontType.Normal, _dp.PreisFonts)
				{Name = "Preis"}
		});

		// Advanced view: eight entries bound directly to the parameter object's fonts, so edits
		// there change _dp in place.
		fontControl.InitFontsAdvanced(new FontControl.PrintFormObjectUiCollection
		{
			new FontControl.PrintFormatObjectUi(1, _dp.FStandard, PrintFormatObject.FontType.Normal)
				{Name = "Standard"},
			new FontControl.PrintFormatObjectUi(2, _dp.FTitleOverview, PrintFormatObject.FontType.Normal)
				{Name = "Übersichtstitel"},
			new FontControl.PrintFormatObjectUi(3, _dp.FPositionsnummer, PrintFormatObject.FontType.Normal)
				{Name = "Positionsnummer"},
			new FontControl.PrintFormatObjectUi(4, _dp.FStichwort, PrintFormatObject.FontType.Normal)
				{Name = "Stichwort"},
			new FontControl.PrintFormatObjectUi(5, _dp.FMengeEinheit, PrintFormatObject.FontType.Normal)
				{Name = "Menge / Einheit"},
			new FontControl.PrintFormatObjectUi(6, _dp.FPreis, PrintFormatObject.FontType.Normal)
				{Name = "Preis"},
			new FontControl.PrintFormatObjectUi(7, _dp.FBestPreis, PrintFormatObject.FontType.Normal)
				{Name = "Bestpreis"},
			new FontControl.PrintFormatObjectUi(8, _dp.FMaxPreis, PrintFormatObject.FontType.Normal)
				{Name = "Höchstpreis"}
		});
	}

	public void SaveForm(DruckParams dp, AvaError ae)
	{
		_dp = dp as DruckParamsPositionSpiegelSonderauswertung;

		if (_dp == null)
		{
			ae.OnError("Tab Format", LanbeVio.DataTypes.Error.ErrorType.Error, Resources.Params_WrongParamLoaded);
			return;
		}

		_dp.StichwortCapitalized = checkBoxStichwortGrossbuchstaben.Checked;
		_dp.UnderlineWesentliche = checkBoxUnderlineWesentliche.Checked;
		_dp.ZusatzpositionsKennzeichen = textBoxZusatzpositionkennzeichen.Text;

		_dp.PrintPositionspreisEventual = checkBoxPrintPospreisEventual.Checked;
		_positionNumberFormatControl.SaveControl(_dp);

		// In simple mode, dependent fonts are derived only for a group that differs from the
		// configured DpPosSpiegel defaults. For example, a 10 pt standard font gives a 12 pt bold
		// overview title, and a changed price group makes the maximum price underlined dark red
		// and the best price bold dark green.
		if (fontControl.SimpleMode)
		{
			if (!DruckParams.IsEqual(_dc.Config.DpPosSpiegel.StandardFonts, _dp.StandardFonts))
				_dp.FTitleOverview.Font.FontValue = new Font(_dp.FStandard.Font.FontValue.FontFamily, _dp.FStandard.Font.FontValue.SizeInPoints + 2, FontStyle.Bold);

			if (!DruckParams.IsEqual(_dc.Config.DpPosSpiegel.PreisFonts, _dp.PreisFonts))
			{
				_dp.FPreis = new PrintFormatObject("Preis", _fontPreis);
				_dp.FMengeEinheit = new PrintFormatObject("Menge/Einheit", _fontPreis);
				_dp.FMaxPreis.Font.FontValue = new Font(_fontPreis.Font.FontValue, FontStyle.Underline);
				_dp.FBestPreis.Font = new Font(_fontPreis.Font.FontValue, FontStyle.Bold);
				_dp.FMaxPreis.HtmlColor = ColorTranslator.ToHtml(Color.DarkRed);
				_dp.FBestPreis.HtmlColor = ColorTranslator.ToHtml(Color.DarkGreen);
			}
		}

		numberSeparatorControlMengen.SaveControl(_dp.NfpMengen);
		numberSeparatorControlPreise.SaveControl(_dp.NfpPreise);

		_dp.Currency = currencySelector.Value.Kennzeichen;
		_dp.CurrencyPrint = currencySelector.Value.PrintAppearance;
	}

	/// <summary>
	/// TryParse writes straight into _dp.Startseite. On failure (empty, non-numeric or out of int
	/// range) it sets 0 and the text is reset to "1", which raises this handler again and stores 1.
	/// For example, typing "abc" first stores 0, then 1.
	/// </summary>
	private void textBoxStartseite_TextChanged(object sender, EventArgs e)
	{
		if (!int.TryParse(textBoxStartseite.Text, out _dp.Startseite))
			textBoxStartseite.Text = "1";
		else
			_dp.Startseite = Convert.ToInt32(textBoxStartseite.Text);
	}
}
