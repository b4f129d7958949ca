/*
 * A user control for the format settings of an MB protocol print parameter set: six fonts, two
 * page-break options, two background colours and number separators. SetForm copies values from the
 * parameter object into the controls, and SaveForm writes the control values back. Both accept
 * only a DruckParamsMbProtocol; for anything else they report an error and return, leaving the
 * controls or the parameters unchanged. ReInit reloads the controls from new parameters, reusing
 * the data control kept by the last SetForm. ApplyCustomDpiLayout recomputes the fixed row heights
 * from a scaled base height.
 */
using System.Drawing;
using LanbeVio;
using static LanbeVio.Config.Datatypes.PrintFormatObject;
using static LanbeVio.Config.Datatypes.PrintEnums;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.UiControls;
using LanbeVio.UiControls.FontDialog;
using AVALibrary.Properties;
using AVALibrary.PrintUi.TabFormat.Components;
using System.Windows.Forms;

namespace AVALibrary.PrintUi.TabFormat
{
    ///  <summary>
    /// Summary description for TabFormatMbProtokoll.
    /// </summary>
    public class TabFormatMbProtokoll : AvaUserControl, IPrintOptionsInterface
    {
        /// <summary>
        /// Assigned only in SetForm. ReInit passes it back in, so a ReInit before any SetForm hands
        /// SetForm a null data control.
        /// </summary>
        private LanbeVio.DataControl _dc;
        private LanbeVio.Config.Output.DruckParamsMbProtocol _dp;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBoxTextFormat;
        private System.Windows.Forms.GroupBox groupBoxPageBreak;
        private System.Windows.Forms.CheckBox checkBoxGeschuetzterSeitenumbruch;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRightcol;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLeftCol;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelPageBreak;
        private System.Windows.Forms.CheckBox checkBoxPageBreakTitelsatz;
        private FontControl fontControl;
        private NumberSeparatorControl numberSeparatorControl;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.ColorPickEdit colorPickEditBgColorPosition;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.ColorPickEdit colorPickEditBgColorTitel;

        /// <summary>
        /// True only while SetForm is pushing parameter values into the controls.
        /// </summary>
        public bool FormIsLoading { get; set; }

        public TabFormatMbProtokoll()
        {
            InitializeComponent();   // required for Windows Form Designer support

            CaptureDesignerLayoutBaseline();
        }

        protected override void ApplyCustomDpiLayout()
        {
            // The designer row height of 26, scaled for the current DPI, is used for both check
            // box rows.
            int controlHeight = AvaLayout.Scale(26, this);
            tableLayoutPanelPageBreak.RowStyles[0].Height = controlHeight;
            tableLayoutPanelPageBreak.RowStyles[1].Height = controlHeight;

            // The page-break group box needs two check box rows plus its caption font height,
            // padding and margin. If Scale returns 26, this is 52 + font height + 6 (padding 3 top
            // and 3 bottom) + 0 (margin).
            tableLayoutPanelRightcol.RowStyles[0].Height = (2 * controlHeight) + groupBoxPageBreak.Font.Height + groupBoxPageBreak.Padding.Vertical + groupBoxPageBreak.Margin.Vertical;
            // The number separator row takes the control's own RequiredHeight plus its margin,
            // which is zero in the designer.
            tableLayoutPanelRightcol.RowStyles[1].Height = numberSeparatorControl.RequiredHeight + numberSeparatorControl.Margin.Vertical;
        }

