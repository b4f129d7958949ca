/*
 * A WinForms user control that edits the layout options of a bidder comparison printout held in a
 * DruckParamsPositionSpiegel. SetForm copies those parameters into fonts, text options, page-break
 * check boxes, the bidder order list, number separators, currency and a position-number control,
 * and SaveForm writes the control values back. Both use the shared _dp, _dc and the working font
 * objects, so SetForm must run before SaveForm or ReInit. Row heights are rebuilt for the current
 * DPI in ApplyCustomDpiLayout, and the page-break rows also depend on the highest position type
 * found while loading. PrintLayoutChanged is raised when a font changes or when the compact-layout
 * box is toggled outside loading.
 */
using LanbeVio;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Config.Datatypes;
using LanbeVio.Config.Output;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using LanbeVio.UiControls.FontDialog;
using AVALibrary.Localization.CurUi;
using AVALibrary.PrintUi.TabFormat.Components;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AVALibrary.PrintUi.TabFormat
{
    public class TabFormatSpiegel : AvaUserControl, IPrintOptionsInterface
    {
        /// <summary>
        /// Number of list rows the bidder order area is sized to show; GetBidderOrderHeight
        /// multiplies it by the list's item height.
        /// </summary>
        public const int BidderListVisibleRowCount = 8;
        public const int LogicalListItemHeight = 17;
        public const int LogicalListBoxChromeHeight = 4;
        public const int LogicalBidderOrderHeight =
            196;
        /// <summary>
        /// Unscaled row heights for the left and right columns; ApplyCustomDpiLayout passes each
        /// through DpiLayout.ScaleHeight before use.
        /// </summary>
        public const int LogicalAmountSeparatorHeight = 90;
        public const int LogicalPriceSeparatorHeight = 116;
        public const int LogicalCurrencyHeight = 60;
        public const int LogicalFontOptionsHeight =
            270;
        public const int LogicalTextOptionsHeight = 131;
        private DataControl _dc;
        /// <summary>
        /// Working font objects for the simple font mode, built in InitFonts from FStandard and
        /// FPreis; SaveForm reads _fontPreis to derive the other price fonts.
        /// </summary>
        private PrintFormatObject _fontStandard;
        private PrintFormatObject _fontPreis;
        /// <summary>
        /// Set by SetForm and ReInit, and replaced again by SaveForm with the instance it is given;
        /// stays null if the wrong parameter type was passed.
        /// </summary>
        private DruckParamsPositionSpiegel _dp;
        private readonly PositionNumberFormatControl _positionNumberFormatControl;
        /// <summary>
        /// Filled from the project's positions in SetForm; decides which of the HG, OG and LG
        /// page-break rows are shown.
        /// </summary>
        private LanbeVio.DataTypes.Pos.Enums.PosTyp _highestType = LanbeVio.DataTypes.Pos.Enums.PosTyp.None;
        #region Properties

        /// <summary>
        /// True while SetForm loads values, so the compact-layout handler does not report the
        /// loaded value as a user change; font changes are reported regardless.
        /// </summary>
        public bool FormIsLoading { get; set; }

        #endregion

        #region Delegates

        public event EventHandler PrintLayoutChanged;

        #endregion

        /// <summary>
        /// The position-number control is added in code as a third left-column row (index 2) with
        /// an absolute height taken from its RequiredHeight, and it re-applies that height whenever
        /// it reports a change.
        /// </summary>
        public TabFormatSpiegel()
        {
            InitializeComponent();
            _positionNumberFormatControl = new PositionNumberFormatControl
            {
                Dock = DockStyle.Fill
            };
            tableLayoutPanelLeftCol.RowCount++;
            tableLayoutPanelLeftCol.RowStyles.Add(
                new RowStyle(SizeType.Absolute,
                    _positionNumberFormatControl.RequiredHeight));
            tableLayoutPanelLeftCol.Controls.Add(
                _positionNumberFormatControl, 0, 2);
            _positionNumberFormatControl.RequiredHeightChanged +=
                (_, _) => UpdatePositionNumberFormatHeight();
            UpdatePositionNumberFormatHeight();
            // Runs after the extra row has been added, so that row is already part of the layout
            // when it is captured.
            CaptureDesignerLayoutBaseline();
            fontControl.ValueChanged += OnFontChanged;
            checkBoxCompactLayout.CheckedChanged += (_, _) =>
            {
                if (!FormIsLoading)
                {
                    PrintLayoutChanged?.Invoke(this, EventArgs.Empty);
                }
            };
        }

        /// <summary>
        /// Turns the designer's rows into absolute heights scaled for the current DPI; the left
        /// column's second row and the right column's third row were percent rows in the designer.
        /// </summary>
        protected override void ApplyCustomDpiLayout()
        {
            // The fields are still unset if this runs before the constructor has assigned them, so
            // nothing is laid out then.
            if (_positionNumberFormatControl == null ||
                tableLayoutPanelMain == null)
            {
                return;
            }

            tableLayoutPanelLeftCol.RowStyles[0].SizeType = SizeType.Absolute;
            tableLayoutPanelLeftCol.RowStyles[0].Height =
                DpiLayout.ScaleHeight(
                    LogicalFontOptionsHeight);
            tableLayoutPanelLeftCol.RowStyles[1].SizeType = SizeType.Absolute;
            tableLayoutPanelLeftCol.RowStyles[1].Height =
                DpiLayout.ScaleHeight(
                    LogicalTextOptionsHeight);

            UpdatePositionNumberFormatHeight();

            // The bidder order row uses measured pixel sizes from GetBidderOrderHeight, so it is
            // not passed through ScaleHeight again.
            tableLayoutPanelMiddleCol.RowStyles[2].SizeType =
                SizeType.Absolute;
            tableLayoutPanelMiddleCol.RowStyles[2].Height =
                GetBidderOrderHeight();

            tableLayoutPanelRightCol.RowStyles[0].SizeType = SizeType.Absolute;
            tableLayoutPanelRightCol.RowStyles[0].Height =
                DpiLayout.ScaleHeight(
                    LogicalAmountSeparatorHeight);
            tableLayoutPanelRightCol.RowStyles[1].SizeType = SizeType.Absolute;
            tableLayoutPanelRightCol.RowStyles[1].Height =
                DpiLayout.ScaleHeight(
                    LogicalPriceSeparatorHeight);
            tableLayoutPanelRightCol.RowStyles[2].SizeType = SizeType.Absolute;
            tableLayoutPanelRightCol.RowStyles[2].Height =
                DpiLayout.ScaleHeight(
                    LogicalCurrencyHeight);

            // Page-break rows depend on _highestType, which is only meaningful once SetForm has
            // loaded parameters.
            if (_dp != null)
            {
                SetLayoutPageBreak(_highestType == LanbeVio.DataTypes.Pos.Enums.PosTyp.Hg,
                    _highestType <= LanbeVio.DataTypes.Pos.Enums.PosTyp.Og,
                    _highestType <= LanbeVio.DataTypes.Pos.Enums.PosTyp.Lg);
            }
        }

        private void UpdatePositionNumberFormatHeight()
        {
            if (_positionNumberFormatControl == null ||
                tableLayoutPanelLeftCol == null)
            {
                return;
            }

            _positionNumberFormatControl.ApplyRequiredHeight(
                tableLayoutPanelLeftCol, 2);
        }

        /// <summary>
        /// Adds the group box margin, the group box chrome (its height minus its display area), the
        /// check box row, the list margins and a list tall enough for eight rows plus a 3D border
        /// at top and bottom. Example: ItemHeight 13 and a Border3DSize.Height of 2 give 8*13+4 =
        /// 108 for the list.
        /// </summary>
        private int GetBidderOrderHeight()
        {
            var borderWidth = groupBox1.Height - groupBox1.DisplayRectangle.Height;
            var listBoxHeight = (BidderListVisibleRowCount * listBoxSort.ItemHeight)
                + SystemInformation.Border3DSize.Height * 2;
            var sortControlsHeight =
                (int)Math.Round(tableLayoutPanelSortControl.RowStyles[0].Height);

            return groupBox1.Margin.Vertical
                   + borderWidth
                   + sortControlsHeight
                   + listBoxSort.Margin.Vertical
                   + listBoxHeight;
        }

        private void OnFontChanged(object sender, EventArgs e)
        {
            PrintLayoutChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// On a wrong parameter type it logs a warning and returns before touching any control.
        /// Otherwise the order matters: _dp must be set before InitFonts, the page-break rows are
        /// laid out before their check boxes are filled, and FormIsLoading is cleared only at the
        /// end.
        /// </summary>
        public void SetForm(DataControl dc, DruckParams dp, LanbeVio.DataTypes.Error.AvaError ae)
        {
            _dc = dc;

            _dp = dp as DruckParamsPositionSpiegel;
            if (_dp == null)
            {
                ae.OnError(Application.ProductName, LanbeVio.DataTypes.Error.ErrorType.Warning,
                    AVALibrary.Properties.Resources.Params_WrongParamLoaded);
                return;
            }
            FormIsLoading = true;
            SetSettingSpecificTexts();

            // With a group restriction the highest position type comes from that group's index;
            // without one an empty string is passed.
            var pos = dc.Project.GetPosIndexFromString(
                _dp.PosRestrictionEnabled ? _dp.PosRestrictionGroupIndex : "", ae);
            dc.Project.Positions.SetHighestPosTyp(pos, ref _highestType);

            // The font dialog is created from the data control and must exist before the font
            // control is set up.
            FontDialog = new AvaFontDialog(dc);
            InitFonts();
            fontControl.SetControl(_dc, _dc.ConfigPrg.UiP);

            checkBoxStichwortGrossbuchstaben.Checked =
                _dp.StichwortCapitalized;
            checkBoxUnderlineWesentliche.Checked =
                _dp.UnderlineWesentliche;
            textBoxZusatzpositionkennzeichen.Text =
                _dp.ZusatzpositionsKennzeichen;
            checkBoxPrintPospreisEventual.Checked =
                _dp.PrintPositionspreisEventual;

            SetLayoutPageBreak(
                _highestType == LanbeVio.DataTypes.Pos.Enums.PosTyp.Hg
                , _highestType <= LanbeVio.DataTypes.Pos.Enums.PosTyp.Og
                , _highestType <= LanbeVio.DataTypes.Pos.Enums.PosTyp.Lg);
            checkBoxGeschuetzterSeitenumbruch.Checked =
                _dp.PrintFormatUmbruch != PrintEnums.PrintFormatGeschuetzterUmbruch.None;
            checkBoxPageBreakHg.Checked = _dp.PageBreakHg;
            checkBoxPageBreakOg.Checked = _dp.PageBreakOg;
            checkBoxPageBreakLg.Checked = _dp.PageBreakLg;
            checkBoxPageBreakUlg.Checked = _dp.PageBreakUlg;
            checkBoxPageBreakEndzusammenstellung.Checked =
                _dp.SettingsEndZus.PageBreakEndZusammenstellung;

            // Raises no PrintLayoutChanged because FormIsLoading is still true here.
            checkBoxCompactLayout.Checked = _dp.CompactLayout;
            UpdateControls(dc);

            // Setting this first fires the enable handler when the value differs from the
            // unchecked designer default, so the list and buttons match before the list is filled.
            checkBoxCustomBieterDisplaySortOrder.Checked = _dp.CustomBieterDisplaySortOrder;
            ApplySavedSortOrder();

            numberSeparatorControlMengen.SetControl(_dp.NfpMengen);
            numberSeparatorControlPreise.SetControl(_dp.NfpPreise);
            // The currency dialog is preset to the saved currency, and the label for managing
            // currencies is read from the TabPreisleisten resources.
            currencySelector.InitializeComboBox(
                new FormCurrencyEdit(_dc,
                    LocalizationManager.GetCurrencyById(_dp.Currency)), true,
                new System.ComponentModel.ComponentResourceManager(typeof(TabPreisleisten)).GetString("ManageCurrencies"),
                LocalizationManager.GetCurrencyById(_dp.Currency));
            // The numbering structure is built from the project's positions and the PrintOgUnited
            // flag of the loaded parameters.
            _positionNumberFormatControl.SetControl(_dp,
                new LanbeVio.Reporting.Logics.PosNumberPrintStructure(dc.Project.Positions, _dp.PrintOgUnited),
                dc.Project);
            FormIsLoading = false;
        }
        /// <summary>
        /// Swaps the parameters and rebuilds only the fonts; every other control keeps its current
        /// value. Needs _dc from an earlier SetForm.
        /// </summary>
        public void ReInit(DruckParamsPositionSpiegel dp)
        {
            _dp = dp;
            InitFonts();
            fontControl.SetControl(_dc, _dc.ConfigPrg.UiP);
        }
        /// <summary>
        /// The simple list shows five entries, where Standard and Preis wrap the working copies and
        /// carry the StandardFonts and PreisFonts groups. The advanced list shows nine entries
        /// bound directly to the parameter fonts.
        /// </summary>
        private void InitFonts()
        {
            _fontStandard = new PrintFormatObject("Allgemein", _dp.FStandard);
            _fontPreis = new PrintFormatObject("Preise", _dp.FPreis);

            fontControl.InitFonts(new FontControl.PrintFormObjectUiCollection
            {
                new FontControl.PrintFormatObjectUi(1, _fontStandard, PrintFormatObject.FontType.Normal, _dp.StandardFonts)
                {
                    Name = "Standard"
                }
                , new FontControl.PrintFormatObjectUi(2, _dp.FPositionsnummer, PrintFormatObject.FontType.Normal)
                {
                    Name = "Positionsnummer"
                }
                , new FontControl.PrintFormatObjectUi(3, _dp.FStichwort, PrintFormatObject.FontType.Normal)
                {
                    Name = "Stichwort"
                }
                , new FontControl.PrintFormatObjectUi(4, _dp.FLangtext, PrintFormatObject.FontType.Normal)
                {
                    Name = "Langtext"
                }
                , new FontControl.PrintFormatObjectUi(5, _fontPreis, PrintFormatObject.FontType.Normal, _dp.PreisFonts)
                {
                    Name

                        =
                        "Preis"
                }
            });
            fontControl.InitFontsAdvanced(new FontControl.PrintFormObjectUiCollection
            {
                new FontControl.PrintFormatObjectUi(1, _dp.FStandard, PrintFormatObject.FontType.Normal)
                {
                    Name = "Standard"
                }
                , new FontControl.PrintFormatObjectUi(2, _dp.FTitleOverview, PrintFormatObject.FontType.Normal)
                {
                    Name

                        =
                        "Übersichtstitel"
                }
                , new FontControl.PrintFormatObjectUi(3, _dp.FPositionsnummer, PrintFormatObject.FontType.Normal)
                {
                    Name = "Positionsnummer"
                }
                , new FontControl.PrintFormatObjectUi(4, _dp.FStichwort, PrintFormatObject.FontType.Normal)
                {
                    Name = "Stichwort"
                }
                , new FontControl.PrintFormatObjectUi(5, _dp.FMengeEinheit, PrintFormatObject.FontType.Normal)
                {
                    Name = "Menge / Einheit"
                }
                , new FontControl.PrintFormatObjectUi(6, _dp.FLangtext, PrintFormatObject.FontType.Normal)
                {
                    Name = "Langtext"
                }
                , new FontControl.PrintFormatObjectUi(7, _dp.FPreis, PrintFormatObject.FontType.Normal)
                {
                    Name = "Preis"
                }
                , new FontControl.PrintFormatObjectUi(8, _dp.FBestPreis, PrintFormatObject.FontType.Normal)
                {
                    Name

                        =
                        "Bestpreis"
                }
                , new FontControl.PrintFormatObjectUi(9, _dp.FMaxPreis, PrintFormatObject.FontType.Normal)
                {
                    Name =
                        "Höchstpreis"
                }
            });
        }

        /// <summary>
        /// Fills the page-break check box captions from one resource pattern with the short names
        /// of each group level.
        /// </summary>
        private void SetSettingSpecificTexts()
        {
            checkBoxPageBreakHg.Text = string.Format(AVALibrary.Properties.Resources.Print_PageBreakAtXx, LanbeVio.VersionSpecific.HgShort);
            checkBoxPageBreakOg.Text = string.Format(AVALibrary.Properties.Resources.Print_PageBreakAtXx, LanbeVio.VersionSpecific.OgShort);
            checkBoxPageBreakLg.Text = string.Format(AVALibrary.Properties.Resources.Print_PageBreakAtXx, LanbeVio.VersionSpecific.LgShort);
            checkBoxPageBreakUlg.Text = string.Format(AVALibrary.Properties.Resources.Print_PageBreakAtXx, LanbeVio.VersionSpecific.UlgShort);
        }

        #region Methods

        /// <summary>
        /// Rebinds _dp to the given instance before writing, so later calls use it. Uses _dc and
        /// _fontPreis, so SetForm must have run earlier.
        /// </summary>
        public void SaveForm(DruckParams dp, LanbeVio.DataTypes.Error.AvaError ae)
        {
            _dp = dp as DruckParamsPositionSpiegel;
            if (_dp == null)
            {
                ae.OnError("Tab Format", LanbeVio.DataTypes.Error.ErrorType.Warning,
                    AVALibrary.Properties.Resources.Params_WrongParamLoaded);
                return;
            }

            _dp.StichwortCapitalized
                = checkBoxStichwortGrossbuchstaben.Checked;
            _dp.UnderlineWesentliche
                = checkBoxUnderlineWesentliche.Checked;
            _dp.ZusatzpositionsKennzeichen
                = textBoxZusatzpositionkennzeichen.Text;
            _dp.PrintPositionspreisEventual
                = checkBoxPrintPospreisEventual.Checked;

            _positionNumberFormatControl.SaveControl(_dp);

            // Loading treats any non-None value as checked, so a stored value other than None or
            // WholePosition is saved back as WholePosition.
            _dp.PrintFormatUmbruch
                = checkBoxGeschuetzterSeitenumbruch.Checked
                ? PrintEnums.PrintFormatGeschuetzterUmbruch.WholePosition
                : PrintEnums.PrintFormatGeschuetzterUmbruch.None;
            _dp.PageBreakHg = checkBoxPageBreakHg.Checked;
            _dp.PageBreakOg = checkBoxPageBreakOg.Checked;
            _dp.PageBreakLg = checkBoxPageBreakLg.Checked;
            _dp.PageBreakUlg = checkBoxPageBreakUlg.Checked;
            _dp.SettingsEndZus.PageBreakEndZusammenstellung =
                checkBoxPageBreakEndzusammenstellung.Checked;

            _dp.CompactLayout = checkBoxCompactLayout.Checked;

            // In simple mode, fonts that the simple list does not show are derived only when a
            // font group differs from the configured default.
            if (fontControl.SimpleMode)
            {
                if (!DruckParams.IsEqual(_dc.Config.DpPosSpiegel.StandardFonts, _dp.StandardFonts))
                {
                    // The overview title gets the standard family at 2 points larger and bold;
                    // example: a 10 pt standard font gives a 12 pt bold title.
                    _dp.FTitleOverview.Font.FontValue = new Font(_dp.FStandard.Font.FontValue.FontFamily,
                        _dp.FStandard.Font.FontValue.SizeInPoints + 2, FontStyle.Bold);
                }

                if (!DruckParams.IsEqual(_dc.Config.DpPosSpiegel.PreisFonts, _dp.PreisFonts))
                {
                    // Price and quantity fonts are rebuilt from the simple price font, the maximum
                    // price gets it underlined in dark red and the best price gets it bold in dark
                    // green.
                    _dp.FPreis = new PrintFormatObject("Preis", _fontPreis);
                    _dp.FMengeEinheit = new PrintFormatObject("Menge/Einheit", _fontPreis);
                    _dp.FMaxPreis.Font.FontValue = new Font(_fontPreis.Font.FontValue, FontStyle.Underline);
                    _dp.FBestPreis.Font = new Font(_fontPreis.Font.FontValue, FontStyle.Bold);
                    _dp.FMaxPreis.HtmlColor = ColorTranslator.ToHtml(Color.DarkRed);
                    _dp.FBestPreis.HtmlColor = ColorTranslator.ToHtml(Color.DarkGreen);
                }
            }

            _dp.CustomBieterDisplaySortOrder = checkBoxCustomBieterDisplaySortOrder.Checked;
            // The list order is stored even when the custom order box is unchecked.
            _dp.BieterDisplayCustomSortOrder = GetSortRank();

            numberSeparatorControlMengen.SaveControl(_dp.NfpMengen);
            numberSeparatorControlPreise.SaveControl(_dp.NfpPreise);

            _dp.Currency = currencySelector.Value.Kennzeichen;
            _dp.CurrencyPrint = currencySelector.Value.PrintAppearance;
        }

        #endregion

        #region Util

        /// <summary>
        /// The HG and OG page-break boxes can only be ticked when the project has more than one
        /// group at that level.
        /// </summary>
        void UpdateControls(DataControl dc)
        {
            checkBoxPageBreakHg.Enabled = dc.Project.Hauptgruppen.Count > 1;
            checkBoxPageBreakOg.Enabled = dc.Project.Obergruppen.Count > 1;
        }

        /// <summary>
        /// Resets every page-break row to its baseline, hides the HG, OG and LG rows that do not
        /// apply by setting them to zero, then sizes the middle column's first row to the sum plus
        /// a scaled 30. Example: with six baseline rows of 26 and the LG row hidden, the sum is 130
        /// and the row becomes 130 plus ScaleHeight(30).
        /// </summary>
        private void SetLayoutPageBreak(bool setHg, bool setOg, bool setLg)
        {
            for (var index = 0; index < tableLayoutPanelPageBreak.RowStyles.Count; index++)
            {
                tableLayoutPanelPageBreak.RowStyles[index].Height =
                    DpiLayout.GetTableLayoutRowBaselineHeight(
                        tableLayoutPanelPageBreak, index);
            }

            SetPageBreakControl(checkBoxPageBreakHg, 1, setHg);
            SetPageBreakControl(checkBoxPageBreakOg, 2, setOg);
            SetPageBreakControl(checkBoxPageBreakLg, 3, setLg);

            var height = 0;
            foreach (RowStyle row in tableLayoutPanelPageBreak.RowStyles)
            {
                height += (int)row.Height;
            }

            tableLayoutPanelMiddleCol.RowStyles[0].Height = height + DpiLayout.ScaleHeight(30);
        }

        /// <summary>
        /// The row index must match the row the designer placed the check box in (HG 1, OG 2, LG
        /// 3); a hidden row gets height 0 so the rows below move up.
        /// </summary>
        private void SetPageBreakControl(Control control, int row, bool visible)
        {
            control.Visible = visible;
            tableLayoutPanelPageBreak.RowStyles[row].Height =
                visible ? DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanelPageBreak, row) : 0;
        }
        /// <summary>
        /// Does nothing when no item is selected (-1) or the first item is selected. The moved item
        /// stays selected, so repeated clicks keep moving it; example: index 3 goes to 2.
        /// </summary>
        private static void MoveSelectedItemUp(ListBox listBox)
        {
            int index = listBox.SelectedIndex;
            if (index <= 0 || index >= listBox.Items.Count)
            {
                return;
            }
            listBox.BeginUpdate();
            try
            {
                object item = listBox.Items[index];
                listBox.Items.RemoveAt(index);
                listBox.Items.Insert(index - 1, item);
                listBox.SelectedIndex = index - 1;
            }
            finally
            {
                listBox.EndUpdate();
            }
        }

        /// <summary>
        /// Does nothing when no item is selected or the last item is selected; otherwise the item
        /// and its selection move one place down.
        /// </summary>
        private static void MoveSelectedItemDown(ListBox listBox)
        {
            int index = listBox.SelectedIndex;
            if (index < 0 || index >= listBox.Items.Count - 1)
            {
                return;
            }
            listBox.BeginUpdate();
            try
            {
                object item = listBox.Items[index];
                listBox.Items.RemoveAt(index);
                listBox.Items.Insert(index + 1, item);
                listBox.SelectedIndex = index + 1;
            }
            finally
            {
                listBox.EndUpdate();
            }
        }
        /// <summary>
        /// Returns the bidder numbers in the list's current order and skips entries that are not
        /// BieterSpiegel; an empty list gives an empty result.
        /// </summary>
        private List<int> GetSortRank()
        {
            List<int> ret = new List<int>();

            foreach (var item in listBoxSort.Items)
            {
                if (item is BieterSpiegel bieter)
                {
                    ret.Add(bieter.BieterNumber);
                }
            }

            return ret;
        }

        /// <summary>
        /// Saved numbers come first, restricted to active bidders, then any active bidders missing
        /// from the saved order follow in dictionary order. Example: saved [3, 1] with active
        /// bidders 1, 2 and 3 gives 3, 1, 2. A null or empty saved order lists all active bidders
        /// in dictionary order.
        /// </summary>
        private void ApplySavedSortOrder()
        {
            var savedOrder = _dp.BieterDisplayCustomSortOrder;

            if (savedOrder != null && savedOrder.Count > 0)
            {
                var dictBieter = _dc.Project.Spiegel.BieterDictionary.Values
                    .Where(b => b.IsActive)
                    .ToDictionary(b => b.BieterNumber, b => b);

                listBoxSort.Items.Clear();

                foreach (int number in _dp.BieterDisplayCustomSortOrder)
                {
                    if (dictBieter.TryGetValue(number, out var bieter))
                    {
                        listBoxSort.Items.Add(bieter);
                    }
                }

                var seen = new HashSet<int>(_dp.BieterDisplayCustomSortOrder);
                foreach (var bieter in dictBieter.Values)
                {
                    if (!seen.Contains(bieter.BieterNumber))
                    {
                        listBoxSort.Items.Add(bieter);
                    }
                }

            }
            else
            {
                listBoxSort.Items.Clear();
                foreach (var bieter in _dc.Project.Spiegel.BieterDictionary.Values
                    .Where(b => b.IsActive))
                {
                    listBoxSort.Items.Add(bieter);
                }
            }
        }

        private void buttonSortUp_Click(object sender, EventArgs e)
        {
            MoveSelectedItemUp(listBoxSort);
        }

        private void buttonSortDown_Click(object sender, EventArgs e)
        {
            MoveSelectedItemDown(listBoxSort);
        }
        /// <summary>
        /// Starts a move drag of the selected bidder on mouse down; with no selection no drag
        /// starts.
        /// </summary>
        private void listBoxSort_MouseDown(object sender, MouseEventArgs e)
        {
            if (listBoxSort.SelectedItem == null) return;
            listBoxSort.DoDragDrop(listBoxSort.SelectedItem, DragDropEffects.Move);
        }

        /// <summary>
        /// Accepts every drag over the list as a move; the drop handler filters by data type.
        /// </summary>
        private void listBoxSort_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Drop coordinates are in screen space and are converted to list coordinates. A drop below
        /// the last item gives -1, which becomes the last index; example: with four items the
        /// bidder is reinserted at index 3. Data that is not a BieterSpiegel is ignored.
        /// </summary>
        private void listBoxSort_DragDrop(object sender, DragEventArgs e)
        {
            Point point = listBoxSort.PointToClient(new Point(e.X, e.Y));
            int index = listBoxSort.IndexFromPoint(point);
            if (index < 0) index = listBoxSort.Items.Count - 1;

            object data = e.Data?.GetData(typeof(BieterSpiegel));
            if (data == null)
                return;
            listBoxSort.Items.Remove(data);
            listBoxSort.Items.Insert(index, data);
        }
        /// <summary>
        /// The list and both move buttons start disabled in the designer and are enabled only while
        /// a custom order is chosen.
        /// </summary>
        private void CheckBoxDisplaySortReihenfolgeCheckedChanged(object sender, EventArgs e)
        {
            var enabled = checkBoxCustomBieterDisplaySortOrder.Checked;
            listBoxSort.Enabled = enabled;
            buttonSortUp.Enabled = enabled;
            buttonSortDown.Enabled = enabled;
        }
        #endregion

        #region Designer

        private IContainer components;
        private GroupBox groupBoxTextFormat;
        private Label label1;
        /// <summary>
        /// Limited by the designer to a single character.
        /// </summary>
        private SydanixTextBox textBoxZusatzpositionkennzeichen;
        private CheckBox checkBoxStichwortGrossbuchstaben;
        private GroupBox groupBoxPageBreak;
        private CheckBox checkBoxPageBreakLg;
        private CheckBox checkBoxPageBreakOg;
        private CheckBox checkBoxPageBreakHg;
        private CheckBox checkBoxGeschuetzterSeitenumbruch;
        private CheckBox checkBoxPageBreakUlg;
        private TableLayoutPanel tableLayoutPanelPageBreak;
        private TableLayoutPanel tableLayoutPanelMain;
        private TableLayoutPanel tableLayoutPanelMiddleCol;
        private TableLayoutPanel tableLayoutPanelLeftCol;
        private TableLayoutPanel tableLayoutPanelTextFormat;
        private TableLayoutPanel tableLayoutPanelRightCol;
        private CheckBox checkBoxPageBreakEndzusammenstellung;
        private CheckBox checkBoxUnderlineWesentliche;
        private CheckBox checkBoxPrintPospreisEventual;
        private FontControl fontControl;
        private GroupBox groupBox2;
        private CheckBox checkBoxCompactLayout;
        private NumberSeparatorControl numberSeparatorControlMengen;
        private GroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanelSortControl;
        private AvaButton buttonSortUp;
        private AvaButton buttonSortDown;
        /// <summary>
        /// Holds BieterSpiegel objects; their order is what SaveForm stores as the custom bidder
        /// order.
        /// </summary>
        private ListBox listBoxSort;
        private CheckBox checkBoxCustomBieterDisplaySortOrder;
        private GroupBox groupBoxCurrency;
        private CurrencySelector currencySelector;
        private NumberSeparatorControl numberSeparatorControlPreise;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The page-break table has six 26-pixel rows with HG, OG and LG in rows 1
        /// to 3, which SetPageBreakControl relies on. Several of these heights are replaced at run
        /// time by ApplyCustomDpiLayout and SetLayoutPageBreak.
        /// </summary>
        private void InitializeComponent()
        {
            groupBoxTextFormat = new GroupBox();
            fontControl = new FontControl();
            label1 = new Label();
            textBoxZusatzpositionkennzeichen = new SydanixTextBox();
            checkBoxStichwortGrossbuchstaben = new CheckBox();
            groupBoxPageBreak = new GroupBox();
            tableLayoutPanelPageBreak = new TableLayoutPanel();
            checkBoxPageBreakEndzusammenstellung = new CheckBox();
            checkBoxPageBreakUlg = new CheckBox();
            checkBoxGeschuetzterSeitenumbruch = new CheckBox();
            checkBoxPageBreakLg = new CheckBox();
            checkBoxPageBreakHg = new CheckBox();
            checkBoxPageBreakOg = new CheckBox();
            tableLayoutPanelMain = new TableLayoutPanel();
            tableLayoutPanelMiddleCol = new TableLayoutPanel();
            groupBox2 = new GroupBox();
            checkBoxCompactLayout = new CheckBox();
            groupBox1 = new GroupBox();
            tableLayoutPanelSortControl = new TableLayoutPanel();
            checkBoxCustomBieterDisplaySortOrder = new CheckBox();
            buttonSortUp = new AvaButton();
            buttonSortDown = new AvaButton();
            listBoxSort = new ListBox();
            tableLayoutPanelLeftCol = new TableLayoutPanel();
            tableLayoutPanelTextFormat = new TableLayoutPanel();
            checkBoxUnderlineWesentliche = new CheckBox();
            checkBoxPrintPospreisEventual = new CheckBox();
            tableLayoutPanelRightCol = new TableLayoutPanel();
            numberSeparatorControlPreise = new NumberSeparatorControl();
            numberSeparatorControlMengen = new NumberSeparatorControl();
            groupBoxCurrency = new GroupBox();
            currencySelector = new CurrencySelector();
            groupBoxTextFormat.SuspendLayout();
            groupBoxPageBreak.SuspendLayout();
            tableLayoutPanelPageBreak.SuspendLayout();
            tableLayoutPanelMain.SuspendLayout();
            tableLayoutPanelMiddleCol.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox1.SuspendLayout();
            tableLayoutPanelSortControl.SuspendLayout();
            tableLayoutPanelLeftCol.SuspendLayout();
            tableLayoutPanelTextFormat.SuspendLayout();
            tableLayoutPanelRightCol.SuspendLayout();
            groupBoxCurrency.SuspendLayout();
            SuspendLayout();
            // 
            // groupBoxTextFormat
            // 
            groupBoxTextFormat.Controls.Add(fontControl);
            groupBoxTextFormat.Dock = DockStyle.Fill;
            groupBoxTextFormat.ForeColor = SystemColors.ControlText;
            groupBoxTextFormat.Location = new Point(0, 0);
            groupBoxTextFormat.Margin = new Padding(0);
            groupBoxTextFormat.Name = "groupBoxTextFormat";
            groupBoxTextFormat.Padding = new Padding(0);
            groupBoxTextFormat.Size = new Size(233, 300);
            groupBoxTextFormat.TabIndex = 23;
            groupBoxTextFormat.TabStop = false;
            groupBoxTextFormat.Text = "Textformatierung";
            // 
            // fontControl
            // 
            fontControl.Dock = DockStyle.Fill;
            fontControl.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            fontControl.Location = new Point(0, 15);
            fontControl.Margin = new Padding(3);
            fontControl.Name = "fontControl";
            fontControl.Size = new Size(233, 285);
            fontControl.TabIndex = 0;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = DockStyle.Fill;
            label1.ForeColor = SystemColors.ControlText;
            label1.Location = new Point(3, 103);
            label1.Margin = new Padding(3, 2, 2, 2);
            label1.Name = "label1";
            label1.Size = new Size(200, 31);
            label1.TabIndex = 16;
            label1.Text = "Zusatzpositionkennzeichen";
            // 
            // textBoxZusatzpositionkennzeichen
            // 
            textBoxZusatzpositionkennzeichen.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxZusatzpositionkennzeichen.ReadOnly = false;
            textBoxZusatzpositionkennzeichen.TabStop = true;
            textBoxZusatzpositionkennzeichen.Location = new Point(208, 103);
            textBoxZusatzpositionkennzeichen.Margin = new Padding(3, 2, 2, 2);
            textBoxZusatzpositionkennzeichen.MaxLength = 1;
            textBoxZusatzpositionkennzeichen.Name = "textBoxZusatzpositionkennzeichen";
            textBoxZusatzpositionkennzeichen.TabIndex = 15;
            textBoxZusatzpositionkennzeichen.Text = "Z";
            // 
            // checkBoxStichwortGrossbuchstaben
            // 
            checkBoxStichwortGrossbuchstaben.AutoSize = true;
            checkBoxStichwortGrossbuchstaben.Checked = true;
            checkBoxStichwortGrossbuchstaben.CheckState = CheckState.Checked;
            checkBoxStichwortGrossbuchstaben.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxStichwortGrossbuchstaben.ForeColor = SystemColors.ControlText;
            checkBoxStichwortGrossbuchstaben.Location = new Point(3, 2);
            checkBoxStichwortGrossbuchstaben.Margin = new Padding(3, 0, 2, 0);
            checkBoxStichwortGrossbuchstaben.Name = "checkBoxStichwortGrossbuchstaben";
            checkBoxStichwortGrossbuchstaben.Size = new Size(200, 19);
            checkBoxStichwortGrossbuchstaben.TabIndex = 4;
            checkBoxStichwortGrossbuchstaben.Text = "Stichwort in Großbuchstaben";
            checkBoxStichwortGrossbuchstaben.UseVisualStyleBackColor = true;
            // 
            // groupBoxPageBreak
            // 
            groupBoxPageBreak.Controls.Add(tableLayoutPanelPageBreak);
            groupBoxPageBreak.Dock = DockStyle.Fill;
            groupBoxPageBreak.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            groupBoxPageBreak.ForeColor = SystemColors.ControlText;
            groupBoxPageBreak.Location = new Point(0, 0);
            groupBoxPageBreak.Margin = new Padding(0);
            groupBoxPageBreak.Name = "groupBoxPageBreak";
            groupBoxPageBreak.Padding = new Padding(0);
            groupBoxPageBreak.Size = new Size(233, 154);
            groupBoxPageBreak.TabIndex = 22;
            groupBoxPageBreak.TabStop = false;
            groupBoxPageBreak.Text = "Seitenumbruch";
            // 
            // tableLayoutPanelPageBreak
            // 
            tableLayoutPanelPageBreak.ColumnCount = 1;
            tableLayoutPanelPageBreak.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelPageBreak.Controls.Add(checkBoxPageBreakEndzusammenstellung, 0, 5);
            tableLayoutPanelPageBreak.Controls.Add(checkBoxPageBreakUlg, 0, 4);
            tableLayoutPanelPageBreak.Controls.Add(checkBoxGeschuetzterSeitenumbruch, 0, 0);
            tableLayoutPanelPageBreak.Controls.Add(checkBoxPageBreakLg, 0, 3);
            tableLayoutPanelPageBreak.Controls.Add(checkBoxPageBreakHg, 0, 1);
            tableLayoutPanelPageBreak.Controls.Add(checkBoxPageBreakOg, 0, 2);
            tableLayoutPanelPageBreak.Dock = DockStyle.Fill;
            tableLayoutPanelPageBreak.Location = new Point(0, 16);
            tableLayoutPanelPageBreak.Name = "tableLayoutPanelPageBreak";
            tableLayoutPanelPageBreak.RowCount = 6;
            tableLayoutPanelPageBreak.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelPageBreak.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelPageBreak.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelPageBreak.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelPageBreak.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelPageBreak.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelPageBreak.Size = new Size(233, 138);
            tableLayoutPanelPageBreak.TabIndex = 0;
            // 
            // checkBoxPageBreakEndzusammenstellung
            // 
            checkBoxPageBreakEndzusammenstellung.AutoSize = true;
            checkBoxPageBreakEndzusammenstellung.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxPageBreakEndzusammenstellung.ForeColor = SystemColors.ControlText;
            checkBoxPageBreakEndzusammenstellung.Location = new Point(3, 117);
            checkBoxPageBreakEndzusammenstellung.Margin = new Padding(3, 0, 2, 0);
            checkBoxPageBreakEndzusammenstellung.Name = "checkBoxPageBreakEndzusammenstellung";
            checkBoxPageBreakEndzusammenstellung.Size = new Size(228, 19);
            checkBoxPageBreakEndzusammenstellung.TabIndex = 15;
            checkBoxPageBreakEndzusammenstellung.Text = "Sv. b. End-Zusammenstellung";
            checkBoxPageBreakEndzusammenstellung.UseVisualStyleBackColor = true;
            // 
            // checkBoxPageBreakUlg
            // 
            checkBoxPageBreakUlg.AutoSize = true;
            checkBoxPageBreakUlg.ForeColor = SystemColors.ControlText;
            checkBoxPageBreakUlg.Location = new Point(3, 94);
            checkBoxPageBreakUlg.Margin = new Padding(3, 0, 2, 0);
            checkBoxPageBreakUlg.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxPageBreakUlg.Name = "checkBoxPageBreakUlg";
            checkBoxPageBreakUlg.Size = new Size(151, 19);
            checkBoxPageBreakUlg.TabIndex = 14;
            checkBoxPageBreakUlg.Text = "Seitenvorschub bei ULG";
            checkBoxPageBreakUlg.UseVisualStyleBackColor = true;
            // 
            // checkBoxGeschuetzterSeitenumbruch
            // 
            checkBoxGeschuetzterSeitenumbruch.AutoSize = true;
            checkBoxGeschuetzterSeitenumbruch.Checked = true;
            checkBoxGeschuetzterSeitenumbruch.CheckState = CheckState.Checked;
            checkBoxGeschuetzterSeitenumbruch.ForeColor = SystemColors.ControlText;
            checkBoxGeschuetzterSeitenumbruch.Location = new Point(3, 2);
            checkBoxGeschuetzterSeitenumbruch.Margin = new Padding(3, 0, 2, 0);
            checkBoxGeschuetzterSeitenumbruch.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxGeschuetzterSeitenumbruch.Name = "checkBoxGeschuetzterSeitenumbruch";
            checkBoxGeschuetzterSeitenumbruch.Size = new Size(172, 19);
            checkBoxGeschuetzterSeitenumbruch.TabIndex = 4;
            checkBoxGeschuetzterSeitenumbruch.Text = "Geschützter Seitenumbruch";
            checkBoxGeschuetzterSeitenumbruch.UseVisualStyleBackColor = true;
            // 
            // checkBoxPageBreakLg
            // 
            checkBoxPageBreakLg.AutoSize = true;
            checkBoxPageBreakLg.ForeColor = SystemColors.ControlText;
            checkBoxPageBreakLg.Location = new Point(3, 71);
            checkBoxPageBreakLg.Margin = new Padding(3, 0, 2, 0);
            checkBoxPageBreakLg.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxPageBreakLg.Name = "checkBoxPageBreakLg";
            checkBoxPageBreakLg.Size = new Size(143, 19);
            checkBoxPageBreakLg.TabIndex = 13;
            checkBoxPageBreakLg.Text = "Seitenvorschub bei LG";
            checkBoxPageBreakLg.UseVisualStyleBackColor = true;
            // 
            // checkBoxPageBreakHg
            // 
            checkBoxPageBreakHg.AutoSize = true;
            checkBoxPageBreakHg.ForeColor = SystemColors.ControlText;
            checkBoxPageBreakHg.Location = new Point(3, 25);
            checkBoxPageBreakHg.Margin = new Padding(3, 0, 2, 0);
            checkBoxPageBreakHg.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxPageBreakHg.Name = "checkBoxPageBreakHg";
            checkBoxPageBreakHg.Size = new Size(146, 19);
            checkBoxPageBreakHg.TabIndex = 11;
            checkBoxPageBreakHg.Text = "Seitenvorschub bei HG";
            checkBoxPageBreakHg.UseVisualStyleBackColor = true;
            // 
            // checkBoxPageBreakOg
            // 
            checkBoxPageBreakOg.AutoSize = true;
            checkBoxPageBreakOg.ForeColor = SystemColors.ControlText;
            checkBoxPageBreakOg.Location = new Point(3, 48);
            checkBoxPageBreakOg.Margin = new Padding(3, 0, 2, 0);
            checkBoxPageBreakOg.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxPageBreakOg.Name = "checkBoxPageBreakOg";
            checkBoxPageBreakOg.Size = new Size(146, 19);
            checkBoxPageBreakOg.TabIndex = 12;
            checkBoxPageBreakOg.Text = "Seitenvorschub bei OG";
            checkBoxPageBreakOg.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelMain
            // 
            tableLayoutPanelMain.ColumnCount = 3;
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanelMain.Controls.Add(tableLayoutPanelMiddleCol, 1, 0);
            tableLayoutPanelMain.Controls.Add(tableLayoutPanelLeftCol, 0, 0);
            tableLayoutPanelMain.Controls.Add(tableLayoutPanelRightCol, 2, 0);
            tableLayoutPanelMain.Dock = DockStyle.Fill;
            tableLayoutPanelMain.Font = new Font("Segoe UI", 8.25F);
            tableLayoutPanelMain.Location = new Point(0, 0);
            tableLayoutPanelMain.Margin = new Padding(3);
            tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            tableLayoutPanelMain.RowCount = 1;
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelMain.Size = new Size(724, 460);
            tableLayoutPanelMain.TabIndex = 26;
            // 
            // tableLayoutPanelMiddleCol
            // 
            tableLayoutPanelMiddleCol.ColumnCount = 1;
            tableLayoutPanelMiddleCol.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelMiddleCol.Controls.Add(groupBoxPageBreak, 0, 0);
            tableLayoutPanelMiddleCol.Controls.Add(groupBox2, 0, 1);
            tableLayoutPanelMiddleCol.Controls.Add(groupBox1, 0, 2);
            tableLayoutPanelMiddleCol.Dock = DockStyle.Fill;
            tableLayoutPanelMiddleCol.Location = new Point(245, 3);
            tableLayoutPanelMiddleCol.Margin = new Padding(0);
            tableLayoutPanelMiddleCol.Name = "tableLayoutPanelMiddleCol";
            tableLayoutPanelMiddleCol.RowCount = 3;
            tableLayoutPanelMiddleCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 185F));
            tableLayoutPanelMiddleCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 72F));
            tableLayoutPanelMiddleCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 196F));
            tableLayoutPanelMiddleCol.Size = new Size(233, 454);
            tableLayoutPanelMiddleCol.TabIndex = 1;
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(checkBoxCompactLayout);
            groupBox2.Dock = DockStyle.Fill;
            groupBox2.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            groupBox2.Location = new Point(3, 157);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(225, 66);
            groupBox2.TabIndex = 23;
            groupBox2.TabStop = false;
            groupBox2.Text = "Kompakter Modus";
            // 
            // checkBoxCompactLayout
            // 
            checkBoxCompactLayout.Dock = DockStyle.Fill;
            checkBoxCompactLayout.Location = new Point(6, 22);
            checkBoxCompactLayout.Margin = new Padding(3);
            checkBoxCompactLayout.Name = "checkBoxCompactLayout";
            checkBoxCompactLayout.Size = new Size(219, 42);
            checkBoxCompactLayout.TabIndex = 0;
            checkBoxCompactLayout.Text = "Preiszeile in Positionszeile\r\nbeginnen";
            checkBoxCompactLayout.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(tableLayoutPanelSortControl);
            groupBox1.Location = new Point(3, 213);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(227, 190);
            groupBox1.TabIndex = 24;
            groupBox1.TabStop = false;
            groupBox1.Text = "Reihenfolge Bieter";
            // 
            // tableLayoutPanelSortControl
            // 
            tableLayoutPanelSortControl.ColumnCount = 2;
            tableLayoutPanelSortControl.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelSortControl.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 38F));
            tableLayoutPanelSortControl.Controls.Add(checkBoxCustomBieterDisplaySortOrder, 0, 0);
            tableLayoutPanelSortControl.Controls.Add(buttonSortUp, 1, 1);
            tableLayoutPanelSortControl.Controls.Add(buttonSortDown, 1, 2);
            tableLayoutPanelSortControl.Controls.Add(listBoxSort, 0, 1);
            tableLayoutPanelSortControl.Dock = DockStyle.Fill;
            tableLayoutPanelSortControl.Location = new Point(3, 18);
            tableLayoutPanelSortControl.Margin = new Padding(0);
            tableLayoutPanelSortControl.Name = "tableLayoutPanelSortControl";
            tableLayoutPanelSortControl.RowCount = 3;
            tableLayoutPanelSortControl.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelSortControl.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelSortControl.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelSortControl.Size = new Size(221, 169);
            tableLayoutPanelSortControl.TabIndex = 55;
            // 
            // checkBoxCustomBieterDisplaySortOrder
            // 
            tableLayoutPanelSortControl.SetColumnSpan(checkBoxCustomBieterDisplaySortOrder, 2);
            checkBoxCustomBieterDisplaySortOrder.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxCustomBieterDisplaySortOrder.Location = new Point(3, 2);
            checkBoxCustomBieterDisplaySortOrder.Margin = new Padding(3, 0, 3, 0);
            checkBoxCustomBieterDisplaySortOrder.AutoSize = true;
            checkBoxCustomBieterDisplaySortOrder.Name = "checkBoxCustomBieterDisplaySortOrder";
            checkBoxCustomBieterDisplaySortOrder.Size = new Size(215, 20);
            checkBoxCustomBieterDisplaySortOrder.TabIndex = 54;
            checkBoxCustomBieterDisplaySortOrder.Text = "Benutzerdefinierte Reihenfolge";
            checkBoxCustomBieterDisplaySortOrder.UseVisualStyleBackColor = true;
            checkBoxCustomBieterDisplaySortOrder.CheckedChanged += CheckBoxDisplaySortReihenfolgeCheckedChanged;
            // 
            // buttonSortUp
            // 
            buttonSortUp.Enabled = false;
            buttonSortUp.Location = new Point(191, 27);
            buttonSortUp.Name = "buttonSortUp";
            buttonSortUp.Role = ButtonRole.Icon;
            buttonSortUp.TabIndex = 0;
            buttonSortUp.Text = "↑";
            buttonSortUp.UseVisualStyleBackColor = true;
            buttonSortUp.Click += buttonSortUp_Click;
            // 
            // buttonSortDown
            // 
            buttonSortDown.Enabled = false;
            buttonSortDown.Location = new Point(191, 57);
            buttonSortDown.Name = "buttonSortDown";
            buttonSortDown.Role = ButtonRole.Icon;
            buttonSortDown.TabIndex = 1;
            buttonSortDown.Text = "↓";
            buttonSortDown.UseVisualStyleBackColor = true;
            buttonSortDown.Click += buttonSortDown_Click;
            // 
            // listBoxSort
            // 
            listBoxSort.AllowDrop = true;
            listBoxSort.Dock = DockStyle.Fill;
            listBoxSort.Enabled = false;
            listBoxSort.FormattingEnabled = true;
            listBoxSort.ItemHeight = 13;
            listBoxSort.Location = new Point(3, 27);
            listBoxSort.Name = "listBoxSort";
            tableLayoutPanelSortControl.SetRowSpan(listBoxSort, 2);
            listBoxSort.Size = new Size(182, 139);
            listBoxSort.TabIndex = 44;
            listBoxSort.DragDrop += listBoxSort_DragDrop;
            listBoxSort.DragOver += listBoxSort_DragOver;
            listBoxSort.MouseDown += listBoxSort_MouseDown;
            // 
            // tableLayoutPanelLeftCol
            // 
            tableLayoutPanelLeftCol.ColumnCount = 1;
            tableLayoutPanelLeftCol.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelLeftCol.Controls.Add(groupBoxTextFormat, 0, 0);
            tableLayoutPanelLeftCol.Controls.Add(tableLayoutPanelTextFormat, 0, 1);
            tableLayoutPanelLeftCol.Dock = DockStyle.Fill;
            tableLayoutPanelLeftCol.Location = new Point(4, 3);
            tableLayoutPanelLeftCol.Margin = new Padding(0);
            tableLayoutPanelLeftCol.Name = "tableLayoutPanelLeftCol";
            tableLayoutPanelLeftCol.RowCount = 2;
            tableLayoutPanelLeftCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 300F));
            tableLayoutPanelLeftCol.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelLeftCol.Size = new Size(233, 454);
            tableLayoutPanelLeftCol.TabIndex = 1;
            // 
            // tableLayoutPanelTextFormat
            // 
            tableLayoutPanelTextFormat.ColumnCount = 2;
            tableLayoutPanelTextFormat.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelTextFormat.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 28F));
            tableLayoutPanelTextFormat.Controls.Add(checkBoxStichwortGrossbuchstaben, 0, 0);
            tableLayoutPanelTextFormat.Controls.Add(textBoxZusatzpositionkennzeichen, 1, 3);
            tableLayoutPanelTextFormat.Controls.Add(label1, 0, 3);
            tableLayoutPanelTextFormat.Controls.Add(checkBoxUnderlineWesentliche, 0, 1);
            tableLayoutPanelTextFormat.Controls.Add(checkBoxPrintPospreisEventual, 0, 2);
            tableLayoutPanelTextFormat.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            tableLayoutPanelTextFormat.Location = new Point(0, 300);
            tableLayoutPanelTextFormat.Margin = new Padding(0);
            tableLayoutPanelTextFormat.Name = "tableLayoutPanelTextFormat";
            tableLayoutPanelTextFormat.RowCount = 4;
            tableLayoutPanelTextFormat.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelTextFormat.RowStyles.Add(new RowStyle(SizeType.Absolute, 42F));
            tableLayoutPanelTextFormat.RowStyles.Add(new RowStyle(SizeType.Absolute, 42F));
            tableLayoutPanelTextFormat.RowStyles.Add(new RowStyle(SizeType.Absolute, 21F));
            tableLayoutPanelTextFormat.Size = new Size(233, 136);
            tableLayoutPanelTextFormat.TabIndex = 1;
            // 
            // checkBoxUnderlineWesentliche
            // 
            checkBoxUnderlineWesentliche.AutoSize = true;
            tableLayoutPanelTextFormat.SetColumnSpan(checkBoxUnderlineWesentliche, 2);
            checkBoxUnderlineWesentliche.Location = new Point(3, 25);
            checkBoxUnderlineWesentliche.Margin = new Padding(3, 2, 2, 2);
            checkBoxUnderlineWesentliche.Anchor = AnchorStyles.Left;
            checkBoxUnderlineWesentliche.Name = "checkBoxUnderlineWesentliche";
            checkBoxUnderlineWesentliche.Size = new Size(171, 34);
            checkBoxUnderlineWesentliche.TabIndex = 17;
            checkBoxUnderlineWesentliche.Text = "Stichwort Wesentliche Pos. \r\nhervorheben\r\n";
            checkBoxUnderlineWesentliche.UseVisualStyleBackColor = true;
            // 
            // checkBoxPrintPospreisEventual
            // 
            checkBoxPrintPospreisEventual.AutoSize = true;
            checkBoxPrintPospreisEventual.Checked = true;
            checkBoxPrintPospreisEventual.CheckState = CheckState.Checked;
            checkBoxPrintPospreisEventual.Anchor = AnchorStyles.Left;
            checkBoxPrintPospreisEventual.Location = new Point(3, 64);
            checkBoxPrintPospreisEventual.Margin = new Padding(3, 2, 2, 2);
            checkBoxPrintPospreisEventual.Name = "checkBoxPrintPospreisEventual";
            checkBoxPrintPospreisEventual.Size = new Size(200, 35);
            checkBoxPrintPospreisEventual.TabIndex = 18;
            checkBoxPrintPospreisEventual.Text = "Positionspreise bei \r\nEventualpositionen anzeigen";
            checkBoxPrintPospreisEventual.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelRightCol
            // 
            tableLayoutPanelRightCol.ColumnCount = 1;
            tableLayoutPanelRightCol.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelRightCol.Controls.Add(numberSeparatorControlPreise, 0, 1);
            tableLayoutPanelRightCol.Controls.Add(numberSeparatorControlMengen, 0, 0);
            tableLayoutPanelRightCol.Controls.Add(groupBoxCurrency, 0, 2);
            tableLayoutPanelRightCol.Dock = DockStyle.Fill;
            tableLayoutPanelRightCol.Location = new Point(486, 3);
            tableLayoutPanelRightCol.Margin = new Padding(0);
            tableLayoutPanelRightCol.Name = "tableLayoutPanelRightCol";
            tableLayoutPanelRightCol.RowCount = 3;
            tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 90F));
            tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 116F));
            tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelRightCol.Size = new Size(234, 454);
            tableLayoutPanelRightCol.TabIndex = 0;
            // 
            // numberSeparatorControlPreise
            // 
            numberSeparatorControlPreise.Dock = DockStyle.Fill;
            numberSeparatorControlPreise.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            numberSeparatorControlPreise.Location = new Point(0, 90);
            numberSeparatorControlPreise.Margin = new Padding(0);
            numberSeparatorControlPreise.Mode = NumberSeparatorMode.Preise;
            numberSeparatorControlPreise.Name = "numberSeparatorControlPreise";
            numberSeparatorControlPreise.Size = new Size(234, 116);
            numberSeparatorControlPreise.TabIndex = 2;
            // 
            // numberSeparatorControlMengen
            // 
            numberSeparatorControlMengen.Dock = DockStyle.Fill;
            numberSeparatorControlMengen.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            numberSeparatorControlMengen.Location = new Point(0, 0);
            numberSeparatorControlMengen.Margin = new Padding(0);
            numberSeparatorControlMengen.Name = "numberSeparatorControlMengen";
            numberSeparatorControlMengen.Size = new Size(234, 90);
            numberSeparatorControlMengen.TabIndex = 0;
            // 
            // groupBoxCurrency
            // 
            groupBoxCurrency.Controls.Add(currencySelector);
            groupBoxCurrency.Location = new Point(3, 181);
            groupBoxCurrency.Name = "groupBoxCurrency";
            groupBoxCurrency.Size = new Size(228, 57);
            groupBoxCurrency.TabIndex = 1;
            groupBoxCurrency.TabStop = false;
            groupBoxCurrency.Text = "Währung";
            // 
            // currencySelector
            // 
            currencySelector.Location = new Point(7, 21);
            currencySelector.Margin = new Padding(3);
            currencySelector.MaximumSize = new Size(0, 0);
            currencySelector.MinimumSize = new Size(0, 0);
            currencySelector.Name = "currencySelector";
            currencySelector.Size = new Size(214, 24);
            currencySelector.TabIndex = 0;
            currencySelector.Value = null;
            // 
            // TabFormatSpiegel
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanelMain);
            Margin = new Padding(3);
            Name = "TabFormatSpiegel";
            Size = new Size(724, 460);
            groupBoxTextFormat.ResumeLayout(false);
            groupBoxPageBreak.ResumeLayout(false);
            tableLayoutPanelPageBreak.ResumeLayout(false);
            tableLayoutPanelPageBreak.PerformLayout();
            tableLayoutPanelMain.ResumeLayout(false);
            tableLayoutPanelMiddleCol.ResumeLayout(false);
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            groupBox1.ResumeLayout(false);
            tableLayoutPanelSortControl.ResumeLayout(false);
            tableLayoutPanelLeftCol.ResumeLayout(false);
            tableLayoutPanelTextFormat.ResumeLayout(false);
            tableLayoutPanelTextFormat.PerformLayout();
            tableLayoutPanelRightCol.ResumeLayout(false);
            groupBoxCurrency.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
