namespace AVALibrary.General
{
    public partial class FormPositionOptions
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            textBoxMFKZ = new LanbeVio.UiControls.SydanixTextBox();
            labelMfv = new System.Windows.Forms.Label();
            buttonLuecken = new LanbeVio.UiControls.AvaButton();
            buttonTextierung = new LanbeVio.UiControls.AvaButton();
            buttonObergruppenmengen = new LanbeVio.UiControls.AvaButton();
            textBoxStichwort = new LanbeVio.UiControls.SydanixTextBox();
            textBoxPosition = new LanbeVio.UiControls.SydanixTextBox();
            tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            textBoxMenge = new LanbeVio.UiControls.AbisMengenTextBox();
            tableLayoutPanelMfkz = new System.Windows.Forms.TableLayoutPanel();
            textBoxEinheit = new LanbeVio.UiControls.AbisTextBox();
            label3 = new System.Windows.Forms.Label();
            _leistungsteilSelector = new GroupUi.LeistungsteilSelector();
            taxSelector = new AVALibrary.Selectors.TaxSelector();
            tabControl = new System.Windows.Forms.TabControl();
            tabPageProperties = new System.Windows.Forms.TabPage();
            tabPageNotes = new System.Windows.Forms.TabPage();
            devXEditorNotiz = new RichTextEdit.DevXEditor();
            avaErrorProvider = new LanbeVio.UiControls.AvaErrorProvider();
            tableLayoutPanel.SuspendLayout();
            tableLayoutPanelMfkz.SuspendLayout();
            tabControl.SuspendLayout();
            tabPageProperties.SuspendLayout();
            tabPageNotes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)avaErrorProvider).BeginInit();
            SuspendLayout();
            // 
            // label2
            // 
            label2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(86, 37);
            label2.Margin = new System.Windows.Forms.Padding(3);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(57, 15);
            label2.TabIndex = 27;
            label2.Text = "Stichwort";
            // 
            // label1
            // 
            label1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(93, 6);
            label1.Margin = new System.Windows.Forms.Padding(3);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(50, 15);
            label1.TabIndex = 29;
            label1.Text = "Position";
            // 
            // textBoxMFKZ
            // 
            textBoxMFKZ.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            textBoxMFKZ.ForeColor = System.Drawing.SystemColors.WindowText;
            textBoxMFKZ.Location = new System.Drawing.Point(85, 3);
            textBoxMFKZ.MaxLength = 1;
            textBoxMFKZ.Name = "textBoxMFKZ";
            textBoxMFKZ.Size = new System.Drawing.Size(23, 24);
            textBoxMFKZ.TabIndex = 3;
            textBoxMFKZ.TextChanged += textBoxMfv_TextChanged;
            // 
            // labelMfv
            // 
            labelMfv.AutoSize = true;
            labelMfv.Dock = System.Windows.Forms.DockStyle.Fill;
            labelMfv.Location = new System.Drawing.Point(2, 2);
            labelMfv.Margin = new System.Windows.Forms.Padding(2, 2, 0, 2);
            labelMfv.Name = "labelMfv";
            labelMfv.Size = new System.Drawing.Size(80, 27);
            labelMfv.TabIndex = 35;
            labelMfv.Text = "MehrfachKZ";
            labelMfv.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonLuecken
            // 
            buttonLuecken.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            buttonLuecken.Location = new System.Drawing.Point(456, 753);
            buttonLuecken.Name = "buttonLuecken";
            buttonLuecken.TabIndex = 16;
            buttonLuecken.Text = "Lücken ...";
            buttonLuecken.UseVisualStyleBackColor = true;
            buttonLuecken.Click += buttonLuecken_Click;
            // 
            // buttonTextierung
            // 
            buttonTextierung.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            buttonTextierung.Location = new System.Drawing.Point(580, 753);
            buttonTextierung.Name = "buttonTextierung";
            buttonTextierung.TabIndex = 17;
            buttonTextierung.Text = "Textierung...";
            buttonTextierung.UseVisualStyleBackColor = true;
            buttonTextierung.Click += buttonTextierung_Click;
            // 
            // buttonObergruppenmengen
            // 
            buttonObergruppenmengen.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            buttonObergruppenmengen.Location = new System.Drawing.Point(3, 64);
            buttonObergruppenmengen.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            buttonObergruppenmengen.Name = "buttonObergruppenmengen";
            buttonObergruppenmengen.Role = LanbeVio.UiControls.ButtonRole.Normal;
            buttonObergruppenmengen.Anchor = System.Windows.Forms.AnchorStyles.Left;
            buttonObergruppenmengen.TabIndex = 1;
            buttonObergruppenmengen.Text = "Gesamtmenge";
            buttonObergruppenmengen.UseCompatibleTextRendering = true;
            buttonObergruppenmengen.UseVisualStyleBackColor = true;
            buttonObergruppenmengen.Click += buttonObergruppenMengen_Click;
            // 
            // textBoxStichwort
            // 
            textBoxStichwort.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tableLayoutPanel.SetColumnSpan(textBoxStichwort, 3);
            textBoxStichwort.Location = new System.Drawing.Point(150, 34);
            textBoxStichwort.Name = "textBoxStichwort";
            textBoxStichwort.ReadOnly = true;
            textBoxStichwort.Size = new System.Drawing.Size(546, 24);
            textBoxStichwort.TabIndex = 58;
            textBoxStichwort.TabStop = false;
            // 
            // textBoxPosition
            // 
            textBoxPosition.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            tableLayoutPanel.SetColumnSpan(textBoxPosition, 2);
            textBoxPosition.Location = new System.Drawing.Point(150, 3);
            textBoxPosition.Name = "textBoxPosition";
            textBoxPosition.ReadOnly = true;
            textBoxPosition.Size = new System.Drawing.Size(422, 24);
            textBoxPosition.TabIndex = 59;
            textBoxPosition.TabStop = false;
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 4;
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 124F));
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            tableLayoutPanel.Controls.Add(buttonObergruppenmengen, 0, 2);
            tableLayoutPanel.Controls.Add(textBoxStichwort, 1, 1);
            tableLayoutPanel.Controls.Add(textBoxPosition, 1, 0);
            tableLayoutPanel.Controls.Add(label2, 0, 1);
            tableLayoutPanel.Controls.Add(textBoxMenge, 1, 2);
            tableLayoutPanel.Controls.Add(label1, 0, 0);
            tableLayoutPanel.Controls.Add(tableLayoutPanelMfkz, 3, 0);
            tableLayoutPanel.Controls.Add(textBoxEinheit, 3, 2);
            tableLayoutPanel.Controls.Add(label3, 2, 2);
            tableLayoutPanel.Controls.Add(buttonTextierung, 3, 6);
            tableLayoutPanel.Controls.Add(buttonLuecken, 2, 6);
            tableLayoutPanel.Controls.Add(_leistungsteilSelector, 0, 5);
            tableLayoutPanel.Controls.Add(taxSelector, 0, 4);
            tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(4, 3);
            tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 7;
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 316F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.Size = new System.Drawing.Size(699, 780);
            tableLayoutPanel.TabIndex = 60;
            // 
            // textBoxMenge
            // 
            textBoxMenge.BackColor = System.Drawing.Color.FromArgb(230, 255, 230);
            textBoxMenge.DecimalDigits = 2;
            textBoxMenge.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
            textBoxMenge.DelayedTextChangedTimeout = 3000;
            textBoxMenge.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxMenge.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            textBoxMenge.Location = new System.Drawing.Point(150, 65);
            textBoxMenge.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxMenge.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
            textBoxMenge.Name = "textBoxMenge";
            textBoxMenge.TabIndex = 2;
            textBoxMenge.GotFocus += textBoxMenge_GotFocus;
            textBoxMenge.LostFocus += textBoxMenge_LostFocus;
            // 
            // tableLayoutPanelMfkz
            // 
            tableLayoutPanelMfkz.ColumnCount = 2;
            tableLayoutPanelMfkz.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            tableLayoutPanelMfkz.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelMfkz.Controls.Add(textBoxMFKZ, 1, 0);
            tableLayoutPanelMfkz.Controls.Add(labelMfv, 0, 0);
            tableLayoutPanelMfkz.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelMfkz.Location = new System.Drawing.Point(575, 0);
            tableLayoutPanelMfkz.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelMfkz.Name = "tableLayoutPanelMfkz";
            tableLayoutPanelMfkz.RowCount = 1;
            tableLayoutPanelMfkz.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelMfkz.Size = new System.Drawing.Size(124, 31);
            tableLayoutPanelMfkz.TabIndex = 62;
            // 
            // textBoxEinheit
            // 
            textBoxEinheit.DelayedTextChangedTimeout = 3000;
            textBoxEinheit.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxEinheit.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
            textBoxEinheit.Location = new System.Drawing.Point(579, 67);
            textBoxEinheit.Margin = new System.Windows.Forms.Padding(3);
            textBoxEinheit.Name = "textBoxEinheit";
            textBoxEinheit.ReadOnly = true;
            textBoxEinheit.TabIndex = 63;
            textBoxEinheit.TabStop = false;
            // 
            // label3
            // 
            label3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(528, 69);
            label3.Margin = new System.Windows.Forms.Padding(3);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(43, 15);
            label3.TabIndex = 64;
            label3.Text = "Einheit";
            // 
            // _leistungsteilSelector
            // 
            tableLayoutPanel.SetColumnSpan(_leistungsteilSelector, 4);
            _leistungsteilSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            _leistungsteilSelector.Location = new System.Drawing.Point(5, 443);
            _leistungsteilSelector.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            _leistungsteilSelector.Name = "_leistungsteilSelector";
            _leistungsteilSelector.Size = new System.Drawing.Size(565, 25);
            _leistungsteilSelector.TabIndex = 68;
            // 
            // taxSelector
            // 
            tableLayoutPanel.SetColumnSpan(taxSelector, 3);
            taxSelector.Dock = System.Windows.Forms.DockStyle.Fill;
            taxSelector.Location = new System.Drawing.Point(0, 409);
            taxSelector.Margin = new System.Windows.Forms.Padding(0);
            taxSelector.Name = "taxSelector";
            taxSelector.Size = new System.Drawing.Size(575, 31);
            taxSelector.TabIndex = 69;
            // 
            // tabControl
            // 
            tabControl.Controls.Add(tabPageProperties);
            tabControl.Controls.Add(tabPageNotes);
            tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            tabControl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            tabControl.ItemSize = new System.Drawing.Size(120, 30);
            tabControl.Location = new System.Drawing.Point(0, 0);
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.Size = new System.Drawing.Size(715, 815);
            tabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            tabControl.TabIndex = 61;
            tabControl.DrawItem += tabControl_DrawItem;
            tabControl.SelectedIndexChanged += tabControl_SelectedIndexChanged;
            // 
            // tabPageProperties
            // 
            tabPageProperties.Controls.Add(tableLayoutPanel);
            tabPageProperties.Location = new System.Drawing.Point(4, 25);
            tabPageProperties.Name = "tabPageProperties";
            tabPageProperties.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            tabPageProperties.Size = new System.Drawing.Size(707, 786);
            tabPageProperties.TabIndex = 0;
            tabPageProperties.Text = "Eigenschaften";
            tabPageProperties.UseVisualStyleBackColor = true;
            // 
            // tabPageNotes
            // 
            tabPageNotes.Controls.Add(devXEditorNotiz);
            tabPageNotes.Location = new System.Drawing.Point(4, 25);
            tabPageNotes.Name = "tabPageNotes";
            tabPageNotes.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            tabPageNotes.Size = new System.Drawing.Size(707, 786);
            tabPageNotes.TabIndex = 1;
            tabPageNotes.Text = "Notiz";
            tabPageNotes.UseVisualStyleBackColor = true;
            // 
            // devXEditorNotiz
            // 
            devXEditorNotiz.AcceptsEscape = true;
            devXEditorNotiz.Dock = System.Windows.Forms.DockStyle.Fill;
            devXEditorNotiz.Location = new System.Drawing.Point(4, 3);
            devXEditorNotiz.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            devXEditorNotiz.Mode = LanbeVio.UiControls.RichEdit.RichEditMode.EditOnly;
            devXEditorNotiz.Name = "devXEditorNotiz";
            devXEditorNotiz.Size = new System.Drawing.Size(699, 780);
            devXEditorNotiz.TabIndex = 0;
            // 
            // avaErrorProvider
            // 
            avaErrorProvider.ContainerControl = this;
            // 
            // FormPositionOptions
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(715, 815);
            Controls.Add(tabControl);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            HelpButton = true;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(493, 582);
            Name = "FormPositionOptions";
            Text = "Positions-Eigenschaften";
            FormClosing += FormPositionOptions_FormClosing;
            Load += FormPositionOptionen_Load;
            Click += FormPositionOptions_Click;
            KeyDown += FormPositionOptions_KeyDown;
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            tableLayoutPanelMfkz.ResumeLayout(false);
            tableLayoutPanelMfkz.PerformLayout();
            tabControl.ResumeLayout(false);
            tabPageProperties.ResumeLayout(false);
            tabPageNotes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)avaErrorProvider).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private LanbeVio.UiControls.SydanixTextBox textBoxMFKZ;
        private System.Windows.Forms.Label labelMfv;
        private LanbeVio.UiControls.AvaButton buttonLuecken;
        private LanbeVio.UiControls.AvaButton buttonTextierung;
        private LanbeVio.UiControls.AvaButton buttonObergruppenmengen;
        private LanbeVio.UiControls.SydanixTextBox textBoxStichwort;
        private LanbeVio.UiControls.SydanixTextBox textBoxPosition;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMfkz;
        private LanbeVio.UiControls.AbisTextBox textBoxEinheit;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageProperties;
        private System.Windows.Forms.TabPage tabPageNotes;
        private RichTextEdit.DevXEditor devXEditorNotiz;
        private GroupUi.LeistungsteilSelector _leistungsteilSelector;
        private LanbeVio.UiControls.AvaErrorProvider avaErrorProvider;
        private LanbeVio.UiControls.AbisMengenTextBox textBoxMenge;
        private Selectors.TaxSelector taxSelector;
    }
}