        /// <summary>
        /// (Re)set Form
        /// </summary>
        public void SetForm(LanbeVio.DataControl dc, LanbeVio.Config.Output.DruckParams dp, LanbeVio.DataTypes.Error.AvaError ae)
        {
            _dc = dc;
            // The as cast yields null for a wrong type and also for a null argument. Both cases
            // end in the error path below, before any control is touched.
            _dp = dp as LanbeVio.Config.Output.DruckParamsMbProtocol;
            if (_dp == null)
            {
                ae.OnError("Tab Format", ErrorType.Error, Resources.Params_WrongParamLoaded);
                return;
            }

            // Raised before any control value changes and lowered only after the last one is set.
            FormIsLoading = true;

            //Text formatieren
            FontDialog = new AvaFontDialog(dc);

            // Each entry pairs a numeric id with the font object taken directly from the
            // parameters, plus its display name.
            fontControl.InitFonts(new FontControl.PrintFormObjectUiCollection
            {
                new FontControl.PrintFormatObjectUi(1, _dp.FStandard, FontType.Normal)
                {
                    Name = Resources.TabFormatMbProtokoll_FontStandard
                },
                new FontControl.PrintFormatObjectUi(2, _dp.FContent, FontType.Normal)
                {
                    Name = Resources.TabFormatMbProtokoll_FontInhalt
                },
                new FontControl.PrintFormatObjectUi(3, _dp.FStichwort, FontType.Normal)
                {
                    Name = Resources.TabFormatMbProtokoll_FontStichwort
                },
                new FontControl.PrintFormatObjectUi(4, _dp.FTitelsatz, FontType.Normal)
                {
                    Name = Resources.TabFormatMbProtokoll_FontTitelsatz
                },
                new FontControl.PrintFormatObjectUi(5, _dp.FKommentar, FontType.Normal)
                {
                    Name = Resources.TabFormatMbProtokoll_FontKommentar
                },
                new FontControl.PrintFormatObjectUi(6, _dp.FSum, FontType.Normal)
                {
                    Name = Resources.TabFormatMbProtokoll_FontSumme
                }
            });

            fontControl.SetControl(dc, dc.ConfigPrg.UiP);

            // Any value other than None checks the box. SaveForm writes back only None or
            // OnlyPreisleisten, so any other non-None value becomes OnlyPreisleisten after a load
            // and save.
            checkBoxGeschuetzterSeitenumbruch.Checked = _dp.PrintFormatUmbruch != PrintFormatGeschuetzterUmbruch.None;
            checkBoxPageBreakTitelsatz.Checked = _dp.PageBreakTitelsatz;
            colorPickEditBgColorTitel.Color = _dp.BgColorTitel;
            colorPickEditBgColorPosition.Color = _dp.BgColorPosition;
            // dp and _dp are the same object here, because the cast above succeeded.
            numberSeparatorControl.SetControl(dp.NfpMengen);
            FormIsLoading = false;
        }

        /// <summary>
        /// Save Values in printing Class
        /// </summary>
        public void SaveForm(LanbeVio.Config.Output.DruckParams dp, LanbeVio.DataTypes.Error.AvaError ae)
        {
            // Replaces the reference kept by SetForm, so later ReInit or SaveForm calls work with
            // this object.
            _dp = dp as LanbeVio.Config.Output.DruckParamsMbProtocol;
            if (_dp == null)
            {
                ae.OnError("Tab Format", ErrorType.Error, Resources.Params_WrongParamLoaded);
                return;
            }

            _dp.PrintFormatUmbruch = checkBoxGeschuetzterSeitenumbruch.Checked ? PrintFormatGeschuetzterUmbruch.OnlyPreisleisten : PrintFormatGeschuetzterUmbruch.None;
            _dp.PageBreakTitelsatz = checkBoxPageBreakTitelsatz.Checked;
            // An empty colour is stored as null. Any other colour becomes an HTML string, for
            // example Color.FromArgb(255, 0, 0) gives "#FF0000".
            _dp.BgColorTitelHtml = colorPickEditBgColorTitel.Color == Color.Empty ? null : ColorTranslator.ToHtml(colorPickEditBgColorTitel.Color);
            _dp.BgColorPositionHtml = colorPickEditBgColorPosition.Color == Color.Empty ? null : ColorTranslator.ToHtml(colorPickEditBgColorPosition.Color);
            numberSeparatorControl.SaveControl(dp.NfpMengen);
        }

