/*
 * Lets the user edit the print-format settings held in a DruckParamsAusmassblatt: fonts, page
 * breaks, number formats for quantities and prices, background colours, and which sum and comment
 * lines get printed. SetForm copies the settings object into the controls, and SaveForm writes the
 * controls back into whichever object it is given. UpdateProtocolMode enables or disables option
 * groups for the chosen mode, and SetForm calls it as its last step. ReInit reuses the DataControl
 * stored by an earlier SetForm, so SetForm must have run at least once before ReInit is called.
 */
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.Config;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes;
using LanbeVio.UiControls;
using LanbeVio.UiControls.FontDialog;
using AVALibrary.PrintUi.TabFormat.Components;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Drawing;
using System.Windows.Forms;

namespace AVAAbrechnung.Print.Components
{
    /// <summary>
    /// SetForm and SaveForm take the general DruckParams type but only accept a
    /// DruckParamsAusmassblatt; any other object is reported through the AvaError and left
    /// untouched.
    /// </summary>
    public class TabFormatAmBl : AvaUserControl, AVALibrary.PrintUi.IPrintOptionsInterface
    {
        #region internals

        /// <summary>
        /// Set by SetForm and read again by ReInit; it stays null until SetForm has been called.
        /// </summary>
        private DataControl _dc;
        /// <summary>
        /// The settings object last passed to SetForm, SaveForm or ReInit; it is null after a
        /// failed type check.
        /// </summary>
        private DruckParamsAusmassblatt _dp;
        
        #endregion // internals

        #region Designer fields

        private System.ComponentModel.IContainer components;
        private GroupBox groupBoxTextFormat;
        private GroupBox groupBoxPageBreak;
        private CheckBox checkBoxGeschuetzterSeitenumbruch;
        private TableLayoutPanel tableLayoutPanelMain;
        private TableLayoutPanel tableLayoutPanelRightCol;
        private TableLayoutPanel tableLayoutPanelLeftCol;
        private TableLayoutPanel tableLayoutPanelPageBreak;
        private CheckBox checkBoxPageBreakTitelsatz;
        private FontControl fontControl;
        private NumberSeparatorControl numberSeparatorControlMengen;
        private GroupBox groupBoxSumSheet;
        private TableLayoutPanel tableLayoutPanelSummenblatt;
        private CheckBox checkBoxAmBlName;
        private CheckBox checkBoxAmblNumber;
        private Label label2;
        private Label label1;
        private ColorPickEdit colorPickEditBgColorTitel;
        private ColorPickEdit colorPickEditBgColorPosition;
        private ColorPickEdit colorPickEditBgColorSum;
        private CheckBox checkBoxAmBlResult;
        private GroupBox groupBoxPosWiseOptions;
        private TableLayoutPanel tableLayoutPanel1;
        private Label labelBgColorSumLine;
        private CheckBox checkBoxPrintPositionAllAkzSumLine;
        private CheckBox checkBoxPrintPositionAllLzSumLine;
        private CheckBox checkBoxPrintPositionSumLine;
        private CheckBox checkBoxPrintAmBlKommentarLines;
        private NumberSeparatorControl numberSeparatorControlPreise;
        private NumericUpDown numericUpDownNachkomma;
        private Label label3;

        #endregion // Designer fields

        // *************************************************
        // * Sprachtexte
        // *************************************************
        #region Sprachtexte

        private static string UiText(string key) =>
            new System.ComponentModel.ComponentResourceManager(typeof(TabFormatAmBl))
                .GetString(key)!;

        #endregion // Sprachtexte

        // *************************************************
        // * Eigenschaften
        // *************************************************
        #region properties

        public bool FormIsLoading { get; set; }

        #endregion // properties
        // *************************************************
        // * Form
        // *************************************************
        #region Form functions

