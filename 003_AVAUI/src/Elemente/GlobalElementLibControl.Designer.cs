using LanbeVio.DataTypes;
using LanbeVio.UiControls;
using AVALibrary.LbUi;
using AVALibrary.Ifc;
using System.Windows.Forms;

namespace AVAUI.Elemente
{
    partial class GlobalElementLibControl
    {

        private System.ComponentModel.IContainer components;
        private ToolTip toolTipInsert;
        private System.Windows.Forms.TreeView treeViewElemente;
        private LanbeVio.UiControls.DataGrid.AvaDataGridView dataGridViewElementPositionen;
        private SydanixTextBox textBoxBezeichnung;
        private AvaButton buttonNew;
        private AvaButton buttonCopy;
        private AvaButton buttonInsert;
        private AvaButton buttonDelete;
        private AvaButton buttonImport;
        private TableLayoutPanel tableLayoutPanelMain;
        private TableLayoutPanel tableLayoutPanelElementAttributes;
        private TableLayoutPanel tableLayoutPanelTree;
        private LbSelector lbSelector;
        private AvaButton buttonEdit;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private GroupBox groupBoxShortInfo;
        private AvaButton buttonRefresh;
        private Label label1;
        private LanbeVio.UiControls.DataGrid.AvaDataGridView dataGridViewValues;
        private LanbeVio.UiControls.RichEdit.AvaRichEditControl avaRichEditControlBeschreibung;
        private SydanixTextBox textBoxElInfo;
        private FilterControl filterControlTree;
        private TableLayoutPanel tableLayoutPanelShortInfo;
        private TableLayoutPanel tableLayoutPanelTop;
        private ElementCategoryMultiSelectControl elementCategoryMultiSelectControl;
        private AvaSplitContainer splitContainer1;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTipInsert = new System.Windows.Forms.ToolTip(this.components);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GlobalElementLibControl));
            LanbeVio.DataTypes.Elements.ElementCategoryCollection elementCategoryCollection1 = new LanbeVio.DataTypes.Elements.ElementCategoryCollection();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.buttonInsert = new LanbeVio.UiControls.AvaButton();
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.splitContainer1 = new LanbeVio.UiControls.AvaSplitContainer();
            this.tableLayoutPanelTree = new System.Windows.Forms.TableLayoutPanel();
            this.buttonRefresh = new LanbeVio.UiControls.AvaButton();
            this.treeViewElemente = new System.Windows.Forms.TreeView();
            this.filterControlTree = new LanbeVio.UiControls.FilterControl();
            this.elementCategoryMultiSelectControl = new AVALibrary.Ifc.ElementCategoryMultiSelectControl();
            this.tableLayoutPanelElementAttributes = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxShortInfo = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelShortInfo = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxBezeichnung = new LanbeVio.UiControls.SydanixTextBox();
            this.dataGridViewValues = new LanbeVio.UiControls.DataGrid.AvaDataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxElInfo = new LanbeVio.UiControls.SydanixTextBox();
            this.dataGridViewElementPositionen = new LanbeVio.UiControls.DataGrid.AvaDataGridView();
            this.avaRichEditControlBeschreibung = new LanbeVio.UiControls.RichEdit.AvaRichEditControl();
            this.tableLayoutPanelTop = new System.Windows.Forms.TableLayoutPanel();
            this.buttonNew = new LanbeVio.UiControls.AvaButton();
            this.buttonEdit = new LanbeVio.UiControls.AvaButton();
            this.lbSelector = new AVALibrary.LbUi.LbSelector();
            this.buttonImport = new LanbeVio.UiControls.AvaButton();
            this.buttonCopy = new LanbeVio.UiControls.AvaButton();
            this.buttonDelete = new LanbeVio.UiControls.AvaButton();
            tableLayoutPanelMain.SuspendLayout();
            splitContainer1.BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            tableLayoutPanelTree.SuspendLayout();
            tableLayoutPanelElementAttributes.SuspendLayout();
            groupBoxShortInfo.SuspendLayout();
            tableLayoutPanelShortInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dataGridViewValues)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dataGridViewElementPositionen)).BeginInit();
            tableLayoutPanelTop.SuspendLayout();
            SuspendLayout();
            // 
            // openFileDialog
            // 
            openFileDialog.FileName = "openFileDialog";
            openFileDialog.Multiselect = true;
            // 
            // buttonInsert
            // 
            this.buttonInsert.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonInsert.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonInsert.Image = Properties.Resources.eb_bereitstellen;
            this.buttonInsert.Location = new System.Drawing.Point(13, 5);
            this.buttonInsert.Name = "buttonInsert";
            this.toolTipInsert.SetToolTip(this.buttonInsert, resources.GetString("buttonInsert.ToolTip"));
            this.buttonInsert.AccessibleName = resources.GetString("buttonInsert.ToolTip");
            this.buttonInsert.Role = LanbeVio.UiControls.ButtonRole.Primary;
            this.tableLayoutPanelTop.SetRowSpan(this.buttonInsert, 2);
            this.buttonInsert.TabIndex = 27;
            this.buttonInsert.UseVisualStyleBackColor = true;
            this.buttonInsert.Click += new System.EventHandler(this.buttonInsert_Click);
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 1;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Controls.Add(this.splitContainer1, 0, 1);
            this.tableLayoutPanelMain.Controls.Add(this.tableLayoutPanelTop, 0, 0);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 2;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(1161, 552);
            this.tableLayoutPanelMain.TabIndex = 31;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(3, 93);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(tableLayoutPanelTree);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(tableLayoutPanelElementAttributes);
            this.splitContainer1.Size = new System.Drawing.Size(1155, 456);
            this.splitContainer1.SplitterDistance = 448;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 0;
            // 
            // tableLayoutPanelTree
            // 
            this.tableLayoutPanelTree.ColumnCount = 2;
            this.tableLayoutPanelTree.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTree.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanelTree.Controls.Add(this.buttonRefresh, 1, 1);
            this.tableLayoutPanelTree.Controls.Add(this.treeViewElemente, 0, 2);
            this.tableLayoutPanelTree.Controls.Add(this.filterControlTree, 0, 1);
            this.tableLayoutPanelTree.Controls.Add(this.elementCategoryMultiSelectControl, 0, 0);
            this.tableLayoutPanelTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTree.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelTree.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelTree.Name = "tableLayoutPanelTree";
            this.tableLayoutPanelTree.RowCount = 3;
            this.tableLayoutPanelTree.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 134F));
            this.tableLayoutPanelTree.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelTree.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTree.Size = new System.Drawing.Size(448, 456);
            this.tableLayoutPanelTree.TabIndex = 19;
            // 
            // buttonRefresh
            // 
            buttonRefresh.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonRefresh.Image = Properties.Resources.refresh;
            this.buttonRefresh.Location = new System.Drawing.Point(420, 137);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Role = LanbeVio.UiControls.ButtonRole.Neutral;
            this.buttonRefresh.TabIndex = 33;
            this.buttonRefresh.TabStop = false;
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // treeViewElemente
            // 
            this.tableLayoutPanelTree.SetColumnSpan(this.treeViewElemente, 2);
            this.treeViewElemente.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewElemente.Location = new System.Drawing.Point(3, 167);
            this.treeViewElemente.Name = "treeViewElemente";
            this.treeViewElemente.Size = new System.Drawing.Size(442, 286);
            this.treeViewElemente.TabIndex = 18;
            this.treeViewElemente.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewElemente_AfterSelect);
            // 
            // filterControlTree
            // 
            this.filterControlTree.ButtonNextEnabled = true;
            this.filterControlTree.Delay = 3000;
            this.filterControlTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filterControlTree.Location = new System.Drawing.Point(5, 137);
            this.filterControlTree.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.filterControlTree.Name = "filterControlTree";
            this.filterControlTree.Size = new System.Drawing.Size(407, 24);
            this.filterControlTree.TabIndex = 34;
            // 
            // elementCategoryMultiSelectControl
            // 
            this.tableLayoutPanelTree.SetColumnSpan(this.elementCategoryMultiSelectControl, 2);
            this.elementCategoryMultiSelectControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementCategoryMultiSelectControl.Location = new System.Drawing.Point(5, 3);
            this.elementCategoryMultiSelectControl.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.elementCategoryMultiSelectControl.Name = "elementCategoryMultiSelectControl";
            this.elementCategoryMultiSelectControl.SelectedCategories = elementCategoryCollection1;
            this.elementCategoryMultiSelectControl.Size = new System.Drawing.Size(438, 128);
            this.elementCategoryMultiSelectControl.TabIndex = 35;
            // 
            // tableLayoutPanelElementAttributes
            // 
            this.tableLayoutPanelElementAttributes.ColumnCount = 2;
            this.tableLayoutPanelElementAttributes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 117F));
            this.tableLayoutPanelElementAttributes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelElementAttributes.Controls.Add(this.groupBoxShortInfo, 0, 0);
            this.tableLayoutPanelElementAttributes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelElementAttributes.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelElementAttributes.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelElementAttributes.Name = "tableLayoutPanelElementAttributes";
            this.tableLayoutPanelElementAttributes.RowCount = 1;
            this.tableLayoutPanelElementAttributes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelElementAttributes.Size = new System.Drawing.Size(702, 456);
            this.tableLayoutPanelElementAttributes.TabIndex = 0;
            // 
            // groupBoxShortInfo
            // 
            this.tableLayoutPanelElementAttributes.SetColumnSpan(this.groupBoxShortInfo, 2);
            this.groupBoxShortInfo.Controls.Add(this.tableLayoutPanelShortInfo);
            this.groupBoxShortInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxShortInfo.Location = new System.Drawing.Point(3, 3);
            this.groupBoxShortInfo.Name = "groupBoxShortInfo";
            this.groupBoxShortInfo.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupBoxShortInfo.Size = new System.Drawing.Size(696, 450);
            this.groupBoxShortInfo.TabIndex = 24;
            this.groupBoxShortInfo.TabStop = false;
            this.groupBoxShortInfo.Text = @"Elementinformationen";
            // 
            // tableLayoutPanelShortInfo
            // 
            this.tableLayoutPanelShortInfo.ColumnCount = 2;
            this.tableLayoutPanelShortInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelShortInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelShortInfo.Controls.Add(this.textBoxBezeichnung, 0, 0);
            this.tableLayoutPanelShortInfo.Controls.Add(this.dataGridViewValues, 0, 3);
            this.tableLayoutPanelShortInfo.Controls.Add(this.label1, 0, 2);
            this.tableLayoutPanelShortInfo.Controls.Add(this.textBoxElInfo, 1, 0);
            this.tableLayoutPanelShortInfo.Controls.Add(this.dataGridViewElementPositionen, 1, 1);
            this.tableLayoutPanelShortInfo.Controls.Add(this.avaRichEditControlBeschreibung, 0, 1);
            this.tableLayoutPanelShortInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelShortInfo.Location = new System.Drawing.Point(4, 20);
            this.tableLayoutPanelShortInfo.Name = "tableLayoutPanelShortInfo";
            this.tableLayoutPanelShortInfo.RowCount = 5;
            this.tableLayoutPanelShortInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelShortInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelShortInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tableLayoutPanelShortInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelShortInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelShortInfo.Size = new System.Drawing.Size(688, 427);
            this.tableLayoutPanelShortInfo.TabIndex = 26;
            // 
            // textBoxBezeichnung
            // 
            this.textBoxBezeichnung.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxBezeichnung.Location = new System.Drawing.Point(3, 3);
            this.textBoxBezeichnung.Name = "textBoxBezeichnung";
            this.textBoxBezeichnung.ReadOnly = true;
            this.textBoxBezeichnung.Size = new System.Drawing.Size(338, 24);
            this.textBoxBezeichnung.TabIndex = 23;
            // 
            // dataGridViewValues
            // 
            this.dataGridViewValues.AllowUserToAddRows = false;
            this.dataGridViewValues.AllowUserToDeleteRows = false;
            this.dataGridViewValues.AllowUserToResizeColumns = false;
            this.dataGridViewValues.AllowUserToResizeRows = false;
            this.dataGridViewValues.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewValues.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewValues.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewValues.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewValues.EnableCompactMode = false;
            this.dataGridViewValues.Location = new System.Drawing.Point(3, 227);
            this.dataGridViewValues.MultiSelect = false;
            this.dataGridViewValues.Name = "dataGridViewValues";
            this.dataGridViewValues.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewValues.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewValues.RowHeadersVisible = false;
            this.dataGridViewValues.SelectedIndex = "";
            this.dataGridViewValues.SelectionMode = LanbeVio.UiControls.DataGrid.AvaSelectionMode.FullRowSelect;
            this.dataGridViewValues.ShowCellToolTips = false;
            this.dataGridViewValues.Size = new System.Drawing.Size(338, 167);
            this.dataGridViewValues.TabIndex = 24;
            this.dataGridViewValues.VirtualMode = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(3, 203);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(338, 21);
            this.label1.TabIndex = 25;
            this.label1.Text = "Definierte Werte:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxElInfo
            // 
            this.textBoxElInfo.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxElInfo.Location = new System.Drawing.Point(347, 3);
            this.textBoxElInfo.Name = "textBoxElInfo";
            this.textBoxElInfo.ReadOnly = true;
            this.textBoxElInfo.Size = new System.Drawing.Size(338, 24);
            this.textBoxElInfo.TabIndex = 22;
            // 
            // dataGridViewElementPositionen
            // 
            this.dataGridViewElementPositionen.AllowUserToAddRows = false;
            this.dataGridViewElementPositionen.AllowUserToDeleteRows = false;
            this.dataGridViewElementPositionen.AllowUserToResizeColumns = false;
            this.dataGridViewElementPositionen.AllowUserToResizeRows = false;
            this.dataGridViewElementPositionen.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewElementPositionen.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewElementPositionen.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewElementPositionen.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewElementPositionen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewElementPositionen.EnableCompactMode = false;
            this.dataGridViewElementPositionen.Location = new System.Drawing.Point(347, 33);
            this.dataGridViewElementPositionen.MultiSelect = false;
            this.dataGridViewElementPositionen.Name = "dataGridViewElementPositionen";
            this.dataGridViewElementPositionen.ReadOnly = true;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewElementPositionen.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewElementPositionen.RowHeadersVisible = false;
            this.tableLayoutPanelShortInfo.SetRowSpan(this.dataGridViewElementPositionen, 3);
            this.dataGridViewElementPositionen.SelectedIndex = "";
            this.dataGridViewElementPositionen.SelectionMode = LanbeVio.UiControls.DataGrid.AvaSelectionMode.FullRowSelect;
            this.dataGridViewElementPositionen.ShowCellToolTips = false;
            this.dataGridViewElementPositionen.Size = new System.Drawing.Size(338, 361);
            this.dataGridViewElementPositionen.TabIndex = 21;
            this.dataGridViewElementPositionen.VirtualMode = true;
            this.dataGridViewElementPositionen.SelectedRowChanged += new System.EventHandler(this.dataGridViewElementPositionen_SelectionChanged);
            // 
            // avaRichEditControlBeschreibung
            // 
            this.avaRichEditControlBeschreibung.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.avaRichEditControlBeschreibung.Dock = System.Windows.Forms.DockStyle.Fill;
            this.avaRichEditControlBeschreibung.HideSelection = false;
            this.avaRichEditControlBeschreibung.LayoutUnit = DevExpress.XtraRichEdit.DocumentLayoutUnit.Pixel;
            this.avaRichEditControlBeschreibung.Location = new System.Drawing.Point(3, 33);
            this.avaRichEditControlBeschreibung.Name = "avaRichEditControlBeschreibung";
            this.avaRichEditControlBeschreibung.SelectedText = "";
            this.avaRichEditControlBeschreibung.SelectionLength = 0;
            this.avaRichEditControlBeschreibung.SelectionStart = 0;
            this.avaRichEditControlBeschreibung.Size = new System.Drawing.Size(338, 167);
            this.avaRichEditControlBeschreibung.TabIndex = 23;
            // 
            // tableLayoutPanelTop
            // 
            this.tableLayoutPanelTop.ColumnCount = 6;
            // Column widths are set in DPI layout hooks so the header image can stretch with its resized cells.
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106f));
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106f));
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106f));
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106f));
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106f));
            this.tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelTop.Controls.Add(this.buttonNew, 1, 1);
            this.tableLayoutPanelTop.Controls.Add(this.buttonEdit, 2, 1);
            this.tableLayoutPanelTop.Controls.Add(this.lbSelector, 1, 0);
            this.tableLayoutPanelTop.Controls.Add(this.buttonImport, 5, 1);
            this.tableLayoutPanelTop.Controls.Add(this.buttonCopy, 3, 1);
            this.tableLayoutPanelTop.Controls.Add(this.buttonDelete, 4, 1);
            this.tableLayoutPanelTop.Controls.Add(this.buttonInsert, 0, 0);
            this.tableLayoutPanelTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelTop.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelTop.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelTop.Name = "tableLayoutPanelTop";
            this.tableLayoutPanelTop.RowCount = 2;
            this.tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelTop.Size = new System.Drawing.Size(1161, 90);
            this.tableLayoutPanelTop.TabIndex = 1;
            // 
            // buttonNew
            // 
            this.buttonNew.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonNew.Location = new System.Drawing.Point(109, 63);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.TabIndex = 25;
            this.buttonNew.Text = @"Neu";
            this.buttonNew.UseVisualStyleBackColor = true;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonEdit.Location = new System.Drawing.Point(215, 63);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.TabIndex = 31;
            this.buttonEdit.Text = @"Korrektur";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // lbSelector
            // 
            this.lbSelector.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.tableLayoutPanelTop.SetColumnSpan(this.lbSelector, 4);
            this.lbSelector.Location = new System.Drawing.Point(109, 33);
            this.lbSelector.Name = "lbSelector";
            this.lbSelector.SelectorMode = AVALibrary.LbUi.LbSelector.LbSelectorMode.All;
            this.lbSelector.Size = new System.Drawing.Size(418, 24);
            this.lbSelector.TabIndex = 19;
            this.lbSelector.ValueChanged += new System.EventHandler(this.lbSelector_ValueChanged);
            // 
            // buttonImport
            // 
            this.buttonImport.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonImport.Location = new System.Drawing.Point(533, 63);
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.TabIndex = 28;
            this.buttonImport.Text = @"Importieren";
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // buttonCopy
            // 
            this.buttonCopy.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonCopy.Location = new System.Drawing.Point(321, 63);
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.TabIndex = 29;
            this.buttonCopy.Text = @"Kopieren";
            this.buttonCopy.UseVisualStyleBackColor = true;
            this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonDelete.CausesValidation = false;
            this.buttonDelete.Location = new System.Drawing.Point(427, 63);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.TabIndex = 26;
            this.buttonDelete.Text = @"Löschen";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // GlobalElementLibControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.Name = "GlobalElementLibControl";
            this.Size = new System.Drawing.Size(1161, 552);
            tableLayoutPanelMain.ResumeLayout(false);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.EndInit();
            splitContainer1.ResumeLayout(false);
            tableLayoutPanelTree.ResumeLayout(false);
            tableLayoutPanelElementAttributes.ResumeLayout(false);
            groupBoxShortInfo.ResumeLayout(false);
            tableLayoutPanelShortInfo.ResumeLayout(false);
            tableLayoutPanelShortInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dataGridViewValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dataGridViewElementPositionen)).EndInit();
            tableLayoutPanelTop.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
