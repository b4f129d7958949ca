namespace AVAKalkulation.KControls
{
    partial class K2Control
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyleMain = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridView = new LanbeVio.UiControls.DataGrid.AvaDataGridView();
            buttonNew = new LanbeVio.UiControls.AvaButton();
            buttonCopy = new LanbeVio.UiControls.AvaButton();
            buttonDelete = new LanbeVio.UiControls.AvaButton();
            tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanelActionBar = new System.Windows.Forms.TableLayoutPanel();
            tableLayoutPanelDetails = new System.Windows.Forms.TableLayoutPanel();
            textBoxValueC = new LanbeVio.UiControls.SydanixPercentTextBox();
            textBoxValueR = new LanbeVio.UiControls.SydanixPercentTextBox();
            label28 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            textBoxValueQ = new LanbeVio.UiControls.SydanixPercentTextBox();
            label1 = new System.Windows.Forms.Label();
            label42 = new System.Windows.Forms.Label();
            textBoxNr = new LanbeVio.UiControls.SydanixNumberTextBox();
            textBoxBName = new LanbeVio.UiControls.SydanixTextBox();
            label44 = new System.Windows.Forms.Label();
            textBoxValueL = new LanbeVio.UiControls.SydanixPercentTextBox();
            textBoxValueP = new LanbeVio.UiControls.SydanixPercentTextBox();
            textBoxValueN = new LanbeVio.UiControls.SydanixPercentTextBox();
            textBoxValueK = new LanbeVio.UiControls.SydanixPercentTextBox();
            textBoxValueO = new LanbeVio.UiControls.SydanixPercentTextBox();
            textBoxValueM = new LanbeVio.UiControls.SydanixPercentTextBox();
            textBoxValueJ = new LanbeVio.UiControls.SydanixPercentTextBox();
            label41 = new System.Windows.Forms.Label();
            label36 = new System.Windows.Forms.Label();
            label40 = new System.Windows.Forms.Label();
            label37 = new System.Windows.Forms.Label();
            label39 = new System.Windows.Forms.Label();
            label38 = new System.Windows.Forms.Label();
            label27 = new System.Windows.Forms.Label();
            label26 = new System.Windows.Forms.Label();
            label16 = new System.Windows.Forms.Label();
            textBoxValueI = new LanbeVio.UiControls.SydanixPercentTextBox();
            label32 = new System.Windows.Forms.Label();
            textBoxValueH = new LanbeVio.UiControls.SydanixPercentTextBox();
            label31 = new System.Windows.Forms.Label();
            textBoxValueG = new LanbeVio.UiControls.SydanixPercentTextBox();
            label30 = new System.Windows.Forms.Label();
            label34 = new System.Windows.Forms.Label();
            label33 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            textBoxValueD = new LanbeVio.UiControls.SydanixPercentTextBox();
            textBoxValueF = new LanbeVio.UiControls.SydanixPercentTextBox();
            label11 = new System.Windows.Forms.Label();
            textBoxValueE = new LanbeVio.UiControls.SydanixPercentTextBox();
            label5 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            buttonZ4Extension = new LanbeVio.UiControls.AvaButton();
            label35 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)dataGridView).BeginInit();
            tableLayoutPanel.SuspendLayout();
            tableLayoutPanelActionBar.SuspendLayout();
            tableLayoutPanelDetails.SuspendLayout();
            SuspendLayout();
            // 
            // dataGridView
            // 
            dataGridView.AllowDrop = true;
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToResizeColumns = false;
            dataGridView.AllowUserToResizeRows = false;
            dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyleMain.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyleMain.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyleMain.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyleMain.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyleMain.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyleMain.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyleMain.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyleMain;
            dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            dataGridView.EnableCompactMode = false;
            dataGridView.Location = new System.Drawing.Point(0, 30);
            dataGridView.Margin = new System.Windows.Forms.Padding(0);
            dataGridView.MultiSelect = false;
            dataGridView.Name = "dataGridView";
            dataGridView.SelectedIndex = "";
            dataGridView.SelectionMode = default;
            dataGridView.ShowCellToolTips = false;
            dataGridView.Size = new System.Drawing.Size(933, 157);
            dataGridView.TabIndex = 2;
            dataGridView.TabStop = false;
            dataGridView.VirtualMode = true;
            dataGridView.DeleteKeyPressed += dataGridViewMain_DeleteKeyPressed;
            dataGridView.DragOperation += dataGridView_DragOperation;
            dataGridView.CellValidated += dataGridViewMain_CellValidated;
            dataGridView.RowEnter += dataGridView_RowEnter;
            // 
            // buttonNew
            // 
            buttonNew.Location = new System.Drawing.Point(3, 3);
            buttonNew.Name = "buttonNew";
            buttonNew.Anchor = System.Windows.Forms.AnchorStyles.Left;
            buttonNew.TabIndex = 24;
            buttonNew.Text = "Neu";
            buttonNew.UseVisualStyleBackColor = true;
            buttonNew.Click += buttonAdd_Click;
            // 
            // buttonCopy
            // 
            buttonCopy.Location = new System.Drawing.Point(109, 3);
            buttonCopy.Name = "buttonCopy";
            buttonCopy.Anchor = System.Windows.Forms.AnchorStyles.Left;
            buttonCopy.TabIndex = 25;
            buttonCopy.Text = "Kopieren";
            buttonCopy.UseVisualStyleBackColor = true;
            buttonCopy.Click += buttonCopy_Click;
            // 
            // buttonDelete
            // 
            buttonDelete.Location = new System.Drawing.Point(215, 3);
            buttonDelete.Name = "buttonDelete";
            buttonDelete.Anchor = System.Windows.Forms.AnchorStyles.Left;
            buttonDelete.TabIndex = 26;
            buttonDelete.Text = "Löschen";
            buttonDelete.UseVisualStyleBackColor = true;
            buttonDelete.Click += buttonDelete_Click;
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 1;
            tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.Controls.Add(tableLayoutPanelActionBar, 0, 0);
            tableLayoutPanel.Controls.Add(dataGridView, 0, 1);
            tableLayoutPanel.Controls.Add(tableLayoutPanelDetails, 0, 2);
            tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel.Margin = new System.Windows.Forms.Padding(3);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 3;
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            tableLayoutPanel.Size = new System.Drawing.Size(933, 577);
            tableLayoutPanel.TabIndex = 26;
            // 
            // tableLayoutPanelActionBar
            // 
            tableLayoutPanelActionBar.BackgroundImage = Properties.Resources.ava_7_kalkulation_A;
            tableLayoutPanelActionBar.ColumnCount = 4;
            tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelActionBar.Controls.Add(buttonDelete, 2, 0);
            tableLayoutPanelActionBar.Controls.Add(buttonCopy, 1, 0);
            tableLayoutPanelActionBar.Controls.Add(buttonNew, 0, 0);
            tableLayoutPanelActionBar.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelActionBar.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanelActionBar.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelActionBar.Name = "tableLayoutPanelActionBar";
            tableLayoutPanelActionBar.RowCount = 1;
            tableLayoutPanelActionBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelActionBar.Size = new System.Drawing.Size(933, 30);
            tableLayoutPanelActionBar.TabIndex = 27;
            // 
            // tableLayoutPanelDetails
            // 
            tableLayoutPanelDetails.AutoSize = true;
            tableLayoutPanelDetails.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            tableLayoutPanelDetails.ColumnCount = 6;
            tableLayoutPanelDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            tableLayoutPanelDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 248F));
            tableLayoutPanelDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            tableLayoutPanelDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            tableLayoutPanelDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
            tableLayoutPanelDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelDetails.Controls.Add(textBoxValueC, 4, 1);
            tableLayoutPanelDetails.Controls.Add(textBoxValueR, 2, 13);
            tableLayoutPanelDetails.Controls.Add(label28, 4, 11);
            tableLayoutPanelDetails.Controls.Add(label2, 1, 0);
            tableLayoutPanelDetails.Controls.Add(textBoxValueQ, 4, 12);
            tableLayoutPanelDetails.Controls.Add(label1, 0, 0);
            tableLayoutPanelDetails.Controls.Add(label42, 1, 13);
            tableLayoutPanelDetails.Controls.Add(textBoxNr, 0, 1);
            tableLayoutPanelDetails.Controls.Add(textBoxBName, 1, 1);
            tableLayoutPanelDetails.Controls.Add(label44, 4, 7);
            tableLayoutPanelDetails.Controls.Add(textBoxValueL, 4, 8);
            tableLayoutPanelDetails.Controls.Add(textBoxValueP, 3, 12);
            tableLayoutPanelDetails.Controls.Add(textBoxValueN, 3, 10);
            tableLayoutPanelDetails.Controls.Add(textBoxValueK, 3, 8);
            tableLayoutPanelDetails.Controls.Add(textBoxValueO, 2, 12);
            tableLayoutPanelDetails.Controls.Add(textBoxValueM, 2, 10);
            tableLayoutPanelDetails.Controls.Add(textBoxValueJ, 2, 8);
            tableLayoutPanelDetails.Controls.Add(label41, 3, 11);
            tableLayoutPanelDetails.Controls.Add(label36, 2, 11);
            tableLayoutPanelDetails.Controls.Add(label40, 3, 9);
            tableLayoutPanelDetails.Controls.Add(label37, 2, 9);
            tableLayoutPanelDetails.Controls.Add(label39, 3, 7);
            tableLayoutPanelDetails.Controls.Add(label38, 2, 7);
            tableLayoutPanelDetails.Controls.Add(label27, 1, 12);
            tableLayoutPanelDetails.Controls.Add(label26, 1, 10);
            tableLayoutPanelDetails.Controls.Add(label16, 1, 8);
            tableLayoutPanelDetails.Controls.Add(textBoxValueI, 4, 6);
            tableLayoutPanelDetails.Controls.Add(label32, 4, 2);
            tableLayoutPanelDetails.Controls.Add(textBoxValueH, 3, 6);
            tableLayoutPanelDetails.Controls.Add(label31, 3, 2);
            tableLayoutPanelDetails.Controls.Add(textBoxValueG, 2, 6);
            tableLayoutPanelDetails.Controls.Add(label30, 2, 2);
            tableLayoutPanelDetails.Controls.Add(label34, 4, 5);
            tableLayoutPanelDetails.Controls.Add(label33, 3, 5);
            tableLayoutPanelDetails.Controls.Add(label10, 2, 5);
            tableLayoutPanelDetails.Controls.Add(textBoxValueD, 2, 4);
            tableLayoutPanelDetails.Controls.Add(textBoxValueF, 4, 4);
            tableLayoutPanelDetails.Controls.Add(label11, 1, 6);
            tableLayoutPanelDetails.Controls.Add(textBoxValueE, 3, 4);
            tableLayoutPanelDetails.Controls.Add(label5, 2, 3);
            tableLayoutPanelDetails.Controls.Add(label6, 1, 4);
            tableLayoutPanelDetails.Controls.Add(label9, 4, 3);
            tableLayoutPanelDetails.Controls.Add(label7, 3, 3);
            tableLayoutPanelDetails.Controls.Add(buttonZ4Extension, 0, 4);
            tableLayoutPanelDetails.Controls.Add(label35, 4, 0);
            tableLayoutPanelDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelDetails.Location = new System.Drawing.Point(4, 190);
            tableLayoutPanelDetails.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelDetails.Name = "tableLayoutPanelDetails";
            tableLayoutPanelDetails.RowCount = 14;
            tableLayoutPanelDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            tableLayoutPanelDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelDetails.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanelDetails.Size = new System.Drawing.Size(925, 384);
            tableLayoutPanelDetails.TabIndex = 19;
            // 
            // textBoxValueC
            // 
            textBoxValueC.BackColor = System.Drawing.SystemColors.Control;
            textBoxValueC.DecimalDigits = 0;
            textBoxValueC.DecimalValue = 0m;
            textBoxValueC.DelayedTextChangedTimeout = 3000;
            textBoxValueC.InputMask = LanbeVio.UiControls.TextBoxInputMask.AllInput;
            textBoxValueC.Location = new System.Drawing.Point(73, 59);
            textBoxValueC.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            textBoxValueC.MaxValue = 0m;
            textBoxValueC.MinValue = 0m;
            textBoxValueC.Name = "textBoxValueC";
            textBoxValueC.ReadOnly = true;
            textBoxValueC.Size = new System.Drawing.Size(58, 24);
            textBoxValueC.TabIndex = 31;
            textBoxValueC.TabStop = false;
            // 
            // textBoxValueR
            // 
            textBoxValueR.BackColor = System.Drawing.SystemColors.Control;
            textBoxValueR.DecimalDigits = 0;
            textBoxValueR.DecimalValue = 0m;
            textBoxValueR.DelayedTextChangedTimeout = 3000;
            textBoxValueR.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxValueR.InputMask = LanbeVio.UiControls.TextBoxInputMask.AllInput;
            textBoxValueR.Location = new System.Drawing.Point(236, 358);
            textBoxValueR.MaxValue = 0m;
            textBoxValueR.MinValue = 0m;
            textBoxValueR.Name = "textBoxValueR";
            textBoxValueR.ReadOnly = true;
            textBoxValueR.TabIndex = 7;
            textBoxValueR.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label28
            // 
            label28.AutoSize = true;
            label28.Dock = System.Windows.Forms.DockStyle.Fill;
            label28.Location = new System.Drawing.Point(449, 301);
            label28.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            label28.Name = "label28";
            label28.Size = new System.Drawing.Size(98, 24);
            label28.TabIndex = 24;
            label28.Text = "L + N + P";
            label28.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = System.Windows.Forms.DockStyle.Fill;
            label2.Location = new System.Drawing.Point(74, 0);
            label2.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(155, 27);
            label2.TabIndex = 23;
            label2.Text = "Bezeichnung";
            label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // textBoxValueQ
            // 
            textBoxValueQ.BackColor = System.Drawing.SystemColors.Control;
            textBoxValueQ.DecimalDigits = 0;
            textBoxValueQ.DecimalValue = 0m;
            textBoxValueQ.DelayedTextChangedTimeout = 3000;
            textBoxValueQ.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxValueQ.InputMask = LanbeVio.UiControls.TextBoxInputMask.AllInput;
            textBoxValueQ.Location = new System.Drawing.Point(448, 328);
            textBoxValueQ.MaxValue = 0m;
            textBoxValueQ.MinValue = 0m;
            textBoxValueQ.Name = "textBoxValueQ";
            textBoxValueQ.ReadOnly = true;
            textBoxValueQ.TabIndex = 24;
            textBoxValueQ.TabStop = false;
            textBoxValueQ.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = System.Windows.Forms.DockStyle.Fill;
            label1.Location = new System.Drawing.Point(4, 0);
            label1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(62, 27);
            label1.TabIndex = 22;
            label1.Text = "Nummer";
            label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label42
            // 
            label42.AutoSize = true;
            label42.Dock = System.Windows.Forms.DockStyle.Fill;
            label42.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            label42.Location = new System.Drawing.Point(74, 355);
            label42.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            label42.Name = "label42";
            label42.Size = new System.Drawing.Size(155, 29);
            label42.TabIndex = 20;
            label42.Text = "Ergebnis [R]";
            label42.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxNr
            // 
            textBoxNr.BackColor = System.Drawing.SystemColors.Control;
            textBoxNr.DecimalDigits = 0;
            textBoxNr.DecimalValue = 0m;
            textBoxNr.DelayedTextChangedTimeout = 3000;
            textBoxNr.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxNr.InputMask = LanbeVio.UiControls.TextBoxInputMask.AllInput;
            textBoxNr.Location = new System.Drawing.Point(3, 30);
            textBoxNr.MaxValue = 0m;
            textBoxNr.MinValue = 0m;
            textBoxNr.Name = "textBoxNr";
            textBoxNr.ReadOnly = true;
            textBoxNr.TabIndex = 20;
            textBoxNr.TabStop = false;
            // 
            // textBoxBName
            // 
            tableLayoutPanelDetails.SetColumnSpan(textBoxBName, 3);
            textBoxBName.DelayedTextChangedTimeout = 3000;
            textBoxBName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxBName.InputMask = LanbeVio.UiControls.TextBoxInputMask.AllInput;
            textBoxBName.Location = new System.Drawing.Point(73, 30);
            textBoxBName.Name = "textBoxBName";
            textBoxBName.TabIndex = 1;
            textBoxBName.UserInputChanged += textBoxValueOnUserInputChanged;
            // 
            // label44
            // 
            label44.AutoSize = true;
            label44.Dock = System.Windows.Forms.DockStyle.Fill;
            label44.Location = new System.Drawing.Point(449, 193);
            label44.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            label44.Name = "label44";
            label44.Size = new System.Drawing.Size(98, 24);
            label44.TabIndex = 23;
            label44.Text = "I + K";
            label44.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // textBoxValueL
            // 
            textBoxValueL.BackColor = System.Drawing.SystemColors.Control;
            textBoxValueL.DecimalDigits = 0;
            textBoxValueL.DecimalValue = 0m;
            textBoxValueL.DelayedTextChangedTimeout = 3000;
            textBoxValueL.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxValueL.InputMask = LanbeVio.UiControls.TextBoxInputMask.AllInput;
            textBoxValueL.Location = new System.Drawing.Point(448, 220);
            textBoxValueL.MaxValue = 0m;
            textBoxValueL.MinValue = 0m;
            textBoxValueL.Name = "textBoxValueL";
            textBoxValueL.ReadOnly = true;
            textBoxValueL.TabIndex = 23;
            textBoxValueL.TabStop = false;
            textBoxValueL.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxValueP
            // 
            textBoxValueP.BackColor = System.Drawing.SystemColors.Control;
            textBoxValueP.DecimalDigits = 0;
            textBoxValueP.DecimalValue = 0m;
            textBoxValueP.DelayedTextChangedTimeout = 3000;
            textBoxValueP.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxValueP.InputMask = LanbeVio.UiControls.TextBoxInputMask.AllInput;
            textBoxValueP.Location = new System.Drawing.Point(342, 328);
            textBoxValueP.MaxValue = 0m;
            textBoxValueP.MinValue = 0m;
            textBoxValueP.Name = "textBoxValueP";
            textBoxValueP.ReadOnly = true;
            textBoxValueP.TabIndex = 24;
            textBoxValueP.TabStop = false;
            textBoxValueP.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxValueN
            // 
            textBoxValueN.BackColor = System.Drawing.SystemColors.Control;
            textBoxValueN.DecimalDigits = 0;
            textBoxValueN.DecimalValue = 0m;
            textBoxValueN.DelayedTextChangedTimeout = 3000;
            textBoxValueN.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxValueN.InputMask = LanbeVio.UiControls.TextBoxInputMask.AllInput;
            textBoxValueN.Location = new System.Drawing.Point(342, 274);
            textBoxValueN.MaxValue = 0m;
            textBoxValueN.MinValue = 0m;
            textBoxValueN.Name = "textBoxValueN";
            textBoxValueN.ReadOnly = true;
            textBoxValueN.TabIndex = 25;
            textBoxValueN.TabStop = false;
            textBoxValueN.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxValueK
            // 
            textBoxValueK.BackColor = System.Drawing.SystemColors.Control;
            textBoxValueK.DecimalDigits = 0;
            textBoxValueK.DecimalValue = 0m;
            textBoxValueK.DelayedTextChangedTimeout = 3000;
            textBoxValueK.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxValueK.InputMask = LanbeVio.UiControls.TextBoxInputMask.AllInput;
            textBoxValueK.Location = new System.Drawing.Point(342, 220);
            textBoxValueK.MaxValue = 0m;
            textBoxValueK.MinValue = 0m;
            textBoxValueK.Name = "textBoxValueK";
            textBoxValueK.ReadOnly = true;
            textBoxValueK.TabIndex = 26;
            textBoxValueK.TabStop = false;
            textBoxValueK.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxValueO
            // 
            textBoxValueO.BackColor = System.Drawing.Color.FromArgb(255, 230, 240);
            textBoxValueO.DecimalDigits = 0;
            textBoxValueO.DecimalValue = 0m;
            textBoxValueO.DelayedTextChangedTimeout = 3000;
            textBoxValueO.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxValueO.InputMask = LanbeVio.UiControls.TextBoxInputMask.AllInput;
            textBoxValueO.Location = new System.Drawing.Point(236, 328);
            textBoxValueO.MaxValue = 0m;
            textBoxValueO.MinValue = 0m;
            textBoxValueO.Name = "textBoxValueO";
            textBoxValueO.TabIndex = 6;
            textBoxValueO.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            textBoxValueO.UserInputChanged += textBoxValueOnUserInputChanged;
            // 
            // textBoxValueM
            // 
            textBoxValueM.BackColor = System.Drawing.Color.FromArgb(255, 230, 240);
            textBoxValueM.DecimalDigits = 0;
            textBoxValueM.DecimalValue = 0m;
            textBoxValueM.DelayedTextChangedTimeout = 3000;
            textBoxValueM.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxValueM.InputMask = LanbeVio.UiControls.TextBoxInputMask.AllInput;
            textBoxValueM.Location = new System.Drawing.Point(236, 274);
            textBoxValueM.MaxValue = 0m;
            textBoxValueM.MinValue = 0m;
            textBoxValueM.Name = "textBoxValueM";
            textBoxValueM.TabIndex = 5;
            textBoxValueM.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            textBoxValueM.UserInputChanged += textBoxValueOnUserInputChanged;
            // 
            // textBoxValueJ
            // 
            textBoxValueJ.BackColor = System.Drawing.Color.FromArgb(255, 230, 240);
            textBoxValueJ.DecimalDigits = 0;
            textBoxValueJ.DecimalValue = 0m;
            textBoxValueJ.DelayedTextChangedTimeout = 3000;
            textBoxValueJ.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxValueJ.InputMask = LanbeVio.UiControls.TextBoxInputMask.AllInput;
            textBoxValueJ.Location = new System.Drawing.Point(236, 220);
            textBoxValueJ.MaxValue = 0m;
            textBoxValueJ.MinValue = 0m;
            textBoxValueJ.Name = "textBoxValueJ";
            textBoxValueJ.TabIndex = 4;
            textBoxValueJ.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            textBoxValueJ.UserInputChanged += textBoxValueOnUserInputChanged;
            // 
            // label41
            // 
            label41.AutoSize = true;
            label41.Dock = System.Windows.Forms.DockStyle.Fill;
            label41.Location = new System.Drawing.Point(343, 301);
            label41.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            label41.Name = "label41";
            label41.Size = new System.Drawing.Size(98, 24);
            label41.TabIndex = 23;
            label41.Text = "L* O / 100";
            label41.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label36
            // 
            label36.AutoSize = true;
            label36.Dock = System.Windows.Forms.DockStyle.Fill;
            label36.Location = new System.Drawing.Point(237, 301);
            label36.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            label36.Name = "label36";
            label36.Size = new System.Drawing.Size(98, 24);
            label36.TabIndex = 21;
            label36.Text = "%-Satz";
            label36.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label40
            // 
            label40.AutoSize = true;
            label40.Dock = System.Windows.Forms.DockStyle.Fill;
            label40.Location = new System.Drawing.Point(343, 247);
            label40.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            label40.Name = "label40";
            label40.Size = new System.Drawing.Size(98, 24);
            label40.TabIndex = 22;
            label40.Text = "L* M / 100";
            label40.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label37
            // 
            label37.AutoSize = true;
            label37.Dock = System.Windows.Forms.DockStyle.Fill;
            label37.Location = new System.Drawing.Point(237, 247);
            label37.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            label37.Name = "label37";
            label37.Size = new System.Drawing.Size(98, 24);
            label37.TabIndex = 22;
            label37.Text = "%-Satz";
            label37.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label39
            // 
            label39.AutoSize = true;
            label39.Dock = System.Windows.Forms.DockStyle.Fill;
            label39.Location = new System.Drawing.Point(343, 193);
            label39.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            label39.Name = "label39";
            label39.Size = new System.Drawing.Size(98, 24);
            label39.TabIndex = 21;
            label39.Text = "I * J / 100";
            label39.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label38
            // 
            label38.AutoSize = true;
            label38.Dock = System.Windows.Forms.DockStyle.Fill;
            label38.Location = new System.Drawing.Point(237, 193);
            label38.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            label38.Name = "label38";
            label38.Size = new System.Drawing.Size(98, 24);
            label38.TabIndex = 23;
            label38.Text = "%-Satz";
            label38.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label27
            // 
            label27.AutoSize = true;
            label27.Dock = System.Windows.Forms.DockStyle.Fill;
            label27.Location = new System.Drawing.Point(74, 325);
            label27.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            label27.Name = "label27";
            label27.Size = new System.Drawing.Size(155, 30);
            label27.TabIndex = 1;
            label27.Text = "Zuschlag für Gewinn [O]";
            label27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label26
            // 
            label26.AutoSize = true;
            label26.Dock = System.Windows.Forms.DockStyle.Fill;
            label26.Location = new System.Drawing.Point(74, 271);
            label26.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            label26.Name = "label26";
            label26.Size = new System.Drawing.Size(155, 30);
            label26.TabIndex = 1;
            label26.Text = "Zuschlag für Wagnis [M]";
            label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Dock = System.Windows.Forms.DockStyle.Fill;
            label16.Location = new System.Drawing.Point(74, 217);
            label16.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(155, 30);
            label16.TabIndex = 0;
            label16.Text = "Zuschlag für Finanzierungskosten [J]";
            label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxValueI
            // 
            textBoxValueI.BackColor = System.Drawing.SystemColors.Control;
            textBoxValueI.DecimalDigits = 0;
            textBoxValueI.DecimalValue = 0m;
            textBoxValueI.DelayedTextChangedTimeout = 3000;
            textBoxValueI.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxValueI.InputMask = LanbeVio.UiControls.TextBoxInputMask.AllInput;
            textBoxValueI.Location = new System.Drawing.Point(448, 166);
            textBoxValueI.MaxValue = 0m;
            textBoxValueI.MinValue = 0m;
            textBoxValueI.Name = "textBoxValueI";
            textBoxValueI.ReadOnly = true;
            textBoxValueI.TabIndex = 20;
            textBoxValueI.TabStop = false;
            textBoxValueI.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label32
            // 
            label32.Anchor = System.Windows.Forms.AnchorStyles.None;
            label32.AutoSize = true;
            label32.Visible = false;
            label32.Location = new System.Drawing.Point(466, 63);
            label32.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            label32.Name = "label32";
            label32.Size = new System.Drawing.Size(64, 15);
            label32.TabIndex = 13;
            label32.Text = "Neue Basis";
            // 
            // textBoxValueH
            // 
            textBoxValueH.BackColor = System.Drawing.SystemColors.Control;
            textBoxValueH.DecimalDigits = 0;
            textBoxValueH.DecimalValue = 0m;
            textBoxValueH.DelayedTextChangedTimeout = 3000;
            textBoxValueH.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxValueH.InputMask = LanbeVio.UiControls.TextBoxInputMask.AllInput;
            textBoxValueH.Location = new System.Drawing.Point(342, 166);
            textBoxValueH.MaxValue = 0m;
            textBoxValueH.MinValue = 0m;
            textBoxValueH.Name = "textBoxValueH";
            textBoxValueH.ReadOnly = true;
            textBoxValueH.TabIndex = 20;
            textBoxValueH.TabStop = false;
            textBoxValueH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label31
            // 
            label31.Anchor = System.Windows.Forms.AnchorStyles.None;
            label31.AutoSize = true;
            label31.Visible = false;
            label31.Location = new System.Drawing.Point(357, 63);
            label31.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            label31.Name = "label31";
            label31.Size = new System.Drawing.Size(69, 15);
            label31.TabIndex = 12;
            label31.Text = "Wert x Basis";
            // 
            // textBoxValueG
            // 
            textBoxValueG.BackColor = System.Drawing.Color.FromArgb(255, 230, 240);
            textBoxValueG.DecimalDigits = 0;
            textBoxValueG.DecimalValue = 0m;
            textBoxValueG.DelayedTextChangedTimeout = 3000;
            textBoxValueG.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxValueG.InputMask = LanbeVio.UiControls.TextBoxInputMask.AllInput;
            textBoxValueG.Location = new System.Drawing.Point(236, 166);
            textBoxValueG.MaxValue = 0m;
            textBoxValueG.MinValue = 0m;
            textBoxValueG.Name = "textBoxValueG";
            textBoxValueG.TabIndex = 3;
            textBoxValueG.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            textBoxValueG.UserInputChanged += textBoxValueOnUserInputChanged;
            // 
            // label30
            // 
            label30.Anchor = System.Windows.Forms.AnchorStyles.None;
            label30.AutoSize = true;
            label30.Visible = false;
            label30.Location = new System.Drawing.Point(270, 63);
            label30.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            label30.Name = "label30";
            label30.Size = new System.Drawing.Size(32, 15);
            label30.TabIndex = 11;
            label30.Text = "Wert";
            // 
            // label34
            // 
            label34.AutoSize = true;
            label34.Dock = System.Windows.Forms.DockStyle.Fill;
            label34.Location = new System.Drawing.Point(449, 139);
            label34.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            label34.Name = "label34";
            label34.Size = new System.Drawing.Size(98, 24);
            label34.TabIndex = 20;
            label34.Text = "F + H";
            label34.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label33
            // 
            label33.AutoSize = true;
            label33.Dock = System.Windows.Forms.DockStyle.Fill;
            label33.Location = new System.Drawing.Point(343, 139);
            label33.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            label33.Name = "label33";
            label33.Size = new System.Drawing.Size(98, 24);
            label33.TabIndex = 20;
            label33.Text = "F * G / 100";
            label33.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Dock = System.Windows.Forms.DockStyle.Fill;
            label10.Location = new System.Drawing.Point(237, 139);
            label10.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(98, 24);
            label10.TabIndex = 20;
            label10.Text = "%-Satz";
            label10.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // textBoxValueD
            // 
            textBoxValueD.BackColor = System.Drawing.Color.FromArgb(255, 230, 240);
            textBoxValueD.DecimalDigits = 0;
            textBoxValueD.DecimalValue = 0m;
            textBoxValueD.DelayedTextChangedTimeout = 3000;
            textBoxValueD.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxValueD.InputMask = LanbeVio.UiControls.TextBoxInputMask.AllInput;
            textBoxValueD.Location = new System.Drawing.Point(236, 112);
            textBoxValueD.MaxValue = 0m;
            textBoxValueD.MinValue = 0m;
            textBoxValueD.Name = "textBoxValueD";
            textBoxValueD.TabIndex = 2;
            textBoxValueD.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            textBoxValueD.UserInputChanged += textBoxValueOnUserInputChanged;
            // 
            // textBoxValueF
            // 
            textBoxValueF.BackColor = System.Drawing.SystemColors.Control;
            textBoxValueF.DecimalDigits = 0;
            textBoxValueF.DecimalValue = 0m;
            textBoxValueF.DelayedTextChangedTimeout = 3000;
            textBoxValueF.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxValueF.InputMask = LanbeVio.UiControls.TextBoxInputMask.AllInput;
            textBoxValueF.Location = new System.Drawing.Point(448, 112);
            textBoxValueF.MaxValue = 0m;
            textBoxValueF.MinValue = 0m;
            textBoxValueF.Name = "textBoxValueF";
            textBoxValueF.ReadOnly = true;
            textBoxValueF.TabIndex = 18;
            textBoxValueF.TabStop = false;
            textBoxValueF.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Dock = System.Windows.Forms.DockStyle.Fill;
            label11.Location = new System.Drawing.Point(74, 163);
            label11.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(155, 30);
            label11.TabIndex = 0;
            label11.Text = "Zuschlag für Geschäftsgemeinkosten [G]";
            label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxValueE
            // 
            textBoxValueE.BackColor = System.Drawing.SystemColors.Control;
            textBoxValueE.DecimalDigits = 0;
            textBoxValueE.DecimalValue = 0m;
            textBoxValueE.DelayedTextChangedTimeout = 3000;
            textBoxValueE.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxValueE.InputMask = LanbeVio.UiControls.TextBoxInputMask.AllInput;
            textBoxValueE.Location = new System.Drawing.Point(342, 112);
            textBoxValueE.MaxValue = 0m;
            textBoxValueE.MinValue = 0m;
            textBoxValueE.Name = "textBoxValueE";
            textBoxValueE.ReadOnly = true;
            textBoxValueE.TabIndex = 17;
            textBoxValueE.TabStop = false;
            textBoxValueE.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Dock = System.Windows.Forms.DockStyle.Fill;
            label5.Location = new System.Drawing.Point(237, 85);
            label5.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(98, 24);
            label5.TabIndex = 1;
            label5.Text = "%-Satz";
            label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Dock = System.Windows.Forms.DockStyle.Fill;
            label6.Location = new System.Drawing.Point(74, 109);
            label6.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(155, 30);
            label6.TabIndex = 0;
            label6.Text = "Sonstige Zuschläge [D]";
            label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Dock = System.Windows.Forms.DockStyle.Fill;
            label9.Location = new System.Drawing.Point(449, 85);
            label9.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(98, 24);
            label9.TabIndex = 0;
            label9.Text = "C + E";
            label9.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Dock = System.Windows.Forms.DockStyle.Fill;
            label7.Location = new System.Drawing.Point(343, 85);
            label7.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(98, 24);
            label7.TabIndex = 1;
            label7.Text = "C * D / 100";
            label7.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // buttonZ4Extension
            // 
            buttonZ4Extension.Enabled = false;
            buttonZ4Extension.Location = new System.Drawing.Point(3, 112);
            buttonZ4Extension.Name = "buttonZ4Extension";
            buttonZ4Extension.TabIndex = 30;
            buttonZ4Extension.TabStop = false;
            buttonZ4Extension.Text = "NR ...";
            buttonZ4Extension.UseVisualStyleBackColor = true;
            buttonZ4Extension.Visible = false;
            // 
            // label35
            // 
            label35.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            label35.AutoSize = true;
            label35.Location = new System.Drawing.Point(12, 63);
            label35.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            label35.Name = "label35";
            label35.Size = new System.Drawing.Size(46, 15);
            label35.TabIndex = 22;
            label35.Text = "Basis %";
            // 
            // K2Control
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            Margin = new System.Windows.Forms.Padding(3);
            MinimumSize = new System.Drawing.Size(0, 0);
            Name = "K2Control";
            Size = new System.Drawing.Size(933, 577);
            ((System.ComponentModel.ISupportInitialize)dataGridView).EndInit();
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanelActionBar.ResumeLayout(false);
            tableLayoutPanelDetails.ResumeLayout(false);
            tableLayoutPanelDetails.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
        private LanbeVio.UiControls.DataGrid.AvaDataGridView dataGridView;
        private LanbeVio.UiControls.AvaButton buttonNew;
        private LanbeVio.UiControls.AvaButton buttonCopy;
        private LanbeVio.UiControls.AvaButton buttonDelete;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelActionBar;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDetails;
        private LanbeVio.UiControls.SydanixPercentTextBox textBoxValueR;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label2;
        private LanbeVio.UiControls.SydanixPercentTextBox textBoxValueQ;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label42;
        private LanbeVio.UiControls.SydanixNumberTextBox textBoxNr;
        private LanbeVio.UiControls.SydanixTextBox textBoxBName;
        private System.Windows.Forms.Label label44;
        private LanbeVio.UiControls.SydanixPercentTextBox textBoxValueL;
        private LanbeVio.UiControls.SydanixPercentTextBox textBoxValueP;
        private LanbeVio.UiControls.SydanixPercentTextBox textBoxValueN;
        private LanbeVio.UiControls.SydanixPercentTextBox textBoxValueK;
        private LanbeVio.UiControls.SydanixPercentTextBox textBoxValueO;
        private LanbeVio.UiControls.SydanixPercentTextBox textBoxValueM;
        private LanbeVio.UiControls.SydanixPercentTextBox textBoxValueJ;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label16;
        private LanbeVio.UiControls.SydanixPercentTextBox textBoxValueI;
        private System.Windows.Forms.Label label32;
        private LanbeVio.UiControls.SydanixPercentTextBox textBoxValueH;
        private System.Windows.Forms.Label label31;
        private LanbeVio.UiControls.SydanixPercentTextBox textBoxValueG;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label10;
        private LanbeVio.UiControls.SydanixPercentTextBox textBoxValueD;
        private LanbeVio.UiControls.SydanixPercentTextBox textBoxValueF;
        private System.Windows.Forms.Label label11;
        private LanbeVio.UiControls.SydanixPercentTextBox textBoxValueE;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label7;
        private LanbeVio.UiControls.SydanixPercentTextBox textBoxValueC;
        private LanbeVio.UiControls.AvaButton buttonZ4Extension;
    }
}