        public TabFormatAmBl()
        {
            // Every designer field is null until InitializeComponent has run, so the property
            // changes below must come after it.
            InitializeComponent();
            // ReadOnly only blocks typing, so the spin buttons still step the value within the
            // designer range of 2 to 3.
            numericUpDownNachkomma.ReadOnly = true;
            numericUpDownNachkomma.DecimalPlaces = 0;
            FormIsLoading = false;
        }
        /// <summary>
        /// public function for interface
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="dp"></param>
        /// <param name="ae"></param>
        public void SetForm(DataControl dc, DruckParams dp, AvaError ae)
        {
            // The DataControl is stored before the type check, so it is kept even when the check
            // below fails.
            _dc = dc;
            // The as-cast yields null both for a null argument and for any other DruckParams
            // subtype.
            _dp = dp as DruckParamsAusmassblatt;
            if (_dp == null)
            {
                // On failure the controls keep whatever they showed before, and FormIsLoading is
                // not raised.
                ae.OnError("Tab Format", ErrorType.Error, "Falsches Konfigurationsobjekt");
                return;
            }

            // Stays true while every control is being filled from _dp and is reset only at the end
            // of the method.
            FormIsLoading = true;

            // Each call creates a new font dialog bound to the given DataControl.
            FontDialog = new AvaFontDialog(dc);
            // Schriftarten-Steuerelement initialisieren
            fontControl.InitFonts(
            [
                new AVALibrary.PrintUi.TabFormat.Components.FontControl.PrintFormatObjectUi(1, _dp.FStandard, LanbeVio.Config.Datatypes.PrintFormatObject.FontType.Normal) { Name = "Standard" },
                new AVALibrary.PrintUi.TabFormat.Components.FontControl.PrintFormatObjectUi(2, _dp.FContent, LanbeVio.Config.Datatypes.PrintFormatObject.FontType.Normal) { Name = "Inhalt" },
                new AVALibrary.PrintUi.TabFormat.Components.FontControl.PrintFormatObjectUi(3, _dp.FContentCorrection, LanbeVio.Config.Datatypes.PrintFormatObject.FontType.Normal) { Name = "Inhalt (Korrektur)" },
                new AVALibrary.PrintUi.TabFormat.Components.FontControl.PrintFormatObjectUi(4, _dp.FStichwort, LanbeVio.Config.Datatypes.PrintFormatObject.FontType.Normal) { Name = "Stichwort" },
                new AVALibrary.PrintUi.TabFormat.Components.FontControl.PrintFormatObjectUi(5, _dp.FStichwortCorrection, LanbeVio.Config.Datatypes.PrintFormatObject.FontType.Normal) { Name = "Stichwort (Korrektur)" },
                new AVALibrary.PrintUi.TabFormat.Components.FontControl.PrintFormatObjectUi(6, _dp.FTitelsatz, LanbeVio.Config.Datatypes.PrintFormatObject.FontType.Normal) { Name = "Titelsatz" },
                new AVALibrary.PrintUi.TabFormat.Components.FontControl.PrintFormatObjectUi(7, _dp.FKommentar, LanbeVio.Config.Datatypes.PrintFormatObject.FontType.Normal) { Name = "Kommentar" },
                new AVALibrary.PrintUi.TabFormat.Components.FontControl.PrintFormatObjectUi(8, _dp.FKommentarCorrection, LanbeVio.Config.Datatypes.PrintFormatObject.FontType.Normal) { Name = "Kommentar (Korrektur)" },
                new AVALibrary.PrintUi.TabFormat.Components.FontControl.PrintFormatObjectUi(9, _dp.FSum, LanbeVio.Config.Datatypes.PrintFormatObject.FontType.Normal) { Name = "Summe" },
                new AVALibrary.PrintUi.TabFormat.Components.FontControl.PrintFormatObjectUi(10, _dp.FSumCorrection, LanbeVio.Config.Datatypes.PrintFormatObject.FontType.Normal) { Name = "Summe (Korrektur)" },
                new AVALibrary.PrintUi.TabFormat.Components.FontControl.PrintFormatObjectUi(11, _dp.FPreis, LanbeVio.Config.Datatypes.PrintFormatObject.FontType.Normal) { Name = "Preis" }
            ]);
            // Runs after InitFonts so the control already holds the eleven font entries; the
            // explicit cast throws InvalidCastException if UiP is not a ParamsUi.
            fontControl.SetControl(dc, (ParamsUi)dc.ConfigPrg.UiP);
            // Any non-zero value checks the box, but SaveForm writes back only Titelsatz or None,
            // so a round trip turns any other non-zero value into Titelsatz.
            checkBoxGeschuetzterSeitenumbruch.Checked = _dp.PrintFormatUmbruch != 0;
            checkBoxPageBreakTitelsatz.Checked = _dp.PageBreakTitelsatz;
            numberSeparatorControlMengen.SetControl(_dp.NfpMengen);
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside its range of 2
            // to 3, so a stored DecimalDigits of 4 fails here.
            numericUpDownNachkomma.Value = _dp.NfpMengen.DecimalDigits;
            numberSeparatorControlPreise.SetControl(_dp.NfpPreise);
            // The colours are read from the Color properties, while SaveForm writes the Html
            // properties.
            colorPickEditBgColorTitel.Color = _dp.BgColorTitel;
            colorPickEditBgColorPosition.Color = _dp.BgColorPosition;
            colorPickEditBgColorSum.Color = _dp.BgColorSum;
            checkBoxAmblNumber.Checked = _dp.PrintSummenblattAmBlNumber;
            checkBoxAmBlName.Checked = _dp.PrintSummenblattAmBlName;
            checkBoxAmBlResult.Checked = _dp.PrintSummenblattAmBlResult;
            checkBoxPrintPositionSumLine.Checked = _dp.PrintPositionSumLine;
            checkBoxPrintPositionAllLzSumLine.Checked = _dp.PrintPositionAllLzSumLine;
            checkBoxPrintPositionAllAkzSumLine.Checked = _dp.PrintPositionAllAkzSumLine;
            checkBoxPrintAmBlKommentarLines.Checked = _dp.PrintAmBlKommentarLines;

            // Runs while FormIsLoading is still true.
            UpdateProtocolMode(_dp.Mode);

            FormIsLoading = false;
        }

