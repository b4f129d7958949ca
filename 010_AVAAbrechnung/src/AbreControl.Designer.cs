using AVAAbrechnung.AmBl;
using Image = System.Drawing.Image;

namespace AVAAbrechnung;

partial class AbreControl
{
    /// <summary> 
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null!;

    #region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AbreControl));
        this.tableLayoutPanelLv = new System.Windows.Forms.TableLayoutPanel();
        this.ogSelector = new AVALibrary.GroupUi.OgSelector();
        this.dataGridViewPositions = new UiControls.AvaDataGridViewAbre();
        this.zusatzauftragSelector = new AVALibrary.Selectors.ZusatzauftragSelector();
        this.hgSelector = new AVALibrary.GroupUi.HgSelector();
        this.buttonInsert = new LanbeVio.UiControls.AvaButton();
        this.buttonDeleteAbrePos = new LanbeVio.UiControls.AvaButton();
        this.tableLayoutPanelActionBar = new System.Windows.Forms.TableLayoutPanel();
        this.buttonSearch = new LanbeVio.UiControls.AvaButton();
        this.filterControl = new LanbeVio.UiControls.FilterControl();
        this.buttonEdit = new LanbeVio.UiControls.AvaButton();
        this.buttonLangtext = new LanbeVio.UiControls.AvaButton();
        this.buttonCopy = new LanbeVio.UiControls.AvaButton();
        this.tabControl = new AbrechnungTabControl();
        this.tabPageLv = new AbrechnungTabPage();
        this.tabPageAufmass = new AbrechnungTabPage();
        this.amBlControl = new AmBlControl();
        this.tabPagePreisindex = new AbrechnungTabPage();
        this.preisControl = new UiControls.PreisControl();
        this.tabPageRechnung = new AbrechnungTabPage();
        this.rechnungControl = new UiControls.RechnungControl();
        this.buttonExpand = new LanbeVio.UiControls.AvaButton();
        this.azSelector = new UiControls.AzSelector();
        this.tableLayoutPanel1 = new AbreBackgroundPanel();
        this.tableLayoutPanelLv.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPositions)).BeginInit();
        this.tableLayoutPanelActionBar.SuspendLayout();
        this.tabControl.SuspendLayout();
        this.tabPageLv.SuspendLayout();
        this.tabPageAufmass.SuspendLayout();
        this.tabPagePreisindex.SuspendLayout();
        this.tabPageRechnung.SuspendLayout();
        this.tableLayoutPanel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // tableLayoutPanelLv
        // 
        this.tableLayoutPanelLv.BackColor = System.Drawing.Color.Transparent;
        this.tableLayoutPanelLv.ColumnCount = 5;
        this.tableLayoutPanelLv.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 350F));
        this.tableLayoutPanelLv.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        this.tableLayoutPanelLv.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        this.tableLayoutPanelLv.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 400F));
        this.tableLayoutPanelLv.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelLv.Controls.Add(this.ogSelector, 3, 1);
        this.tableLayoutPanelLv.Controls.Add(this.dataGridViewPositions, 0, 4);
        this.tableLayoutPanelLv.Controls.Add(this.zusatzauftragSelector, 0, 0);
        this.tableLayoutPanelLv.Controls.Add(this.hgSelector, 3, 0);
        this.tableLayoutPanelLv.Controls.Add(this.buttonInsert, 2, 0);
        this.tableLayoutPanelLv.Controls.Add(this.buttonDeleteAbrePos, 2, 2);
        this.tableLayoutPanelLv.Controls.Add(this.tableLayoutPanelActionBar, 2, 3);
        this.tableLayoutPanelLv.Controls.Add(this.buttonCopy, 2, 1);
        this.tableLayoutPanelLv.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanelLv.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanelLv.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanelLv.Name = "tableLayoutPanelLv";
        this.tableLayoutPanelLv.RowCount = 5;
        this.tableLayoutPanelLv.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanelLv.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanelLv.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanelLv.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanelLv.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelLv.Size = new System.Drawing.Size(994, 298);
        this.tableLayoutPanelLv.TabIndex = 1;
        // 
        // ogSelector
        // 
        this.ogSelector.AllowCreateNew = true;
        this.ogSelector.Dock = System.Windows.Forms.DockStyle.Fill;
        this.ogSelector.IgnoreOgZusammengefasst = true;
        this.ogSelector.Location = new System.Drawing.Point(565, 33);
        this.ogSelector.Name = "ogSelector";
        this.ogSelector.Size = new System.Drawing.Size(394, 24);
        this.ogSelector.TabIndex = 1;
        // 
        // dataGridViewPositions
        // 
        this.dataGridViewPositions.AllowUserToAddRows = false;
        this.dataGridViewPositions.AllowUserToDeleteRows = false;
        this.dataGridViewPositions.AllowUserToResizeRows = false;
        this.dataGridViewPositions.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F);
        dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.dataGridViewPositions.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
        this.dataGridViewPositions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.tableLayoutPanelLv.SetColumnSpan(this.dataGridViewPositions, 5);
        dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
        dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 9F);
        dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
        dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.dataGridViewPositions.DefaultCellStyle = dataGridViewCellStyle2;
        this.dataGridViewPositions.Dock = System.Windows.Forms.DockStyle.Fill;
        this.dataGridViewPositions.EnableCompactMode = false;
        this.dataGridViewPositions.Location = new System.Drawing.Point(0, 120);
        this.dataGridViewPositions.Margin = new System.Windows.Forms.Padding(0);
        this.dataGridViewPositions.MultiSelect = false;
        this.dataGridViewPositions.Name = "dataGridViewPositions";
        this.dataGridViewPositions.RowHeadersVisible = false;
        this.dataGridViewPositions.RowHeadersWidth = 62;
        this.dataGridViewPositions.SelectedIndex = "";
        this.dataGridViewPositions.SelectionMode = LanbeVio.UiControls.DataGrid.AvaSelectionMode.SingleSelection;
        this.dataGridViewPositions.ShowCellToolTips = false;
        this.dataGridViewPositions.Size = new System.Drawing.Size(994, 178);
        this.dataGridViewPositions.TabIndex = 43;
        this.dataGridViewPositions.VirtualMode = true;
        // 
        // zusatzauftragSelector
        // 
        this.zusatzauftragSelector.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.zusatzauftragSelector.Dock = System.Windows.Forms.DockStyle.Fill;
        this.zusatzauftragSelector.EnableAddRemove = true;
        this.zusatzauftragSelector.EnableColumnActive = true;
        this.zusatzauftragSelector.EnableMengenControls = false;
        this.zusatzauftragSelector.HauptauftragCanBeActivated = false;
        this.zusatzauftragSelector.Location = new System.Drawing.Point(0, 3);
        this.zusatzauftragSelector.Margin = new System.Windows.Forms.Padding(0, 3, 4, 3);
        this.zusatzauftragSelector.Name = "zusatzauftragSelector";
        this.tableLayoutPanelLv.SetRowSpan(this.zusatzauftragSelector, 4);
        this.zusatzauftragSelector.Size = new System.Drawing.Size(346, 114);
        this.zusatzauftragSelector.TabIndex = 43;
        // 
        // hgSelector
        // 
        this.hgSelector.AllowCreateNew = true;
        this.hgSelector.Dock = System.Windows.Forms.DockStyle.Fill;
        this.hgSelector.Location = new System.Drawing.Point(565, 3);
        this.hgSelector.Name = "hgSelector";
        this.hgSelector.Size = new System.Drawing.Size(394, 24);
        this.hgSelector.TabIndex = 0;
        // 
        // buttonInsert
        // 
        this.buttonInsert.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
        this.buttonInsert.Location = new System.Drawing.Point(459, 3);
        this.buttonInsert.Name = "buttonInsert";
        this.buttonInsert.TabIndex = 41;
        this.buttonInsert.Text = "Einfügen ...";
        this.buttonInsert.UseVisualStyleBackColor = true;
        this.buttonInsert.Click += new System.EventHandler(this.buttonInsert_Click);
        // 
        // buttonDeleteAbrePos
        // 
        this.buttonDeleteAbrePos.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
        this.buttonDeleteAbrePos.Location = new System.Drawing.Point(459, 63);
        this.buttonDeleteAbrePos.Name = "buttonDeleteAbrePos";
        this.buttonDeleteAbrePos.TabIndex = 44;
        this.buttonDeleteAbrePos.Text = "Löschen";
        this.buttonDeleteAbrePos.UseVisualStyleBackColor = true;
        this.buttonDeleteAbrePos.Click += new System.EventHandler(this.buttonDeleteAbrePos_Click);
        // 
        // tableLayoutPanelActionBar
        // 
        this.tableLayoutPanelActionBar.ColumnCount = 4;
        this.tableLayoutPanelLv.SetColumnSpan(this.tableLayoutPanelActionBar, 3);
        this.tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        this.tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        this.tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 42F));
        this.tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelActionBar.Controls.Add(this.buttonSearch, 2, 0);
        this.tableLayoutPanelActionBar.Controls.Add(this.filterControl, 3, 0);
        this.tableLayoutPanelActionBar.Controls.Add(this.buttonEdit, 0, 0);
        this.tableLayoutPanelActionBar.Controls.Add(this.buttonLangtext, 1, 0);
        this.tableLayoutPanelActionBar.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanelActionBar.Location = new System.Drawing.Point(456, 90);
        this.tableLayoutPanelActionBar.Margin = new System.Windows.Forms.Padding(0);
        this.tableLayoutPanelActionBar.Name = "tableLayoutPanelActionBar";
        this.tableLayoutPanelActionBar.RowCount = 1;
        this.tableLayoutPanelActionBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanelActionBar.Size = new System.Drawing.Size(538, 30);
        this.tableLayoutPanelActionBar.TabIndex = 45;
        // 
        // buttonSearch
        // 
        this.buttonSearch.Anchor = System.Windows.Forms.AnchorStyles.None;
        this.buttonSearch.Image = ((System.Drawing.Image)(resources.GetObject("buttonSearch.Image")));
        this.buttonSearch.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.buttonSearch.Location = new System.Drawing.Point(217, 3);
        this.buttonSearch.Name = "buttonSearch";
        this.buttonSearch.Role = LanbeVio.UiControls.ButtonRole.Search;
        this.buttonSearch.TabIndex = 51;
        this.buttonSearch.UseVisualStyleBackColor = true;
        this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
        // 
        // filterControl
        // 
        this.filterControl.ButtonNextEnabled = true;
        this.filterControl.Delay = 3000;
        this.filterControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.filterControl.Location = new System.Drawing.Point(257, 4);
        this.filterControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
        this.filterControl.Name = "filterControl";
        this.filterControl.Size = new System.Drawing.Size(278, 23);
        this.filterControl.TabIndex = 1;
        // 
        // buttonEdit
        // 
        this.buttonEdit.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
        this.buttonEdit.Location = new System.Drawing.Point(3, 3);
        this.buttonEdit.Name = "buttonEdit";
        this.buttonEdit.TabIndex = 42;
        this.buttonEdit.Text = "F2 Korrektur";
        this.buttonEdit.UseVisualStyleBackColor = true;
        this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
        // 
        // buttonLangtext
        // 
        this.buttonLangtext.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
        this.buttonLangtext.Location = new System.Drawing.Point(109, 3);
        this.buttonLangtext.Name = "buttonLangtext";
        this.buttonLangtext.TabIndex = 42;
        this.buttonLangtext.Text = "Langtext";
        this.buttonLangtext.UseVisualStyleBackColor = true;
        this.buttonLangtext.Click += new System.EventHandler(this.buttonLangtext_Click);
        // 
        // buttonCopy
        // 
        this.buttonCopy.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
        this.buttonCopy.Location = new System.Drawing.Point(459, 33);
        this.buttonCopy.Name = "buttonCopy";
        this.buttonCopy.TabIndex = 47;
        this.buttonCopy.Text = "Kopieren ...";
        this.buttonCopy.UseVisualStyleBackColor = true;
        this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
        // 
        // tabControl
        // 
        this.tabControl.Appearance = System.Windows.Forms.TabAppearance.Buttons;
        this.tableLayoutPanel1.SetColumnSpan(this.tabControl, 3);
        this.tabControl.Controls.Add(this.tabPageLv);
        this.tabControl.Controls.Add(this.tabPageAufmass);
        this.tabControl.Controls.Add(this.tabPagePreisindex);
        this.tabControl.Controls.Add(this.tabPageRechnung);
        this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tabControl.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
        this.tabControl.ItemSize = new System.Drawing.Size(120, 30);
        this.tabControl.Location = new System.Drawing.Point(0, 30);
        this.tabControl.Margin = new System.Windows.Forms.Padding(0);
        this.tabControl.Name = "tabControl";
        this.tabControl.Padding = new System.Drawing.Point(0, 0);
        this.tabControl.SelectedIndex = 0;
        this.tabControl.Size = new System.Drawing.Size(1002, 336);
        this.tabControl.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
        this.tabControl.TabIndex = 2;
        this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
        // 
        // tabPageLv
        // 
        this.tabPageLv.Controls.Add(this.tableLayoutPanelLv);
        this.tabPageLv.Location = new System.Drawing.Point(4, 34);
        this.tabPageLv.Name = "tabPageLv";
        this.tabPageLv.Size = new System.Drawing.Size(994, 298);
        this.tabPageLv.TabIndex = 0;
        this.tabPageLv.Text = "LV";
        this.tabPageLv.UseVisualStyleBackColor = true;
        // 
        // tabPageAufmass
        // 
        this.tabPageAufmass.Controls.Add(this.amBlControl);
        this.tabPageAufmass.Location = new System.Drawing.Point(4, 34);
        this.tabPageAufmass.Name = "tabPageAufmass";
        this.tabPageAufmass.Size = new System.Drawing.Size(994, 298);
        this.tabPageAufmass.TabIndex = 1;
        this.tabPageAufmass.Text = "Aufmaß";
        this.tabPageAufmass.UseVisualStyleBackColor = true;
        // 
        // amBlControl
        // 
        this.amBlControl.BackColor = System.Drawing.Color.Transparent;
        this.amBlControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.amBlControl.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        this.amBlControl.Location = new System.Drawing.Point(0, 0);
        this.amBlControl.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
        this.amBlControl.Name = "amBlControl";
        this.amBlControl.ShowTsr = true;
        this.amBlControl.Size = new System.Drawing.Size(994, 298);
        this.amBlControl.TabIndex = 1;
        // 
        // tabPagePreisindex
        // 
        this.tabPagePreisindex.Controls.Add(this.preisControl);
        this.tabPagePreisindex.Location = new System.Drawing.Point(4, 34);
        this.tabPagePreisindex.Name = "tabPagePreisindex";
        this.tabPagePreisindex.Size = new System.Drawing.Size(994, 298);
        this.tabPagePreisindex.TabIndex = 2;
        this.tabPagePreisindex.Text = "Preise";
        this.tabPagePreisindex.UseVisualStyleBackColor = true;
        // 
        // preisControl
        // 
        this.preisControl.BackColor = System.Drawing.Color.Transparent;
        this.preisControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.preisControl.Location = new System.Drawing.Point(0, 0);
        this.preisControl.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
        this.preisControl.Name = "preisControl";
        this.preisControl.Size = new System.Drawing.Size(994, 298);
        this.preisControl.TabIndex = 0;
        // 
        // tabPageRechnung
        // 
        this.tabPageRechnung.Controls.Add(this.rechnungControl);
        this.tabPageRechnung.Location = new System.Drawing.Point(4, 34);
        this.tabPageRechnung.Name = "tabPageRechnung";
        this.tabPageRechnung.Size = new System.Drawing.Size(994, 298);
        this.tabPageRechnung.TabIndex = 4;
        this.tabPageRechnung.Text = "Rechnungen";
        this.tabPageRechnung.UseVisualStyleBackColor = true;
        // 
        // rechnungControl
        // 
        this.rechnungControl.BackColor = System.Drawing.Color.Transparent;
        this.rechnungControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.rechnungControl.Location = new System.Drawing.Point(0, 0);
        this.rechnungControl.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
        this.rechnungControl.Name = "rechnungControl";
        this.rechnungControl.Size = new System.Drawing.Size(994, 298);
        this.rechnungControl.TabIndex = 0;
        // 
        // buttonExpand
        // 
        this.buttonExpand.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonExpand.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.buttonExpand.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.buttonExpand.Image = global::AVAAbrechnung.Properties.Resources.ExpandCollapseButtonPivotTable_16x16;
        this.buttonExpand.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.buttonExpand.Location = new System.Drawing.Point(859, 3);
        this.buttonExpand.Name = "buttonExpand";
        this.buttonExpand.Role = LanbeVio.UiControls.ButtonRole.Utility;
        this.buttonExpand.TabIndex = 4;
        this.buttonExpand.Text = "Modulwechsel";
        this.buttonExpand.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.buttonExpand.UseVisualStyleBackColor = true;
        this.buttonExpand.Click += new System.EventHandler(this.buttonExpand_Click);
        // 
        // azSelector
        // 
        this.azSelector.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.azSelector.Location = new System.Drawing.Point(3, 2);
        this.azSelector.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
        this.azSelector.Name = "azSelector";
        this.azSelector.Size = new System.Drawing.Size(466, 26);
        this.azSelector.TabIndex = 3;
        // 
        // tableLayoutPanel1
        // 
        this.tableLayoutPanel1.ColumnCount = 3;
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 157F));
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 147F));
        this.tableLayoutPanel1.Controls.Add(this.buttonExpand, 2, 0);
        this.tableLayoutPanel1.Controls.Add(this.azSelector, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this.tabControl, 0, 1);
        this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        this.tableLayoutPanel1.RowCount = 2;
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel1.Size = new System.Drawing.Size(1002, 366);
        this.tableLayoutPanel1.TabIndex = 5;
        // 
        // AbreControl
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.tableLayoutPanel1);
        this.DoubleBuffered = true;
        this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        this.Name = "AbreControl";
        this.Size = new System.Drawing.Size(1002, 366);
        this.tableLayoutPanelLv.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPositions)).EndInit();
        this.tableLayoutPanelActionBar.ResumeLayout(false);
        this.tabControl.ResumeLayout(false);
        this.tabPageLv.ResumeLayout(false);
        this.tabPageAufmass.ResumeLayout(false);
        this.tabPagePreisindex.ResumeLayout(false);
        this.tabPageRechnung.ResumeLayout(false);
        this.tableLayoutPanel1.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    #endregion
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelLv;
    private AbrechnungTabControl tabControl;
    private AbrechnungTabPage tabPageLv;
    private AbrechnungTabPage tabPagePreisindex;
    private AbrechnungTabPage tabPageAufmass;
    private AmBlControl amBlControl;
    private UiControls.AvaDataGridViewAbre dataGridViewPositions;
    private LanbeVio.UiControls.AvaButton buttonEdit;
    private LanbeVio.UiControls.AvaButton buttonLangtext;
    private LanbeVio.UiControls.FilterControl filterControl;
    private UiControls.AzSelector azSelector;
    private UiControls.PreisControl preisControl;
    private AbrechnungTabPage tabPageRechnung;
    private UiControls.RechnungControl rechnungControl;
    private LanbeVio.UiControls.AvaButton buttonExpand;
    private LanbeVio.UiControls.AvaButton buttonInsert;
    private AVALibrary.GroupUi.OgSelector ogSelector;
    private AVALibrary.GroupUi.HgSelector hgSelector;
    private AVALibrary.Selectors.ZusatzauftragSelector zusatzauftragSelector;
    private LanbeVio.UiControls.AvaButton buttonDeleteAbrePos;
    private LanbeVio.UiControls.AvaButton buttonSearch;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelActionBar;
    private LanbeVio.UiControls.AvaButton buttonCopy;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
}
