namespace AVALibrary.PreisUi;

partial class FormNachlass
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
        this.tableLayoutPanelLeft = new System.Windows.Forms.TableLayoutPanel();
        this.tabControl = new System.Windows.Forms.TabControl();
        this.tabPageGesamt = new System.Windows.Forms.TabPage();
        this.tableLayoutPanelSkonto = new System.Windows.Forms.TableLayoutPanel();
        this.textBoxSkontoZahlungsziel = new LanbeVio.UiControls.SydanixNumberTextBox();
        this.labelSkontoText = new System.Windows.Forms.Label();
        this.labelSkontoValue = new System.Windows.Forms.Label();
        this.textBoxSkontoValue = new LanbeVio.UiControls.SydanixPercentTextBox();
        this.labelSkontoTage = new System.Windows.Forms.Label();
        this.tabPageGroups = new System.Windows.Forms.TabPage();
        this.groupSelector = new AVALibrary.Selectors.GroupSelector();
        this.dataGridView = new LanbeVio.UiControls.DataGrid.AvaDataGridView();
        this.buttonDelete = new LanbeVio.UiControls.AvaButton();
        this.buttonAdd = new LanbeVio.UiControls.AvaButton();
        this.treeViewNachlassOverview = new System.Windows.Forms.TreeView();
        this.label2 = new System.Windows.Forms.Label();
        this.buttonCancel = new LanbeVio.UiControls.AvaButton();
        this.buttonOK = new LanbeVio.UiControls.AvaButton();
        this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
        this.splitContainer = new System.Windows.Forms.SplitContainer();
        this.tableLayoutPanelRight = new System.Windows.Forms.TableLayoutPanel();
        this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        this.tableLayoutPanelLeft.SuspendLayout();
        this.tabControl.SuspendLayout();
        this.tabPageGesamt.SuspendLayout();
        this.tableLayoutPanelSkonto.SuspendLayout();
        this.tabPageGroups.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
        this.tableLayoutPanelMain.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
        this.splitContainer.Panel1.SuspendLayout();
        this.splitContainer.Panel2.SuspendLayout();
        this.splitContainer.SuspendLayout();
        this.tableLayoutPanelRight.SuspendLayout();
        this.tableLayoutPanel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // tableLayoutPanelLeft
        // 
        this.tableLayoutPanelLeft.ColumnCount = 1;
        this.tableLayoutPanelLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelLeft.Controls.Add(this.tabControl, 0, 0);
        this.tableLayoutPanelLeft.Controls.Add(this.tableLayoutPanel1, 0, 2);
        this.tableLayoutPanelLeft.Controls.Add(this.dataGridView, 0, 3);
        this.tableLayoutPanelLeft.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanelLeft.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanelLeft.Name = "tableLayoutPanelLeft";
        this.tableLayoutPanelLeft.RowCount = 4;
        this.tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 86F));
        this.tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanelLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelLeft.Size = new System.Drawing.Size(420, 611);
        this.tableLayoutPanelLeft.TabIndex = 6;
        // 
        // tabControl
        // 
        this.tabControl.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
        this.tabControl.Controls.Add(this.tabPageGesamt);
        this.tabControl.Controls.Add(this.tabPageGroups);
        this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tabControl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
        this.tabControl.ItemSize = new System.Drawing.Size(TabItemLogicalWidth, TabItemLogicalHeight);
        this.tabControl.Location = new System.Drawing.Point(3, 3);
        this.tabControl.Name = "tabControl";
        this.tableLayoutPanelLeft.SetRowSpan(this.tabControl, 2);
        this.tabControl.SelectedIndex = 0;
        this.tabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
        this.tabControl.Size = new System.Drawing.Size(414, 98);
        this.tabControl.TabIndex = 6;
        this.tabControl.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabControl_DrawItem);
        this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_TabPageChanged);
        // 
        // tabPageGesamt
        // 
        this.tabPageGesamt.Controls.Add(this.tableLayoutPanelSkonto);
        this.tabPageGesamt.Location = new System.Drawing.Point(4, 27);
        this.tabPageGesamt.Name = "tabPageGesamt";
        this.tabPageGesamt.Size = new System.Drawing.Size(406, 67);
        this.tabPageGesamt.TabIndex = 0;
        this.tabPageGesamt.Text = "Gesamt LV\r\nNachlass/Aufschlag";
        this.tabPageGesamt.UseVisualStyleBackColor = true;
        // 
        // tableLayoutPanelSkonto
        // 
        this.tableLayoutPanelSkonto.ColumnCount = 3;
        this.tableLayoutPanelSkonto.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 93F));
        this.tableLayoutPanelSkonto.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
        this.tableLayoutPanelSkonto.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelSkonto.Controls.Add(this.textBoxSkontoZahlungsziel, 1, 1);
        this.tableLayoutPanelSkonto.Controls.Add(this.labelSkontoText, 0, 1);
        this.tableLayoutPanelSkonto.Controls.Add(this.labelSkontoValue, 0, 0);
        this.tableLayoutPanelSkonto.Controls.Add(this.textBoxSkontoValue, 1, 0);
        this.tableLayoutPanelSkonto.Controls.Add(this.labelSkontoTage, 2, 1);
        this.tableLayoutPanelSkonto.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanelSkonto.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanelSkonto.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanelSkonto.Name = "tableLayoutPanelSkonto";
        this.tableLayoutPanelSkonto.RowCount = 3;
        this.tableLayoutPanelSkonto.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanelSkonto.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanelSkonto.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelSkonto.Size = new System.Drawing.Size(406, 67);
        this.tableLayoutPanelSkonto.TabIndex = 0;
        // 
        // textBoxSkontoZahlungsziel
        // 
        this.textBoxSkontoZahlungsziel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
        this.textBoxSkontoZahlungsziel.DecimalDigits = 0;
        this.textBoxSkontoZahlungsziel.DecimalValue = new decimal(new int[] { 0, 0, 0, 0 });
        this.textBoxSkontoZahlungsziel.DelayedTextChangedTimeout = 3000;
        this.textBoxSkontoZahlungsziel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.textBoxSkontoZahlungsziel.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
        this.textBoxSkontoZahlungsziel.Location = new System.Drawing.Point(96, 33);
        this.textBoxSkontoZahlungsziel.MaxValue = new decimal(new int[] { 0, 0, 0, 0 });
        this.textBoxSkontoZahlungsziel.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        this.textBoxSkontoZahlungsziel.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        this.textBoxSkontoZahlungsziel.Name = "textBoxSkontoZahlungsziel";
        this.textBoxSkontoZahlungsziel.Size = new System.Drawing.Size(64, 24);
        this.textBoxSkontoZahlungsziel.TabIndex = 5;
        // 
        // labelSkontoText
        // 
        this.labelSkontoText.AutoSize = true;
        this.labelSkontoText.Dock = System.Windows.Forms.DockStyle.Fill;
        this.labelSkontoText.Location = new System.Drawing.Point(3, 33);
        this.labelSkontoText.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        this.labelSkontoText.Name = "labelSkontoText";
        this.labelSkontoText.Size = new System.Drawing.Size(87, 24);
        this.labelSkontoText.TabIndex = 3;
        this.labelSkontoText.Text = "Zahlungsziel";
        this.labelSkontoText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // labelSkontoValue
        // 
        this.labelSkontoValue.AutoSize = true;
        this.labelSkontoValue.Dock = System.Windows.Forms.DockStyle.Fill;
        this.labelSkontoValue.Location = new System.Drawing.Point(3, 3);
        this.labelSkontoValue.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        this.labelSkontoValue.Name = "labelSkontoValue";
        this.labelSkontoValue.Size = new System.Drawing.Size(87, 24);
        this.labelSkontoValue.TabIndex = 1;
        this.labelSkontoValue.Text = "Skonto in %";
        this.labelSkontoValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // textBoxSkontoValue
        // 
        this.textBoxSkontoValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(240)))));
        this.textBoxSkontoValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        this.textBoxSkontoValue.DecimalDigits = 2;
        this.textBoxSkontoValue.DecimalValue = new decimal(new int[] { 0, 0, 0, 131072 });
        this.textBoxSkontoValue.DelayedTextChangedTimeout = 3000;
        this.textBoxSkontoValue.InputMask = LanbeVio.UiControls.TextBoxInputMask.None;
        this.textBoxSkontoValue.Location = new System.Drawing.Point(96, 3);
        this.textBoxSkontoValue.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
        this.textBoxSkontoValue.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        this.textBoxSkontoValue.MinValue = new decimal(new int[] { 0, 0, 0, 0 });
        this.textBoxSkontoValue.Name = "textBoxSkontoValue";
        this.textBoxSkontoValue.Size = new System.Drawing.Size(62, 24);
        this.textBoxSkontoValue.TabIndex = 4;
        this.textBoxSkontoValue.UserInputChanged += new System.EventHandler(this.textBoxSkonto_UserInputChanged);
        // 
        // labelSkontoTage
        // 
        this.labelSkontoTage.AutoSize = true;
        this.labelSkontoTage.Dock = System.Windows.Forms.DockStyle.Fill;
        this.labelSkontoTage.Location = new System.Drawing.Point(166, 30);
        this.labelSkontoTage.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        this.labelSkontoTage.Name = "labelSkontoTage";
        this.labelSkontoTage.Size = new System.Drawing.Size(237, 30);
        this.labelSkontoTage.TabIndex = 6;
        this.labelSkontoTage.Text = "Tage";
        this.labelSkontoTage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // tabPageGroups
        // 
        this.tabPageGroups.Controls.Add(this.groupSelector);
        this.tabPageGroups.Location = new System.Drawing.Point(4, 27);
        this.tabPageGroups.Margin = new System.Windows.Forms.Padding(0);
        this.tabPageGroups.Name = "tabPageGroups";
        this.tabPageGroups.Size = new System.Drawing.Size(192, 69);
        this.tabPageGroups.TabIndex = 1;
        this.tabPageGroups.Text = "Gruppen\r\nNachlass/Aufschlag";
        this.tabPageGroups.UseVisualStyleBackColor = true;
        // 
        // groupSelector
        // 
        this.groupSelector.Dock = System.Windows.Forms.DockStyle.Top;
        this.groupSelector.EnableUlg = false;
        this.groupSelector.HideStichwort = false;
        this.groupSelector.Location = new System.Drawing.Point(0, 0);
        this.groupSelector.Margin = new System.Windows.Forms.Padding(2);
        this.groupSelector.MinimumSize = new System.Drawing.Size(0, 0);
        this.groupSelector.Name = "groupSelector";
        this.groupSelector.Size = new System.Drawing.Size(192, 46);
        this.groupSelector.TabIndex = 10;
        // 
        // dataGridView
        // 
        this.dataGridView.AllowDrop = true;
        this.dataGridView.AllowUserToAddRows = false;
        this.dataGridView.AllowUserToDeleteRows = false;
        this.dataGridView.AllowUserToResizeRows = false;
        this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        this.dataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
        this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
        this.dataGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
        this.dataGridView.EnableCompactMode = false;
        this.dataGridView.Location = new System.Drawing.Point(3, 159);
        this.dataGridView.MultiSelect = false;
        this.dataGridView.Name = "dataGridView";
        this.dataGridView.SelectedIndex = "";
        this.dataGridView.SelectionMode = LanbeVio.UiControls.DataGrid.AvaSelectionMode.SingleSelection;
        this.dataGridView.ShowCellToolTips = false;
        this.dataGridView.Size = new System.Drawing.Size(414, 449);
        this.dataGridView.TabIndex = 0;
        this.dataGridView.VirtualMode = true;
        this.dataGridView.DeleteKeyPressed += new System.EventHandler(this.dataGridView_DeleteKeyPressed);
        this.dataGridView.CellCheckBoxCheckChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellCheckBoxChangedClick);
        this.dataGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellEndEdit);
        this.dataGridView.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellEnter);
        this.dataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView_CellFormatting);
        this.dataGridView.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView_DataError);
        // 
        // buttonDelete
        // 
        this.buttonDelete.Location = new System.Drawing.Point(277, 3);
        this.buttonDelete.Margin = new System.Windows.Forms.Padding(3);
        this.buttonDelete.Name = "buttonDelete";
        this.buttonDelete.Role = LanbeVio.UiControls.ButtonRole.Secondary;
        this.buttonDelete.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.buttonDelete.TabIndex = 1;
        this.buttonDelete.Text = "Nachlass löschen";
        this.buttonDelete.UseVisualStyleBackColor = true;
        this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
        // 
        // buttonAdd
        // 
        this.buttonAdd.Location = new System.Drawing.Point(131, 3);
        this.buttonAdd.Margin = new System.Windows.Forms.Padding(3);
        this.buttonAdd.Name = "buttonAdd";
        this.buttonAdd.Role = LanbeVio.UiControls.ButtonRole.Secondary;
        this.buttonAdd.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.buttonAdd.TabIndex = 0;
        this.buttonAdd.Text = "Nachlass erstellen";
        this.buttonAdd.UseVisualStyleBackColor = true;
        this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
        // 
        // treeViewNachlassOverview
        // 
        this.treeViewNachlassOverview.Dock = System.Windows.Forms.DockStyle.Fill;
        this.treeViewNachlassOverview.FullRowSelect = true;
        this.treeViewNachlassOverview.HideSelection = false;
        this.treeViewNachlassOverview.Location = new System.Drawing.Point(2, 26);
        this.treeViewNachlassOverview.Margin = new System.Windows.Forms.Padding(2);
        this.treeViewNachlassOverview.Name = "treeViewNachlassOverview";
        this.treeViewNachlassOverview.Size = new System.Drawing.Size(260, 583);
        this.treeViewNachlassOverview.TabIndex = 5;
        this.treeViewNachlassOverview.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewNachlassOverview_BeforeSelect);
        this.treeViewNachlassOverview.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewNachlassOverview_AfterSelect);
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.label2.Location = new System.Drawing.Point(2, 9);
        this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 3);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(260, 15);
        this.label2.TabIndex = 4;
        this.label2.Text = "Übersicht Nachlässe";
        // 
        // buttonCancel
        // 
        this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.buttonCancel.Location = new System.Drawing.Point(592, 620);
        this.buttonCancel.Name = "buttonCancel";
        this.buttonCancel.TabIndex = 14;
        this.buttonCancel.Text = "Abbrechen";
        this.buttonCancel.UseVisualStyleBackColor = true;
        this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
        // 
        // buttonOK
        // 
        this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonOK.Location = new System.Drawing.Point(486, 620);
        this.buttonOK.Name = "buttonOK";
        this.buttonOK.TabIndex = 2;
        this.buttonOK.Text = "Okay";
        this.buttonOK.UseVisualStyleBackColor = true;
        this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
        // 
        // tableLayoutPanelMain
        // 
        this.tableLayoutPanelMain.ColumnCount = 2;
        this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        this.tableLayoutPanelMain.Controls.Add(this.buttonOK, 0, 1);
        this.tableLayoutPanelMain.Controls.Add(this.buttonCancel, 1, 1);
        this.tableLayoutPanelMain.Controls.Add(this.splitContainer, 0, 0);
        this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
        this.tableLayoutPanelMain.RowCount = 2;
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanelMain.Size = new System.Drawing.Size(695, 647);
        this.tableLayoutPanelMain.TabIndex = 7;
        // 
        // splitContainer
        // 
        this.tableLayoutPanelMain.SetColumnSpan(this.splitContainer, 2);
        this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
        this.splitContainer.Location = new System.Drawing.Point(3, 3);
        this.splitContainer.Name = "splitContainer";
        // 
        // splitContainer.Panel1
        // 
        this.splitContainer.Panel1.Controls.Add(this.tableLayoutPanelLeft);
        this.splitContainer.Panel1MinSize = 360;
        // 
        // splitContainer.Panel2
        // 
        this.splitContainer.Panel2.Controls.Add(this.tableLayoutPanelRight);
        this.splitContainer.Panel2MinSize = 200;
        this.splitContainer.Size = new System.Drawing.Size(689, 611);
        this.splitContainer.SplitterDistance = 420;
        this.splitContainer.SplitterWidth = 5;
        this.splitContainer.TabIndex = 15;
        // 
        // tableLayoutPanelRight
        // 
        this.tableLayoutPanelRight.ColumnCount = 1;
        this.tableLayoutPanelRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelRight.Controls.Add(this.label2, 0, 0);
        this.tableLayoutPanelRight.Controls.Add(this.treeViewNachlassOverview, 0, 1);
        this.tableLayoutPanelRight.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanelRight.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanelRight.Name = "tableLayoutPanelRight";
        this.tableLayoutPanelRight.RowCount = 2;
        this.tableLayoutPanelRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanelRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanelRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanelRight.Size = new System.Drawing.Size(264, 611);
        this.tableLayoutPanelRight.TabIndex = 0;
        // 
        // tableLayoutPanel1
        // 
        this.tableLayoutPanel1.ColumnCount = 3;
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 146F));
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 146F));
        this.tableLayoutPanel1.Controls.Add(this.buttonDelete, 2, 0);
        this.tableLayoutPanel1.Controls.Add(this.buttonAdd, 1, 0);
        this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 111);
        this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        this.tableLayoutPanel1.RowCount = 1;
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanel1.Size = new System.Drawing.Size(420, 30);
        this.tableLayoutPanel1.TabIndex = 2;
        // 
        // FormNachlass
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(695, 647);
        this.Controls.Add(this.tableLayoutPanelMain);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(697, 686);
        this.Name = "FormNachlass";
        this.Text = "Nachlassverwaltung";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormNachlass_FormClosing);
        this.Load += new System.EventHandler(this.FormNachlass_Load);
        this.tableLayoutPanelLeft.ResumeLayout(false);
        this.tabControl.ResumeLayout(false);
        this.tabPageGesamt.ResumeLayout(false);
        this.tableLayoutPanelSkonto.ResumeLayout(false);
        this.tableLayoutPanelSkonto.PerformLayout();
        this.tabPageGroups.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
        this.tableLayoutPanelMain.ResumeLayout(false);
        this.splitContainer.Panel1.ResumeLayout(false);
        this.splitContainer.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
        this.splitContainer.ResumeLayout(false);
        this.tableLayoutPanelRight.ResumeLayout(false);
        this.tableLayoutPanelRight.PerformLayout();
        this.tableLayoutPanel1.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLeft;
    private System.Windows.Forms.TreeView treeViewNachlassOverview;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TabControl tabControl;
    private System.Windows.Forms.TabPage tabPageGesamt;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSkonto;
    private System.Windows.Forms.Label labelSkontoValue;
    private System.Windows.Forms.TabPage tabPageGroups;
    private AVALibrary.Selectors.GroupSelector groupSelector;
    private LanbeVio.UiControls.DataGrid.AvaDataGridView dataGridView;
    private LanbeVio.UiControls.AvaButton buttonCancel;
    private LanbeVio.UiControls.AvaButton buttonOK;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
    private System.Windows.Forms.SplitContainer splitContainer;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRight;
    private LanbeVio.UiControls.AvaButton buttonAdd;
    private LanbeVio.UiControls.AvaButton buttonDelete;
    private System.Windows.Forms.Label labelSkontoText;
    private LanbeVio.UiControls.SydanixNumberTextBox textBoxSkontoZahlungsziel;
    private LanbeVio.UiControls.SydanixPercentTextBox textBoxSkontoValue;
    private System.Windows.Forms.Label labelSkontoTage;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
}