        public void ReInit(DruckParamsMbProtocol dp, AvaError ae)
        {
            // SetForm casts and assigns _dp again, so this assignment only keeps the reference
            // consistent.
            _dp = dp;
            SetForm(_dc, _dp, ae);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Three equal columns: the left table spans two of them (fonts, then two colour rows), and
        /// the right table holds page breaks above number separators.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxTextFormat = new System.Windows.Forms.GroupBox();
            this.fontControl = new AVALibrary.PrintUi.TabFormat.Components.FontControl();
            this.groupBoxPageBreak = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelPageBreak = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxPageBreakTitelsatz = new System.Windows.Forms.CheckBox();
            this.checkBoxGeschuetzterSeitenumbruch = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelLeftCol = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.colorPickEditBgColorPosition = new DevExpress.XtraEditors.ColorPickEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.colorPickEditBgColorTitel = new DevExpress.XtraEditors.ColorPickEdit();
            this.tableLayoutPanelRightcol = new System.Windows.Forms.TableLayoutPanel();
            this.numberSeparatorControl = new AVALibrary.PrintUi.TabFormat.Components.NumberSeparatorControl();
            this.groupBoxTextFormat.SuspendLayout();
            this.groupBoxPageBreak.SuspendLayout();
            this.tableLayoutPanelPageBreak.SuspendLayout();
            this.tableLayoutPanelMain.SuspendLayout();
            this.tableLayoutPanelLeftCol.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorPickEditBgColorPosition.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorPickEditBgColorTitel.Properties)).BeginInit();
            this.tableLayoutPanelRightcol.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxTextFormat
            // 
            this.tableLayoutPanelLeftCol.SetColumnSpan(this.groupBoxTextFormat, 2);
            this.groupBoxTextFormat.Controls.Add(this.fontControl);
            this.groupBoxTextFormat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxTextFormat.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxTextFormat.Location = new System.Drawing.Point(0, 0);
            this.groupBoxTextFormat.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxTextFormat.Name = "groupBoxTextFormat";
            this.groupBoxTextFormat.Padding = new System.Windows.Forms.Padding(0);
            this.groupBoxTextFormat.Size = new System.Drawing.Size(474, 355);
            this.groupBoxTextFormat.TabIndex = 23;
            this.groupBoxTextFormat.TabStop = false;
            this.groupBoxTextFormat.Text = "Textformatierung";
            // 
            // fontControl
            // 
            this.fontControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fontControl.Location = new System.Drawing.Point(0, 16);
            this.fontControl.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.fontControl.Name = "fontControl";
            this.fontControl.Size = new System.Drawing.Size(474, 339);
            this.fontControl.TabIndex = 0;
            // 
            // groupBoxPageBreak
            // 
            this.groupBoxPageBreak.Controls.Add(this.tableLayoutPanelPageBreak);
            this.groupBoxPageBreak.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxPageBreak.ForeColor = System.Drawing.SystemColors.ControlText;
            this.groupBoxPageBreak.Location = new System.Drawing.Point(0, 0);
            this.groupBoxPageBreak.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxPageBreak.Name = "groupBoxPageBreak";
            this.groupBoxPageBreak.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxPageBreak.Size = new System.Drawing.Size(234, 76);
            this.groupBoxPageBreak.TabIndex = 22;
            this.groupBoxPageBreak.TabStop = false;
            this.groupBoxPageBreak.Text = "Seitenumbruch";
            this.groupBoxPageBreak.Visible = true;
            // 
            // tableLayoutPanelPageBreak
            // 
            this.tableLayoutPanelPageBreak.ColumnCount = 1;
            this.tableLayoutPanelPageBreak.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelPageBreak.Controls.Add(this.checkBoxPageBreakTitelsatz, 0, 1);
            this.tableLayoutPanelPageBreak.Controls.Add(this.checkBoxGeschuetzterSeitenumbruch, 0, 0);
            this.tableLayoutPanelPageBreak.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelPageBreak.Location = new System.Drawing.Point(4, 19);
            this.tableLayoutPanelPageBreak.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tableLayoutPanelPageBreak.Name = "tableLayoutPanelPageBreak";
            this.tableLayoutPanelPageBreak.RowCount = 2;
            this.tableLayoutPanelPageBreak.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelPageBreak.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelPageBreak.Size = new System.Drawing.Size(226, 56);
            this.tableLayoutPanelPageBreak.TabIndex = 0;
            // 
            // checkBoxPageBreakTitelsatz
            // 
            this.checkBoxPageBreakTitelsatz.AutoSize = true;
            this.checkBoxPageBreakTitelsatz.Checked = true;
            this.checkBoxPageBreakTitelsatz.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPageBreakTitelsatz.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxPageBreakTitelsatz.Location = new System.Drawing.Point(4, 27);
            this.checkBoxPageBreakTitelsatz.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxPageBreakTitelsatz.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxPageBreakTitelsatz.Name = "checkBoxPageBreakTitelsatz";
            this.checkBoxPageBreakTitelsatz.Size = new System.Drawing.Size(153, 19);
            this.checkBoxPageBreakTitelsatz.TabIndex = 5;
            this.checkBoxPageBreakTitelsatz.Text = "Seitenumbruch Titelsatz";
            this.checkBoxPageBreakTitelsatz.UseVisualStyleBackColor = true;
            // 
            // checkBoxGeschuetzterSeitenumbruch
            // 
            this.checkBoxGeschuetzterSeitenumbruch.AutoSize = true;
            this.checkBoxGeschuetzterSeitenumbruch.Checked = true;
            this.checkBoxGeschuetzterSeitenumbruch.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxGeschuetzterSeitenumbruch.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxGeschuetzterSeitenumbruch.Location = new System.Drawing.Point(4, 3);
            this.checkBoxGeschuetzterSeitenumbruch.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.checkBoxGeschuetzterSeitenumbruch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxGeschuetzterSeitenumbruch.Name = "checkBoxGeschuetzterSeitenumbruch";
            this.checkBoxGeschuetzterSeitenumbruch.Size = new System.Drawing.Size(172, 18);
            this.checkBoxGeschuetzterSeitenumbruch.TabIndex = 4;
            this.checkBoxGeschuetzterSeitenumbruch.Text = "Geschützter Seitenumbruch";
            this.checkBoxGeschuetzterSeitenumbruch.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 3;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelLeftCol, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelRightcol, 2, 0);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 1;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(724, 460);
            this.tableLayoutPanelMain.TabIndex = 30;
            // 
            // tableLayoutPanelLeftCol
            // 
            this.tableLayoutPanelLeftCol.ColumnCount = 2;
            this.tableLayoutPanelMain.SetColumnSpan(this.tableLayoutPanelLeftCol, 2);
            this.tableLayoutPanelLeftCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tableLayoutPanelLeftCol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLeftCol.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanelLeftCol.Controls.Add(this.colorPickEditBgColorPosition, 1, 2);
            this.tableLayoutPanelLeftCol.Controls.Add(this.groupBoxTextFormat, 0, 0);
            this.tableLayoutPanelLeftCol.Controls.Add(this.label1, 0, 2);
            this.tableLayoutPanelLeftCol.Controls.Add(this.colorPickEditBgColorTitel, 1, 1);
            this.tableLayoutPanelLeftCol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelLeftCol.Location = new System.Drawing.Point(4, 3);
            this.tableLayoutPanelLeftCol.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelLeftCol.Name = "tableLayoutPanelLeftCol";
            this.tableLayoutPanelLeftCol.RowCount = 4;
            this.tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 355F));
            this.tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelLeftCol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelLeftCol.Size = new System.Drawing.Size(474, 454);
            this.tableLayoutPanelLeftCol.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(4, 355);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(132, 27);
            this.label2.TabIndex = 29;
            this.label2.Text = "Hintergrund Titel";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // colorPickEditBgColorPosition
            // 
            this.colorPickEditBgColorPosition.EditValue = System.Drawing.Color.Empty;
            this.colorPickEditBgColorPosition.Location = new System.Drawing.Point(144, 385);
            this.colorPickEditBgColorPosition.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.colorPickEditBgColorPosition.Name = "colorPickEditBgColorPosition";
            this.colorPickEditBgColorPosition.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.colorPickEditBgColorPosition.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorPickEditBgColorPosition.Size = new System.Drawing.Size(117, 20);
            this.colorPickEditBgColorPosition.TabIndex = 31;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(4, 382);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(132, 27);
            this.label1.TabIndex = 28;
            this.label1.Text = "Hintergrund Position";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // colorPickEditBgColorTitel
            // 
            this.colorPickEditBgColorTitel.EditValue = System.Drawing.Color.Empty;
            this.colorPickEditBgColorTitel.Location = new System.Drawing.Point(144, 358);
            this.colorPickEditBgColorTitel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.colorPickEditBgColorTitel.Name = "colorPickEditBgColorTitel";
            this.colorPickEditBgColorTitel.Properties.AutomaticColor = System.Drawing.Color.Black;
            this.colorPickEditBgColorTitel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorPickEditBgColorTitel.Size = new System.Drawing.Size(117, 20);
            this.colorPickEditBgColorTitel.TabIndex = 30;
            // 
            // tableLayoutPanelRightcol
            // 
            this.tableLayoutPanelRightcol.ColumnCount = 1;
            this.tableLayoutPanelRightcol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRightcol.Controls.Add(this.groupBoxPageBreak, 0, 0);
            this.tableLayoutPanelRightcol.Controls.Add(this.numberSeparatorControl, 0, 1);
            this.tableLayoutPanelRightcol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelRightcol.Location = new System.Drawing.Point(486, 3);
            this.tableLayoutPanelRightcol.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelRightcol.Name = "tableLayoutPanelRightcol";
            this.tableLayoutPanelRightcol.RowCount = 3;
            this.tableLayoutPanelRightcol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            this.tableLayoutPanelRightcol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 114F));
            this.tableLayoutPanelRightcol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRightcol.Size = new System.Drawing.Size(234, 454);
            this.tableLayoutPanelRightcol.TabIndex = 0;
            // 
            // numberSeparatorControl
            // 
            this.numberSeparatorControl.AllowSettingDecimalDigit = true;
            this.numberSeparatorControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.numberSeparatorControl.Location = new System.Drawing.Point(0, 78);
            this.numberSeparatorControl.Margin = new System.Windows.Forms.Padding(0);
            this.numberSeparatorControl.Name = "numberSeparatorControl";
            this.numberSeparatorControl.Size = new System.Drawing.Size(234, 114);
            this.numberSeparatorControl.TabIndex = 0;
            // 
            // TabFormatMbProtokoll
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.Name = "TabFormatMbProtokoll";
            this.Size = new System.Drawing.Size(724, 460);
            this.groupBoxTextFormat.ResumeLayout(false);
            this.groupBoxPageBreak.ResumeLayout(false);
            this.tableLayoutPanelPageBreak.ResumeLayout(false);
            this.tableLayoutPanelPageBreak.PerformLayout();
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.tableLayoutPanelLeftCol.ResumeLayout(false);
            this.tableLayoutPanelLeftCol.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorPickEditBgColorPosition.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorPickEditBgColorTitel.Properties)).EndInit();
            this.tableLayoutPanelRightcol.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