        /// <summary>
        ///     Aktivierung je nach Modus umschalten
        /// </summary>
        public void UpdateProtocolMode(LanbeVio.Config.Datatypes.PrintEnums.MbProtocolMode contentMode)
        {
            // Example: Mengenermittlung enables the position-wise group, the sum-line colour and
            // the sum-sheet group, but disables the result box inside it. Summenblatt enables only
            // the sum-sheet group, including the result box. Any other mode disables all of them.
            bool isProt = contentMode == LanbeVio.Config.Datatypes.PrintEnums.MbProtocolMode.Mengenermittlung;
            bool isSummenblatt = contentMode == LanbeVio.Config.Datatypes.PrintEnums.MbProtocolMode.Summenblatt;
            groupBoxPosWiseOptions.Enabled = isProt;
            // The chained assignment gives the label and its colour editor the same state.
            labelBgColorSumLine.Enabled = colorPickEditBgColorSum.Enabled = isProt;
            groupBoxSumSheet.Enabled = isSummenblatt || isProt;
            checkBoxAmBlResult.Enabled = isSummenblatt;
        }

        /// <summary>
        /// public function for interface
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="ae"></param>
        public void SaveForm(DruckParams dp, AvaError ae)
        {
            // Only _dp is replaced here; _dc keeps the value from the last SetForm.
            _dp = dp as DruckParamsAusmassblatt;
            if (_dp == null)
            {
                ae.OnError("Tab Format", ErrorType.Error, "Falsches Konfigurationsobjekt");
                return;
            }

            // A checked box is saved as Titelsatz, and an unchecked one as None.
            _dp.PrintFormatUmbruch = checkBoxGeschuetzterSeitenumbruch.Checked ? LanbeVio.Config.Datatypes.PrintEnums.PrintFormatGeschuetzterUmbruch.Titelsatz : LanbeVio.Config.Datatypes.PrintEnums.PrintFormatGeschuetzterUmbruch.None;
            _dp.PageBreakTitelsatz = checkBoxPageBreakTitelsatz.Checked;
            numberSeparatorControlMengen.SaveControl(_dp.NfpMengen);
            // Written after SaveControl, so the up-down value is what finally stays in
            // NfpMengen.DecimalDigits.
            _dp.NfpMengen.DecimalDigits = (int)numericUpDownNachkomma.Value;
            numberSeparatorControlPreise.SaveControl(_dp.NfpPreise);
            // Color.Empty is saved as null. Any other colour is stored as an HTML string; for
            // example, Color.FromArgb(255, 0, 0) gives "#FF0000".
            _dp.BgColorTitelHtml = (colorPickEditBgColorTitel.Color != Color.Empty) ? ColorTranslator.ToHtml(colorPickEditBgColorTitel.Color) : null;
            _dp.BgColorPositionHtml = (colorPickEditBgColorPosition.Color != Color.Empty) ? ColorTranslator.ToHtml(colorPickEditBgColorPosition.Color) : null;
            _dp.BgColorSumHtml = (colorPickEditBgColorSum.Color != Color.Empty) ? ColorTranslator.ToHtml(colorPickEditBgColorSum.Color) : null;
            _dp.PrintSummenblattAmBlNumber = checkBoxAmblNumber.Checked;
            _dp.PrintSummenblattAmBlName = checkBoxAmBlName.Checked;
            _dp.PrintSummenblattAmBlResult = checkBoxAmBlResult.Checked;
            _dp.PrintPositionSumLine = checkBoxPrintPositionSumLine.Checked;
            _dp.PrintPositionAllLzSumLine = checkBoxPrintPositionAllLzSumLine.Checked;
            _dp.PrintPositionAllAkzSumLine = checkBoxPrintPositionAllAkzSumLine.Checked;
            _dp.PrintAmBlKommentarLines = checkBoxPrintAmBlKommentarLines.Checked;
        }
        /// <summary>
        /// Aktiviert ein bereits initialisiertes UserControl komplett neu
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="ae"></param>
        public void ReInit(DruckParamsAusmassblatt dp, AvaError ae)
        {
            // SetForm sets _dp again from its argument, and it relies on _dc having been stored by
            // an earlier SetForm call.
            _dp = dp;
            SetForm(_dc, _dp, ae);
        }
        #endregion

        #region Designer

