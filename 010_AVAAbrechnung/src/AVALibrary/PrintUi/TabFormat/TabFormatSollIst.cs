/*
 * Shows the print format tab for the planned-versus-actual position printout and moves its
 * settings between the controls and a DruckParamsPositionSollIst object. SetForm copies fonts,
 * separators, page-break flags and the start page from the parameters into the controls, and
 * SaveForm writes them back. Both methods cast the passed DruckParams and report an error without
 * touching any control if the cast fails. The start-page box also writes into the stored
 * parameters as it is typed, so _dp must already be set by SetForm or SaveForm.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using LanbeVio.UiControls.FontDialog;
using AVAAbrechnung.Properties;
using AVALibrary.PrintUi.TabFormat.Components;
using LanbeVio.Config.Datatypes;
using static LanbeVio.Config.Datatypes.PrintFormatObject;

namespace AVALibrary.PrintUi.TabFormat
{
    public class TabFormatSollIst : AvaUserControl, IPrintOptionsInterface
    {
        /// <summary>
        /// Holds the parameters from the last SetForm or SaveForm call; the start-page handler
        /// writes into it directly.
        /// </summary>
        private DruckParamsPositionSollIst _dp;
        /// <summary>
        /// Set to true only while SetForm fills the controls; when the parameter type is wrong, the
        /// early return leaves the flag as it was.
        /// </summary>
        public bool FormIsLoading { get; set; }

        private IContainer components;
        private GroupBox groupBoxStartseite;
        private GroupBox groupBoxTextFormat;
        private Label label1;
        private TextBox textBoxZusatzpositionkennzeichen;
        private CheckBox checkBoxStichwortGrossbuchstaben;
        private GroupBox groupBoxSeitenumbruch;
        private TableLayoutPanel tableLayoutPanelSeitenumbruch2;
        private TextBox textBoxStartseite;
        private Label label2;
        private TableLayoutPanel tableLayoutPanelSetenumbruch;
        private TableLayoutPanel tableLayoutPanelMain;
        private TableLayoutPanel tableLayoutPanelMiddleCol;
        private TableLayoutPanel tableLayoutPanelLeftCol;
        private TableLayoutPanel tableLayoutPanelTextFormat;
        private TableLayoutPanel tableLayoutPanelRightCol;
        private NumberSeparatorControl numberSeparatorControl;
        private FontControl fontControl;
        private CheckBox checkBoxPageBreakHg;
        private CheckBox checkBoxPageBreakOg;
        private CheckBox checkBoxPageBreakLg;
        private CheckBox checkBoxPageBreakUlg;
        private Label labelTrennzeichen;
        private AvaTextBox textBoxTrennzeichen;

        public TabFormatSollIst()
        {
            InitializeComponent();
        }

        public void SetForm(DataControl dc, DruckParams dp, AvaError ae)
        {
            _dp = dp as DruckParamsPositionSollIst;

            if (_dp == null)
            {
                ae.OnError("Tab Format", ErrorType.Error, Resources.Params_WrongParamLoaded);
                return;
            }

            //Form soll nicht als "geändert" angezeigt werden, weil die Fonts umgesetz worden sind.
            FormIsLoading = true;

            // A new dialog bound to dc is created on every SetForm call.
            FontDialog = new AvaFontDialog(dc);

            // Each font object of the parameters is registered with a running number from 1 to 9
            // and the regular text type, so the font control edits those same objects.
            fontControl.InitFonts(
                new FontControl.PrintFormObjectUiCollection
                {
                    new FontControl.PrintFormatObjectUi(1, _dp.FStandard, FontType.RegularText),
                        new FontControl.PrintFormatObjectUi(2, _dp.FPositionsnummer, FontType.RegularText),
                        new FontControl.PrintFormatObjectUi(3, _dp.FStichwort, FontType.RegularText),
                        new FontControl.PrintFormatObjectUi(4, _dp.FMengeEinheit, FontType.RegularText),
                        new FontControl.PrintFormatObjectUi(5,  _dp.FIstMengen, FontType.RegularText),
                        new FontControl.PrintFormatObjectUi(6,  _dp.FPreis, FontType.RegularText),
                        new FontControl.PrintFormatObjectUi(7,  _dp.FDifferenzbetrag, FontType.RegularText),
                        new FontControl.PrintFormatObjectUi(8,  _dp.FDifferenzbetragUnter, FontType.RegularText),
                        new FontControl.PrintFormatObjectUi(9,  _dp.FDifferenzbetragUeber, FontType.RegularText),
                }
            );

            fontControl.SetControl(dc, dc.ConfigPrg.UiP);

            checkBoxStichwortGrossbuchstaben.Checked = _dp.StichwortCapitalized;
            // The box is disabled, so it keeps "Z" whatever the parameters hold, and SaveForm
            // stores "Z" back.
            textBoxZusatzpositionkennzeichen.Text = "Z";
            textBoxTrennzeichen.Text = _dp.PosTrennzeichen;

            checkBoxPageBreakHg.Checked = _dp.PageBreakHg;
            checkBoxPageBreakOg.Checked = _dp.PageBreakOg;
            checkBoxPageBreakLg.Checked = _dp.PageBreakLg;
            checkBoxPageBreakUlg.Checked = _dp.PageBreakUlg;

            // Setting the text raises the TextChanged handler, which parses it back into
            // _dp.Startseite.
            textBoxStartseite.Text = _dp.Startseite.ToString();

            numberSeparatorControl.SetControl(_dp);

            //Form soll nicht als "geändert" angezeigt werden, weil die Fonts umgesetz worden sind.
            FormIsLoading = false;
        }

        /// <summary>
        /// Called with the parameters to fill; it does not read the font objects, because the font
        /// control was given them directly in SetForm.
        /// </summary>
        public void SaveForm(DruckParams dp, AvaError ae)
        {
            _dp = dp as DruckParamsPositionSollIst;

            if (_dp == null)
            {
                ae.OnError("Tab Format", ErrorType.Error, Resources.Params_WrongParamLoaded);
                return;
            }

            _dp.StichwortCapitalized = checkBoxStichwortGrossbuchstaben.Checked;
            _dp.ZusatzpositionsKennzeichen = textBoxZusatzpositionkennzeichen.Text;
            _dp.PosTrennzeichen = textBoxTrennzeichen.Text;

            _dp.PageBreakHg = checkBoxPageBreakHg.Checked;
            _dp.PageBreakOg = checkBoxPageBreakOg.Checked;
            _dp.PageBreakLg = checkBoxPageBreakLg.Checked;
            _dp.PageBreakUlg = checkBoxPageBreakUlg.Checked;

            // Converts the start page again at save time, although the TextChanged handler has
            // already kept it current.
            _dp.Startseite = ConvertUtils.StringToInt(textBoxStartseite.Text);

            numberSeparatorControl.SaveControl(_dp);
        }

        /// <summary>
        /// Keeps _dp.Startseite in step with the box while the user types. Empty or non-numeric
        /// text, such as "12a", fails TryParse and is replaced with "1". That change raises this
        /// handler again, which then stores 1.
        /// </summary>
        private void textBoxStartseite_TextChanged(object sender, EventArgs e)
        {
            if (int.TryParse(textBoxStartseite.Text, out _dp.Startseite))
                _dp.Startseite = Convert.ToInt32(textBoxStartseite.Text);
            else
                textBoxStartseite.Text = @"1";
        }

        /// <summary>
        /// Disposes the designer container only on an explicit dispose; the child controls are
        /// released by the base class.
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
        /// Arranges three equal columns: fonts and text options on the left, page breaks and start
        /// page in the middle, number separators on the right.
        /// </summary>
        private void InitializeComponent()
        {
            groupBoxStartseite = new GroupBox();
            tableLayoutPanelSeitenumbruch2 = new TableLayoutPanel();
            textBoxStartseite = new TextBox();
            label2 = new Label();
            groupBoxTextFormat = new GroupBox();
            fontControl = new FontControl();
            label1 = new Label();
            textBoxZusatzpositionkennzeichen = new TextBox();
            checkBoxStichwortGrossbuchstaben = new CheckBox();
            groupBoxSeitenumbruch = new GroupBox();
            tableLayoutPanelSetenumbruch = new TableLayoutPanel();
            checkBoxPageBreakUlg = new CheckBox();
            checkBoxPageBreakLg = new CheckBox();
            checkBoxPageBreakHg = new CheckBox();
            checkBoxPageBreakOg = new CheckBox();
            tableLayoutPanelMain = new TableLayoutPanel();
            tableLayoutPanelMiddleCol = new TableLayoutPanel();
            tableLayoutPanelLeftCol = new TableLayoutPanel();
            tableLayoutPanelTextFormat = new TableLayoutPanel();
            textBoxTrennzeichen = new AvaTextBox();
            labelTrennzeichen = new Label();
            tableLayoutPanelRightCol = new TableLayoutPanel();
            numberSeparatorControl = new NumberSeparatorControl();
            groupBoxStartseite.SuspendLayout();
            tableLayoutPanelSeitenumbruch2.SuspendLayout();
            groupBoxTextFormat.SuspendLayout();
            groupBoxSeitenumbruch.SuspendLayout();
            tableLayoutPanelSetenumbruch.SuspendLayout();
            tableLayoutPanelMain.SuspendLayout();
            tableLayoutPanelMiddleCol.SuspendLayout();
            tableLayoutPanelLeftCol.SuspendLayout();
            tableLayoutPanelTextFormat.SuspendLayout();
            tableLayoutPanelRightCol.SuspendLayout();
            SuspendLayout();
            // 
            // groupBoxStartseite
            // 
            groupBoxStartseite.Controls.Add(tableLayoutPanelSeitenumbruch2);
            groupBoxStartseite.Dock = DockStyle.Fill;
            groupBoxStartseite.Location = new Point(0, 122);
            groupBoxStartseite.Margin = new Padding(0);
            groupBoxStartseite.Name = "groupBoxStartseite";
            groupBoxStartseite.Padding = new Padding(0);
            groupBoxStartseite.Size = new Size(233, 45);
            groupBoxStartseite.TabIndex = 25;
            groupBoxStartseite.TabStop = false;
            // 
            // tableLayoutPanelSeitenumbruch2
            // 
            tableLayoutPanelSeitenumbruch2.ColumnCount = 2;
            tableLayoutPanelSeitenumbruch2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelSeitenumbruch2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 47F));
            tableLayoutPanelSeitenumbruch2.Controls.Add(textBoxStartseite, 1, 0);
            tableLayoutPanelSeitenumbruch2.Controls.Add(label2, 0, 0);
            tableLayoutPanelSeitenumbruch2.Dock = DockStyle.Fill;
            tableLayoutPanelSeitenumbruch2.Location = new Point(0, 16);
            tableLayoutPanelSeitenumbruch2.Name = "tableLayoutPanelSeitenumbruch2";
            tableLayoutPanelSeitenumbruch2.RowCount = 1;
            tableLayoutPanelSeitenumbruch2.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            tableLayoutPanelSeitenumbruch2.Size = new Size(233, 29);
            tableLayoutPanelSeitenumbruch2.TabIndex = 1;
            // 
            // textBoxStartseite
            // 
            textBoxStartseite.Dock = DockStyle.Fill;
            textBoxStartseite.Location = new Point(190, 3);
            textBoxStartseite.Margin = new Padding(4, 3, 4, 3);
            textBoxStartseite.MaxLength = 5;
            textBoxStartseite.Name = "textBoxStartseite";
            textBoxStartseite.Size = new Size(39, 23);
            textBoxStartseite.TabIndex = 17;
            textBoxStartseite.Text = "1";
            textBoxStartseite.TextChanged += textBoxStartseite_TextChanged;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.ForeColor = SystemColors.ControlText;
            label2.Location = new Point(4, 6);
            label2.Margin = new Padding(4, 6, 4, 0);
            label2.Name = "label2";
            label2.Size = new Size(55, 15);
            label2.TabIndex = 18;
            label2.Text = "Startseite";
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
            groupBoxTextFormat.Size = new Size(233, 335);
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
            fontControl.Size = new Size(233, 319);
            fontControl.TabIndex = 0;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = DockStyle.Fill;
            label1.ForeColor = SystemColors.ControlText;
            label1.Location = new Point(3, 26);
            label1.Margin = new Padding(3, 2, 2, 2);
            label1.Name = "label1";
            label1.Size = new Size(192, 22);
            label1.TabIndex = 16;
            label1.Text = "Zusatzpositionkennzeichen";
            // 
            // textBoxZusatzpositionkennzeichen
            // 
            textBoxZusatzpositionkennzeichen.Dock = DockStyle.Fill;
            textBoxZusatzpositionkennzeichen.Enabled = false;
            textBoxZusatzpositionkennzeichen.Location = new Point(200, 26);
            textBoxZusatzpositionkennzeichen.Margin = new Padding(3, 2, 2, 2);
            textBoxZusatzpositionkennzeichen.MaxLength = 1;
            textBoxZusatzpositionkennzeichen.Name = "textBoxZusatzpositionkennzeichen";
            textBoxZusatzpositionkennzeichen.Size = new Size(23, 23);
            textBoxZusatzpositionkennzeichen.TabIndex = 15;
            textBoxZusatzpositionkennzeichen.Text = "Z";
            // 
            // checkBoxStichwortGrossbuchstaben
            // 
            checkBoxStichwortGrossbuchstaben.AutoSize = true;
            checkBoxStichwortGrossbuchstaben.Checked = true;
            checkBoxStichwortGrossbuchstaben.CheckState = CheckState.Checked;
            checkBoxStichwortGrossbuchstaben.Dock = DockStyle.Fill;
            checkBoxStichwortGrossbuchstaben.ForeColor = SystemColors.ControlText;
            checkBoxStichwortGrossbuchstaben.Location = new Point(4, 3);
            checkBoxStichwortGrossbuchstaben.Margin = new Padding(4, 3, 4, 3);
            checkBoxStichwortGrossbuchstaben.Name = "checkBoxStichwortGrossbuchstaben";
            checkBoxStichwortGrossbuchstaben.Size = new Size(189, 18);
            checkBoxStichwortGrossbuchstaben.TabIndex = 4;
            checkBoxStichwortGrossbuchstaben.Text = "Stichwort in Großbuchstaben";
            checkBoxStichwortGrossbuchstaben.UseVisualStyleBackColor = true;
            // 
            // groupBoxSeitenumbruch
            // 
            groupBoxSeitenumbruch.Controls.Add(tableLayoutPanelSetenumbruch);
            groupBoxSeitenumbruch.Dock = DockStyle.Fill;
            groupBoxSeitenumbruch.ForeColor = SystemColors.ControlText;
            groupBoxSeitenumbruch.Location = new Point(0, 0);
            groupBoxSeitenumbruch.Margin = new Padding(0);
            groupBoxSeitenumbruch.Name = "groupBoxSeitenumbruch";
            groupBoxSeitenumbruch.Padding = new Padding(0);
            groupBoxSeitenumbruch.Size = new Size(233, 122);
            groupBoxSeitenumbruch.TabIndex = 22;
            groupBoxSeitenumbruch.TabStop = false;
            groupBoxSeitenumbruch.Text = "Seitenumbruch";
            // 
            // tableLayoutPanelSetenumbruch
            // 
            tableLayoutPanelSetenumbruch.ColumnCount = 1;
            tableLayoutPanelSetenumbruch.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelSetenumbruch.Controls.Add(checkBoxPageBreakUlg, 0, 3);
            tableLayoutPanelSetenumbruch.Controls.Add(checkBoxPageBreakLg, 0, 2);
            tableLayoutPanelSetenumbruch.Controls.Add(checkBoxPageBreakHg, 0, 0);
            tableLayoutPanelSetenumbruch.Controls.Add(checkBoxPageBreakOg, 0, 1);
            tableLayoutPanelSetenumbruch.Dock = DockStyle.Fill;
            tableLayoutPanelSetenumbruch.Location = new Point(0, 16);
            tableLayoutPanelSetenumbruch.Name = "tableLayoutPanelSetenumbruch";
            tableLayoutPanelSetenumbruch.RowCount = 5;
            tableLayoutPanelSetenumbruch.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            tableLayoutPanelSetenumbruch.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            tableLayoutPanelSetenumbruch.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            tableLayoutPanelSetenumbruch.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            tableLayoutPanelSetenumbruch.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelSetenumbruch.Size = new Size(233, 106);
            tableLayoutPanelSetenumbruch.TabIndex = 0;
            // 
            // checkBoxPageBreakUlg
            // 
            checkBoxPageBreakUlg.AutoSize = true;
            checkBoxPageBreakUlg.Dock = DockStyle.Fill;
            checkBoxPageBreakUlg.ForeColor = SystemColors.ControlText;
            checkBoxPageBreakUlg.Location = new Point(3, 71);
            checkBoxPageBreakUlg.Margin = new Padding(3, 2, 2, 2);
            checkBoxPageBreakUlg.Name = "checkBoxPageBreakUlg";
            checkBoxPageBreakUlg.Size = new Size(228, 19);
            checkBoxPageBreakUlg.TabIndex = 26;
            checkBoxPageBreakUlg.Text = "Seitenvorschub bei ULG";
            checkBoxPageBreakUlg.UseVisualStyleBackColor = true;
            // 
            // checkBoxPageBreakLg
            // 
            checkBoxPageBreakLg.AutoSize = true;
            checkBoxPageBreakLg.Dock = DockStyle.Fill;
            checkBoxPageBreakLg.ForeColor = SystemColors.ControlText;
            checkBoxPageBreakLg.Location = new Point(3, 48);
            checkBoxPageBreakLg.Margin = new Padding(3, 2, 2, 2);
            checkBoxPageBreakLg.Name = "checkBoxPageBreakLg";
            checkBoxPageBreakLg.Size = new Size(228, 19);
            checkBoxPageBreakLg.TabIndex = 26;
            checkBoxPageBreakLg.Text = "Seitenvorschub bei LG";
            checkBoxPageBreakLg.UseVisualStyleBackColor = true;
            // 
            // checkBoxPageBreakHg
            // 
            checkBoxPageBreakHg.AutoSize = true;
            checkBoxPageBreakHg.Dock = DockStyle.Fill;
            checkBoxPageBreakHg.ForeColor = SystemColors.ControlText;
            checkBoxPageBreakHg.Location = new Point(3, 2);
            checkBoxPageBreakHg.Margin = new Padding(3, 2, 2, 2);
            checkBoxPageBreakHg.Name = "checkBoxPageBreakHg";
            checkBoxPageBreakHg.Size = new Size(228, 19);
            checkBoxPageBreakHg.TabIndex = 12;
            checkBoxPageBreakHg.Text = "Seitenvorschub bei HG";
            checkBoxPageBreakHg.UseVisualStyleBackColor = true;
            // 
            // checkBoxPageBreakOg
            // 
            checkBoxPageBreakOg.AutoSize = true;
            checkBoxPageBreakOg.Dock = DockStyle.Fill;
            checkBoxPageBreakOg.ForeColor = SystemColors.ControlText;
            checkBoxPageBreakOg.Location = new Point(3, 25);
            checkBoxPageBreakOg.Margin = new Padding(3, 2, 2, 2);
            checkBoxPageBreakOg.Name = "checkBoxPageBreakOg";
            checkBoxPageBreakOg.Size = new Size(228, 19);
            checkBoxPageBreakOg.TabIndex = 13;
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
            tableLayoutPanelMain.Location = new Point(0, 0);
            tableLayoutPanelMain.Margin = new Padding(4, 3, 4, 3);
            tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            tableLayoutPanelMain.RowCount = 1;
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelMain.Size = new Size(724, 460);
            tableLayoutPanelMain.TabIndex = 30;
            // 
            // tableLayoutPanelMiddleCol
            // 
            tableLayoutPanelMiddleCol.ColumnCount = 1;
            tableLayoutPanelMiddleCol.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelMiddleCol.Controls.Add(groupBoxStartseite, 0, 1);
            tableLayoutPanelMiddleCol.Controls.Add(groupBoxSeitenumbruch, 0, 0);
            tableLayoutPanelMiddleCol.Dock = DockStyle.Fill;
            tableLayoutPanelMiddleCol.Location = new Point(245, 3);
            tableLayoutPanelMiddleCol.Margin = new Padding(4, 3, 4, 3);
            tableLayoutPanelMiddleCol.Name = "tableLayoutPanelMiddleCol";
            tableLayoutPanelMiddleCol.RowCount = 3;
            tableLayoutPanelMiddleCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 122F));
            tableLayoutPanelMiddleCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 45F));
            tableLayoutPanelMiddleCol.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelMiddleCol.Size = new Size(233, 454);
            tableLayoutPanelMiddleCol.TabIndex = 2;
            // 
            // tableLayoutPanelLeftCol
            // 
            tableLayoutPanelLeftCol.ColumnCount = 1;
            tableLayoutPanelLeftCol.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelLeftCol.Controls.Add(tableLayoutPanelTextFormat, 0, 1);
            tableLayoutPanelLeftCol.Controls.Add(groupBoxTextFormat, 0, 0);
            tableLayoutPanelLeftCol.Dock = DockStyle.Fill;
            tableLayoutPanelLeftCol.Location = new Point(4, 3);
            tableLayoutPanelLeftCol.Margin = new Padding(4, 3, 4, 3);
            tableLayoutPanelLeftCol.Name = "tableLayoutPanelLeftCol";
            tableLayoutPanelLeftCol.RowCount = 2;
            tableLayoutPanelLeftCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 335F));
            tableLayoutPanelLeftCol.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelLeftCol.Size = new Size(233, 454);
            tableLayoutPanelLeftCol.TabIndex = 1;
            // 
            // tableLayoutPanelTextFormat
            // 
            tableLayoutPanelTextFormat.ColumnCount = 2;
            tableLayoutPanelTextFormat.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelTextFormat.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 28F));
            tableLayoutPanelTextFormat.Controls.Add(textBoxTrennzeichen, 1, 2);
            tableLayoutPanelTextFormat.Controls.Add(labelTrennzeichen, 0, 2);
            tableLayoutPanelTextFormat.Controls.Add(checkBoxStichwortGrossbuchstaben, 0, 0);
            tableLayoutPanelTextFormat.Controls.Add(textBoxZusatzpositionkennzeichen, 1, 1);
            tableLayoutPanelTextFormat.Controls.Add(label1, 0, 1);
            tableLayoutPanelTextFormat.Dock = DockStyle.Fill;
            tableLayoutPanelTextFormat.Location = new Point(4, 338);
            tableLayoutPanelTextFormat.Margin = new Padding(4, 3, 4, 3);
            tableLayoutPanelTextFormat.Name = "tableLayoutPanelTextFormat";
            tableLayoutPanelTextFormat.RowCount = 4;
            tableLayoutPanelTextFormat.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            tableLayoutPanelTextFormat.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelTextFormat.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            tableLayoutPanelTextFormat.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelTextFormat.Size = new Size(225, 113);
            tableLayoutPanelTextFormat.TabIndex = 0;
            // 
            // textBoxTrennzeichen
            // 
            textBoxTrennzeichen.DecimalDigits = 0;
            textBoxTrennzeichen.DecimalValue = 0M;
            textBoxTrennzeichen.DelayedTextChangedTimeout = 3000;
            textBoxTrennzeichen.Dock = DockStyle.Fill;
            textBoxTrennzeichen.ForceNumber = false;
            textBoxTrennzeichen.Location = new Point(200, 52);
            textBoxTrennzeichen.Margin = new Padding(3, 2, 2, 2);
            textBoxTrennzeichen.MaxLength = 3;
            textBoxTrennzeichen.MaxValue = 0M;
            textBoxTrennzeichen.MinValue = 0M;
            textBoxTrennzeichen.Name = "textBoxTrennzeichen";
            textBoxTrennzeichen.RegexMask = null;
            textBoxTrennzeichen.RegexMaskDropWarningMessage = "Zeichen nicht erlaubt!";
            textBoxTrennzeichen.RegexMaskDropWarningShown = false;
            textBoxTrennzeichen.Size = new Size(23, 23);
            textBoxTrennzeichen.TabIndex = 22;
            // 
            // labelTrennzeichen
            // 
            labelTrennzeichen.AutoSize = true;
            labelTrennzeichen.Dock = DockStyle.Fill;
            labelTrennzeichen.Location = new Point(3, 52);
            labelTrennzeichen.Margin = new Padding(3, 2, 2, 2);
            labelTrennzeichen.Name = "labelTrennzeichen";
            labelTrennzeichen.Size = new Size(192, 22);
            labelTrennzeichen.TabIndex = 21;
            labelTrennzeichen.Text = "Positions-Trennzeichen";
            labelTrennzeichen.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanelRightCol
            // 
            tableLayoutPanelRightCol.ColumnCount = 1;
            tableLayoutPanelRightCol.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelRightCol.Controls.Add(numberSeparatorControl, 0, 0);
            tableLayoutPanelRightCol.Dock = DockStyle.Fill;
            tableLayoutPanelRightCol.Location = new Point(486, 3);
            tableLayoutPanelRightCol.Margin = new Padding(4, 3, 4, 3);
            tableLayoutPanelRightCol.Name = "tableLayoutPanelRightCol";
            tableLayoutPanelRightCol.RowCount = 2;
            tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 76F));
            tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            tableLayoutPanelRightCol.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
            tableLayoutPanelRightCol.Size = new Size(234, 454);
            tableLayoutPanelRightCol.TabIndex = 0;
            // 
            // numberSeparatorControl
            // 
            numberSeparatorControl.Dock = DockStyle.Fill;
            numberSeparatorControl.Location = new Point(4, 3);
            numberSeparatorControl.Margin = new Padding(4, 3, 4, 3);
            numberSeparatorControl.Name = "numberSeparatorControl";
            numberSeparatorControl.Size = new Size(226, 70);
            numberSeparatorControl.TabIndex = 28;
            // 
            // TabFormatSollIst
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanelMain);
            Margin = new Padding(4, 3, 4, 3);
            Name = "TabFormatSollIst";
            Size = new Size(724, 460);
            groupBoxStartseite.ResumeLayout(false);
            tableLayoutPanelSeitenumbruch2.ResumeLayout(false);
            tableLayoutPanelSeitenumbruch2.PerformLayout();
            groupBoxTextFormat.ResumeLayout(false);
            groupBoxSeitenumbruch.ResumeLayout(false);
            tableLayoutPanelSetenumbruch.ResumeLayout(false);
            tableLayoutPanelSetenumbruch.PerformLayout();
            tableLayoutPanelMain.ResumeLayout(false);
            tableLayoutPanelMiddleCol.ResumeLayout(false);
            tableLayoutPanelLeftCol.ResumeLayout(false);
            tableLayoutPanelTextFormat.ResumeLayout(false);
            tableLayoutPanelTextFormat.PerformLayout();
            tableLayoutPanelRightCol.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