        /// <summary>
        /// Disposes the components container only when called from Dispose and only if it was
        /// created; the base class handles the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a main table of three columns with fixed outer widths of 257. The left block
        /// spans the first two columns and holds the font control plus three colour rows. The right
        /// block stacks page-break options, quantity format, decimal digits, price format, the
        /// sum-sheet group and the position-wise group. Layout is suspended while the controls are
        /// set up and resumed at the end. label2 takes its text from the resources through UiText,
        /// while the other captions are fixed strings. The decimal-digits control starts at 3
        /// within a range of 2 to 3.
        /// </summary>
        private void InitializeComponent()
        {
            groupBoxTextFormat = new GroupBox();
            fontControl = new FontControl();
            groupBoxPageBreak = new GroupBox();
            tableLayoutPanelPageBreak = new TableLayoutPanel();
            checkBoxPageBreakTitelsatz = new CheckBox();
            checkBoxGeschuetzterSeitenumbruch = new CheckBox();
            tableLayoutPanelMain = new TableLayoutPanel();
            tableLayoutPanelLeftCol = new TableLayoutPanel();
            labelBgColorSumLine = new Label();
            label2 = new Label();
            label1 = new Label();
            colorPickEditBgColorTitel = new ColorPickEdit();
            colorPickEditBgColorPosition = new ColorPickEdit();
            colorPickEditBgColorSum = new ColorPickEdit();
            tableLayoutPanelRightCol = new TableLayoutPanel();
            groupBoxPosWiseOptions = new GroupBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            checkBoxPrintPositionSumLine = new CheckBox();
            checkBoxPrintAmBlKommentarLines = new CheckBox();
            checkBoxPrintPositionAllLzSumLine = new CheckBox();
            checkBoxPrintPositionAllAkzSumLine = new CheckBox();
            numberSeparatorControlMengen = new NumberSeparatorControl();
            groupBoxSumSheet = new GroupBox();
            tableLayoutPanelSummenblatt = new TableLayoutPanel();
            checkBoxAmBlResult = new CheckBox();
            checkBoxAmBlName = new CheckBox();
            checkBoxAmblNumber = new CheckBox();
            numberSeparatorControlPreise = new NumberSeparatorControl();
            numericUpDownNachkomma = new NumericUpDown();
            label3 = new Label();
            groupBoxTextFormat.SuspendLayout();
            groupBoxPageBreak.SuspendLayout();
            tableLayoutPanelPageBreak.SuspendLayout();
            tableLayoutPanelMain.SuspendLayout();
            tableLayoutPanelLeftCol.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)colorPickEditBgColorTitel.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)colorPickEditBgColorPosition.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)colorPickEditBgColorSum.Properties).BeginInit();
            tableLayoutPanelRightCol.SuspendLayout();
            groupBoxPosWiseOptions.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            groupBoxSumSheet.SuspendLayout();
            tableLayoutPanelSummenblatt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDownNachkomma).BeginInit();
            SuspendLayout();
            // 
            // groupBoxTextFormat
            // 
            tableLayoutPanelLeftCol.SetColumnSpan(groupBoxTextFormat, 2);
            groupBoxTextFormat.Controls.Add(fontControl);
            groupBoxTextFormat.Dock = DockStyle.Fill;
            groupBoxTextFormat.ForeColor = SystemColors.ControlText;
            groupBoxTextFormat.Location = new Point(0, 0);
            groupBoxTextFormat.Margin = new Padding(0);
            groupBoxTextFormat.Name = "groupBoxTextFormat";
            groupBoxTextFormat.Padding = new Padding(0);
            groupBoxTextFormat.Size = new Size(461, 355);
            groupBoxTextFormat.TabIndex = 23;
            groupBoxTextFormat.TabStop = false;
            groupBoxTextFormat.Text = "Textformatierung";
            // 
            // fontControl
            // 
            fontControl.Dock = DockStyle.Fill;
            fontControl.Location = new Point(0, 16);
            fontControl.Margin = new Padding(5, 3, 5, 3);
            fontControl.Name = "fontControl";
            fontControl.Size = new Size(461, 339);
            fontControl.TabIndex = 0;
            // 
            // groupBoxPageBreak
            // 
            tableLayoutPanelRightCol.SetColumnSpan(groupBoxPageBreak, 2);
            groupBoxPageBreak.Controls.Add(tableLayoutPanelPageBreak);
            groupBoxPageBreak.AutoSize = true;
            groupBoxPageBreak.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            groupBoxPageBreak.Dock = DockStyle.Fill;
            groupBoxPageBreak.ForeColor = SystemColors.ControlText;
            groupBoxPageBreak.Location = new Point(0, 0);
            groupBoxPageBreak.Margin = new Padding(0);
            groupBoxPageBreak.Name = "groupBoxPageBreak";
            groupBoxPageBreak.Padding = new Padding(4, 3, 4, 3);
            groupBoxPageBreak.Size = new Size(251, 68);
            groupBoxPageBreak.TabIndex = 22;
            groupBoxPageBreak.TabStop = false;
            groupBoxPageBreak.Text = "Seitenumbruch";
            // 
            // tableLayoutPanelPageBreak
            // 
            tableLayoutPanelPageBreak.ColumnCount = 1;
            tableLayoutPanelPageBreak.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutPanelPageBreak.Controls.Add(checkBoxPageBreakTitelsatz, 0, 1);
            tableLayoutPanelPageBreak.Controls.Add(checkBoxGeschuetzterSeitenumbruch, 0, 0);
            tableLayoutPanelPageBreak.AutoSize = true;
            tableLayoutPanelPageBreak.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelPageBreak.Dock = DockStyle.Fill;
            tableLayoutPanelPageBreak.Location = new Point(4, 19);
            tableLayoutPanelPageBreak.Name = "tableLayoutPanelPageBreak";
            tableLayoutPanelPageBreak.RowCount = 2;
            tableLayoutPanelPageBreak.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanelPageBreak.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanelPageBreak.Size = new Size(243, 46);
            tableLayoutPanelPageBreak.TabIndex = 0;
            // 
            // checkBoxPageBreakTitelsatz
            // 
            checkBoxPageBreakTitelsatz.AutoSize = true;
            checkBoxPageBreakTitelsatz.Checked = true;
            checkBoxPageBreakTitelsatz.CheckState = CheckState.Checked;
            checkBoxPageBreakTitelsatz.ForeColor = SystemColors.ControlText;
            checkBoxPageBreakTitelsatz.Location = new Point(3, 27);
            checkBoxPageBreakTitelsatz.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxPageBreakTitelsatz.Margin = new Padding(3, 0, 3, 0);
            checkBoxPageBreakTitelsatz.Name = "checkBoxPageBreakTitelsatz";
            checkBoxPageBreakTitelsatz.Size = new Size(177, 18);
            checkBoxPageBreakTitelsatz.TabIndex = 5;
            checkBoxPageBreakTitelsatz.Text = "Seitenumbruch Aufmaßblatt";
            checkBoxPageBreakTitelsatz.UseVisualStyleBackColor = true;
            // 
            // checkBoxGeschuetzterSeitenumbruch
            // 
            checkBoxGeschuetzterSeitenumbruch.AutoSize = true;
            checkBoxGeschuetzterSeitenumbruch.Checked = true;
            checkBoxGeschuetzterSeitenumbruch.CheckState = CheckState.Checked;
            checkBoxGeschuetzterSeitenumbruch.ForeColor = SystemColors.ControlText;
            checkBoxGeschuetzterSeitenumbruch.Location = new Point(3, 3);
            checkBoxGeschuetzterSeitenumbruch.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxGeschuetzterSeitenumbruch.Margin = new Padding(3, 0, 3, 0);
            checkBoxGeschuetzterSeitenumbruch.Name = "checkBoxGeschuetzterSeitenumbruch";
            checkBoxGeschuetzterSeitenumbruch.Size = new Size(172, 18);
            checkBoxGeschuetzterSeitenumbruch.TabIndex = 4;
            checkBoxGeschuetzterSeitenumbruch.Text = "Geschützter Seitenumbruch";
            checkBoxGeschuetzterSeitenumbruch.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelMain
            // 
            tableLayoutPanelMain.ColumnCount = 3;
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 257f));
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 257f));
            tableLayoutPanelMain.Controls.Add(tableLayoutPanelLeftCol, 0, 0);
            tableLayoutPanelMain.Controls.Add(tableLayoutPanelRightCol, 2, 0);
            tableLayoutPanelMain.Dock = DockStyle.Fill;
            tableLayoutPanelMain.Location = new Point(0, 0);
            tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            tableLayoutPanelMain.RowCount = 1;
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanelMain.Size = new Size(724, 490);
            tableLayoutPanelMain.TabIndex = 30;
            // 
            // tableLayoutPanelLeftCol
            // 
            tableLayoutPanelLeftCol.ColumnCount = 2;
            tableLayoutPanelMain.SetColumnSpan(tableLayoutPanelLeftCol, 2);
            tableLayoutPanelLeftCol.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 160f));
            tableLayoutPanelLeftCol.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutPanelLeftCol.Controls.Add(labelBgColorSumLine, 0, 3);
            tableLayoutPanelLeftCol.Controls.Add(groupBoxTextFormat, 0, 0);
            tableLayoutPanelLeftCol.Controls.Add(label2, 0, 1);
            tableLayoutPanelLeftCol.Controls.Add(label1, 0, 2);
            tableLayoutPanelLeftCol.Controls.Add(colorPickEditBgColorTitel, 1, 1);
            tableLayoutPanelLeftCol.Controls.Add(colorPickEditBgColorPosition, 1, 2);
            tableLayoutPanelLeftCol.Controls.Add(colorPickEditBgColorSum, 1, 3);
            tableLayoutPanelLeftCol.Dock = DockStyle.Fill;
            tableLayoutPanelLeftCol.Location = new Point(3, 3);
            tableLayoutPanelLeftCol.Margin = new Padding(0);
            tableLayoutPanelLeftCol.Name = "tableLayoutPanelLeftCol";
            tableLayoutPanelLeftCol.RowCount = 5;
            tableLayoutPanelLeftCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 355f));
            tableLayoutPanelLeftCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
            tableLayoutPanelLeftCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
            tableLayoutPanelLeftCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
            tableLayoutPanelLeftCol.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanelLeftCol.Size = new Size(461, 484);
            tableLayoutPanelLeftCol.TabIndex = 1;
            // 
            // labelBgColorSumLine
            // 
            labelBgColorSumLine.AutoSize = true;
            labelBgColorSumLine.Dock = DockStyle.Fill;
            labelBgColorSumLine.Location = new Point(3, 409);
            labelBgColorSumLine.Name = "labelBgColorSumLine";
            labelBgColorSumLine.Size = new Size(154, 27);
            labelBgColorSumLine.TabIndex = 28;
            labelBgColorSumLine.Text = "Hintergrund Summenzeile";
            labelBgColorSumLine.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = DockStyle.Fill;
            label2.Location = new Point(3, 355);
            label2.Name = "label2";
            label2.Size = new Size(154, 27);
            label2.TabIndex = 25;
            label2.Text = UiText("K09DesignerText1");
            label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = DockStyle.Fill;
            label1.Location = new Point(3, 382);
            label1.Name = "label1";
            label1.Size = new Size(154, 27);
            label1.TabIndex = 24;
            label1.Text = "Hintergrund Position";
            label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // colorPickEditBgColorTitel
            // 
            colorPickEditBgColorTitel.EditValue = Color.Empty;
            colorPickEditBgColorTitel.Location = new Point(163, 358);
            colorPickEditBgColorTitel.Name = "colorPickEditBgColorTitel";
            colorPickEditBgColorTitel.Properties.AutomaticColor = Color.Black;
            colorPickEditBgColorTitel.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            colorPickEditBgColorTitel.Size = new Size(117, 20);
            colorPickEditBgColorTitel.TabIndex = 26;
            // 
            // colorPickEditBgColorPosition
            // 
            colorPickEditBgColorPosition.EditValue = Color.Empty;
            colorPickEditBgColorPosition.Location = new Point(163, 385);
            colorPickEditBgColorPosition.Name = "colorPickEditBgColorPosition";
            colorPickEditBgColorPosition.Properties.AutomaticColor = Color.Black;
            colorPickEditBgColorPosition.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            colorPickEditBgColorPosition.Size = new Size(117, 20);
            colorPickEditBgColorPosition.TabIndex = 27;
            // 
            // colorPickEditBgColorSum
            // 
            colorPickEditBgColorSum.EditValue = Color.Empty;
            colorPickEditBgColorSum.Location = new Point(163, 412);
            colorPickEditBgColorSum.Name = "colorPickEditBgColorSum";
            colorPickEditBgColorSum.Properties.AutomaticColor = Color.Black;
            colorPickEditBgColorSum.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            colorPickEditBgColorSum.Size = new Size(117, 20);
            colorPickEditBgColorSum.TabIndex = 27;
            // 
            // tableLayoutPanelRightCol
            // 
            tableLayoutPanelRightCol.ColumnCount = 2;
            tableLayoutPanelRightCol.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutPanelRightCol.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60f));
            tableLayoutPanelRightCol.Controls.Add(groupBoxPosWiseOptions, 0, 5);
            tableLayoutPanelRightCol.Controls.Add(groupBoxPageBreak, 0, 0);
            tableLayoutPanelRightCol.Controls.Add(numberSeparatorControlMengen, 0, 1);
            tableLayoutPanelRightCol.Controls.Add(groupBoxSumSheet, 0, 4);
            tableLayoutPanelRightCol.Controls.Add(numberSeparatorControlPreise, 0, 3);
            tableLayoutPanelRightCol.Controls.Add(numericUpDownNachkomma, 1, 2);
            tableLayoutPanelRightCol.Controls.Add(label3, 0, 2);
            tableLayoutPanelRightCol.Dock = DockStyle.Fill;
            tableLayoutPanelRightCol.Location = new Point(470, 3);
            tableLayoutPanelRightCol.Margin = new Padding(0);
            tableLayoutPanelRightCol.Name = "tableLayoutPanelRightCol";
            tableLayoutPanelRightCol.RowCount = 7;
            tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 90f));
            tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
            tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 116f));
            tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanelRightCol.Size = new Size(251, 484);
            tableLayoutPanelRightCol.TabIndex = 0;
            // 
            // groupBoxPosWiseOptions
            // 
            tableLayoutPanelRightCol.SetColumnSpan(groupBoxPosWiseOptions, 2);
            groupBoxPosWiseOptions.Controls.Add(tableLayoutPanel1);
            groupBoxPosWiseOptions.AutoSize = true;
            groupBoxPosWiseOptions.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            groupBoxPosWiseOptions.Dock = DockStyle.Fill;
            groupBoxPosWiseOptions.Location = new Point(3, 363);
            groupBoxPosWiseOptions.Name = "groupBoxPosWiseOptions";
            groupBoxPosWiseOptions.Padding = new Padding(4, 3, 4, 3);
            groupBoxPosWiseOptions.Size = new Size(245, 118);
            groupBoxPosWiseOptions.TabIndex = 34;
            groupBoxPosWiseOptions.TabStop = false;
            groupBoxPosWiseOptions.Text = "Positionsweiser Ausdruck";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutPanel1.Controls.Add(checkBoxPrintPositionSumLine, 0, 0);
            tableLayoutPanel1.Controls.Add(checkBoxPrintAmBlKommentarLines, 0, 3);
            tableLayoutPanel1.Controls.Add(checkBoxPrintPositionAllLzSumLine, 0, 1);
            tableLayoutPanel1.Controls.Add(checkBoxPrintPositionAllAkzSumLine, 0, 2);
            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(4, 19);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 5;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanel1.Size = new Size(237, 96);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // checkBoxPrintPositionSumLine
            // 
            checkBoxPrintPositionSumLine.AutoSize = true;
            checkBoxPrintPositionSumLine.Location = new Point(3, 2);
            checkBoxPrintPositionSumLine.Margin = new Padding(3, 0, 3, 0);
            checkBoxPrintPositionSumLine.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxPrintPositionSumLine.Name = "checkBoxPrintPositionSumLine";
            checkBoxPrintPositionSumLine.Size = new Size(204, 19);
            checkBoxPrintPositionSumLine.TabIndex = 3;
            checkBoxPrintPositionSumLine.Text = "Summenzeile Position IST-Menge";
            checkBoxPrintPositionSumLine.UseVisualStyleBackColor = true;
            // 
            // checkBoxPrintAmBlKommentarLines
            // 
            checkBoxPrintAmBlKommentarLines.AutoSize = true;
            checkBoxPrintAmBlKommentarLines.Location = new Point(3, 74);
            checkBoxPrintAmBlKommentarLines.Margin = new Padding(3, 0, 3, 0);
            checkBoxPrintAmBlKommentarLines.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxPrintAmBlKommentarLines.Name = "checkBoxPrintAmBlKommentarLines";
            checkBoxPrintAmBlKommentarLines.Size = new Size(119, 19);
            checkBoxPrintAmBlKommentarLines.TabIndex = 2;
            checkBoxPrintAmBlKommentarLines.Text = "Kommentarzeilen";
            checkBoxPrintAmBlKommentarLines.UseVisualStyleBackColor = true;
            // 
            // checkBoxPrintPositionAllLzSumLine
            // 
            checkBoxPrintPositionAllLzSumLine.AutoSize = true;
            checkBoxPrintPositionAllLzSumLine.Location = new Point(3, 26);
            checkBoxPrintPositionAllLzSumLine.Margin = new Padding(3, 0, 3, 0);
            checkBoxPrintPositionAllLzSumLine.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxPrintPositionAllLzSumLine.Name = "checkBoxPrintPositionAllLzSumLine";
            checkBoxPrintPositionAllLzSumLine.Size = new Size(180, 19);
            checkBoxPrintPositionAllLzSumLine.TabIndex = 0;
            checkBoxPrintPositionAllLzSumLine.Text = "Summenzeile Position alle LZ";
            checkBoxPrintPositionAllLzSumLine.UseVisualStyleBackColor = true;
            // 
            // checkBoxPrintPositionAllAkzSumLine
            // 
            checkBoxPrintPositionAllAkzSumLine.AutoSize = true;
            checkBoxPrintPositionAllAkzSumLine.Location = new Point(3, 50);
            checkBoxPrintPositionAllAkzSumLine.Margin = new Padding(3, 0, 3, 0);
            checkBoxPrintPositionAllAkzSumLine.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxPrintPositionAllAkzSumLine.Name = "checkBoxPrintPositionAllAkzSumLine";
            checkBoxPrintPositionAllAkzSumLine.Size = new Size(189, 19);
            checkBoxPrintPositionAllAkzSumLine.TabIndex = 1;
            checkBoxPrintPositionAllAkzSumLine.Text = "Summenzeile Position alle AKZ";
            checkBoxPrintPositionAllAkzSumLine.UseVisualStyleBackColor = true;
            // 
            // numberSeparatorControlMengen
            // 
            tableLayoutPanelRightCol.SetColumnSpan(numberSeparatorControlMengen, 2);
            numberSeparatorControlMengen.Dock = DockStyle.Fill;
            numberSeparatorControlMengen.Location = new Point(0, 68);
            numberSeparatorControlMengen.Margin = new Padding(0);
            numberSeparatorControlMengen.Name = "numberSeparatorControlMengen";
            numberSeparatorControlMengen.Size = new Size(251, 81);
            numberSeparatorControlMengen.TabIndex = 0;
            // 
            // groupBoxSumSheet
            // 
            tableLayoutPanelRightCol.SetColumnSpan(groupBoxSumSheet, 2);
            groupBoxSumSheet.Controls.Add(tableLayoutPanelSummenblatt);
            groupBoxSumSheet.AutoSize = true;
            groupBoxSumSheet.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            groupBoxSumSheet.Dock = DockStyle.Fill;
            groupBoxSumSheet.Location = new Point(3, 263);
            groupBoxSumSheet.Name = "groupBoxSumSheet";
            groupBoxSumSheet.Padding = new Padding(4, 3, 4, 3);
            groupBoxSumSheet.Size = new Size(245, 94);
            groupBoxSumSheet.TabIndex = 33;
            groupBoxSumSheet.TabStop = false;
            groupBoxSumSheet.Text = "Aufmaßblatt-Informationen";
            // 
            // tableLayoutPanelSummenblatt
            // 
            tableLayoutPanelSummenblatt.ColumnCount = 1;
            tableLayoutPanelSummenblatt.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutPanelSummenblatt.Controls.Add(checkBoxAmBlResult, 0, 2);
            tableLayoutPanelSummenblatt.Controls.Add(checkBoxAmBlName, 0, 1);
            tableLayoutPanelSummenblatt.Controls.Add(checkBoxAmblNumber, 0, 0);
            tableLayoutPanelSummenblatt.AutoSize = true;
            tableLayoutPanelSummenblatt.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanelSummenblatt.Dock = DockStyle.Fill;
            tableLayoutPanelSummenblatt.Location = new Point(4, 19);
            tableLayoutPanelSummenblatt.Name = "tableLayoutPanelSummenblatt";
            tableLayoutPanelSummenblatt.RowCount = 4;
            tableLayoutPanelSummenblatt.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanelSummenblatt.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanelSummenblatt.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanelSummenblatt.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanelSummenblatt.Size = new Size(237, 72);
            tableLayoutPanelSummenblatt.TabIndex = 0;
            // 
            // checkBoxAmBlResult
            // 
            checkBoxAmBlResult.AutoSize = true;
            checkBoxAmBlResult.Location = new Point(3, 50);
            checkBoxAmBlResult.Margin = new Padding(3, 0, 3, 0);
            checkBoxAmBlResult.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxAmBlResult.Name = "checkBoxAmBlResult";
            checkBoxAmBlResult.Size = new Size(105, 19);
            checkBoxAmBlResult.TabIndex = 2;
            checkBoxAmBlResult.Text = "AmBl-Ergebnis";
            checkBoxAmBlResult.UseVisualStyleBackColor = true;
            // 
            // checkBoxAmBlName
            // 
            checkBoxAmBlName.AutoSize = true;
            checkBoxAmBlName.Location = new Point(3, 26);
            checkBoxAmBlName.Margin = new Padding(3, 0, 3, 0);
            checkBoxAmBlName.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxAmBlName.Name = "checkBoxAmBlName";
            checkBoxAmBlName.Size = new Size(128, 19);
            checkBoxAmBlName.TabIndex = 1;
            checkBoxAmBlName.Text = "AmBl-Bezeichnung";
            checkBoxAmBlName.UseVisualStyleBackColor = true;
            // 
            // checkBoxAmblNumber
            // 
            checkBoxAmblNumber.AutoSize = true;
            checkBoxAmblNumber.Location = new Point(3, 2);
            checkBoxAmblNumber.Margin = new Padding(3, 0, 3, 0);
            checkBoxAmblNumber.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            checkBoxAmblNumber.Name = "checkBoxAmblNumber";
            checkBoxAmblNumber.Size = new Size(108, 19);
            checkBoxAmblNumber.TabIndex = 0;
            checkBoxAmblNumber.Text = "AmBl-Nummer";
            checkBoxAmblNumber.UseVisualStyleBackColor = true;
            // 
            // numberSeparatorControlPreise
            // 
            tableLayoutPanelRightCol.SetColumnSpan(numberSeparatorControlPreise, 2);
            numberSeparatorControlPreise.Dock = DockStyle.Fill;
            numberSeparatorControlPreise.Location = new Point(4, 182);
            numberSeparatorControlPreise.Margin = new Padding(3, 3, 3, 3);
            numberSeparatorControlPreise.Mode = NumberSeparatorMode.Preise;
            numberSeparatorControlPreise.Name = "numberSeparatorControlPreise";
            numberSeparatorControlPreise.Size = new Size(243, 75);
            numberSeparatorControlPreise.TabIndex = 35;
            // 
            // numericUpDownNachkomma
            // 
            numericUpDownNachkomma.Dock = DockStyle.Fill;
            numericUpDownNachkomma.Location = new Point(194, 152);
            numericUpDownNachkomma.Maximum = new decimal(new int[] { 3, 0, 0, 0 });
            numericUpDownNachkomma.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
            numericUpDownNachkomma.Name = "numericUpDownNachkomma";
            numericUpDownNachkomma.Size = new Size(54, 23);
            numericUpDownNachkomma.TabIndex = 36;
            numericUpDownNachkomma.Value = new decimal(new int[] { 3, 0, 0, 0 });
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Dock = DockStyle.Fill;
            label3.Location = new Point(3, 149);
            label3.Name = "label3";
            label3.Size = new Size(185, 30);
            label3.TabIndex = 37;
            label3.Text = "Nachkommastellen";
            label3.TextAlign = ContentAlignment.MiddleRight;
            // 
            // TabFormatAmBl
            // 
            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanelMain);
            Name = "TabFormatAmBl";
            Size = new Size(724, 490);
            groupBoxTextFormat.ResumeLayout(false);
            groupBoxPageBreak.ResumeLayout(false);
            tableLayoutPanelPageBreak.ResumeLayout(false);
            tableLayoutPanelPageBreak.PerformLayout();
            tableLayoutPanelMain.ResumeLayout(false);
            tableLayoutPanelLeftCol.ResumeLayout(false);
            tableLayoutPanelLeftCol.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)colorPickEditBgColorTitel.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)colorPickEditBgColorPosition.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)colorPickEditBgColorSum.Properties).EndInit();
            tableLayoutPanelRightCol.ResumeLayout(false);
            tableLayoutPanelRightCol.PerformLayout();
            groupBoxPosWiseOptions.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            groupBoxSumSheet.ResumeLayout(false);
            tableLayoutPanelSummenblatt.ResumeLayout(false);
            tableLayoutPanelSummenblatt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numericUpDownNachkomma).EndInit();
            ResumeLayout(false);
        }

        #endregion // Designer
    }
}
