namespace AVALibrary.General;

partial class FormPositionAdoption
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
        

#region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPositionAdoption));
        openProjectBrowserMain = new System.Windows.Forms.FolderBrowserDialog();
        buttonLangtext = new LanbeVio.UiControls.AvaButton();
        buttonClose = new LanbeVio.UiControls.AvaButton();
        buttonAdopt = new LanbeVio.UiControls.AvaButton();
        tableLayoutPanelTop = new System.Windows.Forms.TableLayoutPanel();
        panelTemplateSelection = new System.Windows.Forms.Panel();
        checkButtonProjektvorlage = new LanbeVio.UiControls.AvaToggleButton();
        textBoxTemplate = new LanbeVio.UiControls.SydanixTextBox();
        tableLayoutPanelTemplateOptions = new System.Windows.Forms.TableLayoutPanel();
        checkBoxInsertPositionInDifferentLb = new System.Windows.Forms.CheckBox();
        checkBoxShowDifferentLbs = new System.Windows.Forms.CheckBox();
        checkBoxOnlyZPos = new System.Windows.Forms.CheckBox();
        lbSelector = new LbUi.LbSelector();
        buttonRemoveTemplate = new LanbeVio.UiControls.AvaButton();
        buttonRemoveLb = new LanbeVio.UiControls.AvaButton();
        tableLayoutPanelActionBar = new System.Windows.Forms.TableLayoutPanel();
        filterControl = new LanbeVio.UiControls.FilterControl();
        textBoxCount = new LanbeVio.UiControls.SydanixTextBox();
        buttonSearch = new LanbeVio.UiControls.AvaButton();
        positionstextBrowser = new TextBrowser.PositionstextBrowser();
        tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        tableLayoutPanelTop.SuspendLayout();
        panelTemplateSelection.SuspendLayout();
        tableLayoutPanelTemplateOptions.SuspendLayout();
        tableLayoutPanelActionBar.SuspendLayout();
        tableLayoutPanel.SuspendLayout();
        SuspendLayout();
        // 
        // openProjectBrowserMain
        // 
        openProjectBrowserMain.ShowNewFolderButton = false;
        // 
        // buttonLangtext
        // 
        buttonLangtext.Location = new System.Drawing.Point(340, 3);
        buttonLangtext.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
        buttonLangtext.Name = "buttonLangtext";
        buttonLangtext.TabIndex = 38;
        buttonLangtext.Text = "F4 Langtext";
        buttonLangtext.UseVisualStyleBackColor = true;
        buttonLangtext.Click += buttonLangtext_Click;
        // 
        // buttonClose
        // 
        buttonClose.Location = new System.Drawing.Point(116, 3);
        buttonClose.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
        buttonClose.Name = "buttonClose";
        buttonClose.TabIndex = 35;
        buttonClose.Text = "Schließen";
        buttonClose.UseVisualStyleBackColor = true;
        buttonClose.Click += buttonClose_Click;
        // 
        // buttonAdopt
        // 
        buttonAdopt.Location = new System.Drawing.Point(4, 3);
        buttonAdopt.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
        buttonAdopt.Name = "buttonAdopt";
        buttonAdopt.TabIndex = 34;
        buttonAdopt.Text = "Übernehmen";
        buttonAdopt.UseVisualStyleBackColor = true;
        buttonAdopt.Click += buttonInsert_Click;
        // 
        // tableLayoutPanelTop
        // 
        tableLayoutPanelTop.ColumnCount = 4;
        tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 146F));
        tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
        tableLayoutPanelTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 385F));
        tableLayoutPanelTop.Controls.Add(tableLayoutPanelTemplateOptions, 3, 0);
        tableLayoutPanelTop.Controls.Add(lbSelector, 0, 0);
        tableLayoutPanelTop.Controls.Add(panelTemplateSelection, 0, 1);
        tableLayoutPanelTop.Controls.Add(buttonRemoveTemplate, 2, 1);
        tableLayoutPanelTop.Controls.Add(buttonRemoveLb, 2, 0);
        tableLayoutPanelTop.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanelTop.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanelTop.Margin = new System.Windows.Forms.Padding(0);
        tableLayoutPanelTop.Name = "tableLayoutPanelTop";
        tableLayoutPanelTop.RowCount = 3;
        tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        tableLayoutPanelTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelTop.Size = new System.Drawing.Size(996, 60);
        tableLayoutPanelTop.TabIndex = 50;
        // 
        // panelTemplateSelection
        // 
        panelTemplateSelection.BackColor = System.Drawing.Color.Transparent;
        tableLayoutPanelTop.SetColumnSpan(panelTemplateSelection, 2);
        panelTemplateSelection.Controls.Add(checkButtonProjektvorlage);
        panelTemplateSelection.Controls.Add(textBoxTemplate);
        panelTemplateSelection.Dock = System.Windows.Forms.DockStyle.Fill;
        panelTemplateSelection.Location = new System.Drawing.Point(0, 30);
        panelTemplateSelection.Margin = new System.Windows.Forms.Padding(0);
        panelTemplateSelection.Name = "panelTemplateSelection";
        panelTemplateSelection.Size = new System.Drawing.Size(573, 30);
        panelTemplateSelection.TabIndex = 53;
        // 
        // checkButtonProjektvorlage
        // 
        checkButtonProjektvorlage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
        checkButtonProjektvorlage.AutoSize = false;
        checkButtonProjektvorlage.Location = new System.Drawing.Point(3, 3);
        checkButtonProjektvorlage.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
        checkButtonProjektvorlage.Name = "checkButtonProjektvorlage";
        checkButtonProjektvorlage.Role = LanbeVio.UiControls.ButtonRole.CheckBox;
        checkButtonProjektvorlage.Size = new System.Drawing.Size(140, 24);
        checkButtonProjektvorlage.TabIndex = 44;
        checkButtonProjektvorlage.Text = "Projektvorlage";
        checkButtonProjektvorlage.UseVisualStyleBackColor = true;
        // 
        // textBoxTemplate
        // 
        textBoxTemplate.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        textBoxTemplate.AutoSize = false;
        textBoxTemplate.Location = new System.Drawing.Point(149, 3);
        textBoxTemplate.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
        textBoxTemplate.Name = "textBoxTemplate";
        textBoxTemplate.ReadOnly = true;
        textBoxTemplate.Size = new System.Drawing.Size(421, 24);
        textBoxTemplate.TabIndex = 40;
        // 
        // tableLayoutPanelTemplateOptions
        // 
        tableLayoutPanelTemplateOptions.BackColor = System.Drawing.Color.Transparent;
        tableLayoutPanelTemplateOptions.ColumnCount = 1;
        tableLayoutPanelTemplateOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelTemplateOptions.Controls.Add(checkBoxOnlyZPos, 0, 0);
        tableLayoutPanelTemplateOptions.Controls.Add(checkBoxShowDifferentLbs, 0, 1);
        tableLayoutPanelTemplateOptions.Controls.Add(checkBoxInsertPositionInDifferentLb, 0, 2);
        tableLayoutPanelTemplateOptions.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanelTemplateOptions.Location = new System.Drawing.Point(611, 0);
        tableLayoutPanelTemplateOptions.Margin = new System.Windows.Forms.Padding(0);
        tableLayoutPanelTemplateOptions.Name = "tableLayoutPanelTemplateOptions";
        tableLayoutPanelTemplateOptions.RowCount = 3;
        tableLayoutPanelTop.SetRowSpan(tableLayoutPanelTemplateOptions, 2);
        tableLayoutPanelTemplateOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        tableLayoutPanelTemplateOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
        tableLayoutPanelTemplateOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
        tableLayoutPanelTemplateOptions.Size = new System.Drawing.Size(385, 60);
        tableLayoutPanelTemplateOptions.TabIndex = 52;
        // 
        // checkBoxInsertPositionInDifferentLb
        // 
        checkBoxInsertPositionInDifferentLb.AutoSize = true;
        checkBoxInsertPositionInDifferentLb.Checked = true;
        checkBoxInsertPositionInDifferentLb.CheckState = System.Windows.Forms.CheckState.Checked;
        checkBoxInsertPositionInDifferentLb.Location = new System.Drawing.Point(4, 26);
        checkBoxInsertPositionInDifferentLb.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        checkBoxInsertPositionInDifferentLb.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        checkBoxInsertPositionInDifferentLb.Name = "checkBoxInsertPositionInDifferentLb";
        checkBoxInsertPositionInDifferentLb.Size = new System.Drawing.Size(171, 19);
        checkBoxInsertPositionInDifferentLb.TabIndex = 46;
        checkBoxInsertPositionInDifferentLb.Text = "LB beim Einfügen anpassen";
        checkBoxInsertPositionInDifferentLb.UseVisualStyleBackColor = true;
        checkBoxInsertPositionInDifferentLb.Visible = false;
        // 
        // checkBoxShowDifferentLbs
        // 
        checkBoxShowDifferentLbs.AutoSize = true;
        checkBoxShowDifferentLbs.Checked = true;
        checkBoxShowDifferentLbs.CheckState = System.Windows.Forms.CheckState.Checked;
        checkBoxShowDifferentLbs.Location = new System.Drawing.Point(4, 26);
        checkBoxShowDifferentLbs.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        checkBoxShowDifferentLbs.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        checkBoxShowDifferentLbs.Name = "checkBoxShowDifferentLbs";
        checkBoxShowDifferentLbs.Size = new System.Drawing.Size(178, 19);
        checkBoxShowDifferentLbs.TabIndex = 45;
        checkBoxShowDifferentLbs.Text = "Zeige Positionen anderer LBs";
        checkBoxShowDifferentLbs.UseVisualStyleBackColor = true;
        checkBoxShowDifferentLbs.Visible = false;
        // 
        // checkBoxOnlyZPos
        // 
        checkBoxOnlyZPos.AutoSize = true;
        checkBoxOnlyZPos.Checked = true;
        checkBoxOnlyZPos.CheckState = System.Windows.Forms.CheckState.Checked;
        checkBoxOnlyZPos.Location = new System.Drawing.Point(4, 2);
        checkBoxOnlyZPos.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        checkBoxOnlyZPos.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        checkBoxOnlyZPos.Name = "checkBoxOnlyZPos";
        checkBoxOnlyZPos.Size = new System.Drawing.Size(139, 19);
        checkBoxOnlyZPos.TabIndex = 47;
        checkBoxOnlyZPos.Text = "Nur Zusatzpositionen";
        checkBoxOnlyZPos.UseVisualStyleBackColor = true;
        // 
        // lbSelector
        // 
        lbSelector.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        tableLayoutPanelTop.SetColumnSpan(lbSelector, 2);
        lbSelector.Location = new System.Drawing.Point(4, 3);
        lbSelector.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
        lbSelector.Name = "lbSelector";
        lbSelector.SelectorMode = LbUi.LbSelector.LbSelectorMode.Full;
        lbSelector.Size = new System.Drawing.Size(580, 24);
        lbSelector.TabIndex = 41;
        // 
        // buttonRemoveTemplate
        // 
        buttonRemoveTemplate.Location = new System.Drawing.Point(590, 33);
        buttonRemoveTemplate.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        buttonRemoveTemplate.Name = "buttonRemoveTemplate";
        buttonRemoveTemplate.Role = LanbeVio.UiControls.ButtonRole.ButtonIcon;
        buttonRemoveTemplate.Anchor = System.Windows.Forms.AnchorStyles.Left;
        buttonRemoveTemplate.TabIndex = 42;
        buttonRemoveTemplate.Text = "x";
        buttonRemoveTemplate.UseVisualStyleBackColor = true;
        buttonRemoveTemplate.Visible = false;
        // 
        // buttonRemoveLb
        // 
        buttonRemoveLb.Location = new System.Drawing.Point(590, 3);
        buttonRemoveLb.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
        buttonRemoveLb.Name = "buttonRemoveLb";
        buttonRemoveLb.Role = LanbeVio.UiControls.ButtonRole.ButtonIcon;
        buttonRemoveLb.Anchor = System.Windows.Forms.AnchorStyles.Left;
        buttonRemoveLb.TabIndex = 43;
        buttonRemoveLb.Text = "x";
        buttonRemoveLb.UseVisualStyleBackColor = true;
        buttonRemoveLb.Visible = false;
        // 
        // tableLayoutPanelActionBar
        // 
        tableLayoutPanelActionBar.ColumnCount = 6;
        tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
        tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelActionBar.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 152F));
        tableLayoutPanelActionBar.Controls.Add(buttonLangtext, 2, 0);
        tableLayoutPanelActionBar.Controls.Add(buttonAdopt, 0, 0);
        tableLayoutPanelActionBar.Controls.Add(buttonClose, 1, 0);
        tableLayoutPanelActionBar.Controls.Add(filterControl, 4, 0);
        tableLayoutPanelActionBar.Controls.Add(textBoxCount, 5, 0);
        tableLayoutPanelActionBar.Controls.Add(buttonSearch, 3, 0);
        tableLayoutPanelActionBar.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanelActionBar.Location = new System.Drawing.Point(0, 60);
        tableLayoutPanelActionBar.Margin = new System.Windows.Forms.Padding(0);
        tableLayoutPanelActionBar.Name = "tableLayoutPanelActionBar";
        tableLayoutPanelActionBar.RowCount = 1;
        tableLayoutPanelActionBar.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelActionBar.Size = new System.Drawing.Size(996, 30);
        tableLayoutPanelActionBar.TabIndex = 49;
        // 
        // filterControl
        // 
        filterControl.ButtonNextEnabled = false;
        filterControl.Delay = 3000;
        filterControl.Dock = System.Windows.Forms.DockStyle.Fill;
        filterControl.Location = new System.Drawing.Point(363, 3);
        filterControl.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
        filterControl.Name = "filterControl";
        filterControl.Size = new System.Drawing.Size(476, 24);
        filterControl.TabIndex = 48;
        // 
        // textBoxCount
        // 
        textBoxCount.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        textBoxCount.Location = new System.Drawing.Point(847, 3);
        textBoxCount.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
        textBoxCount.Name = "textBoxCount";
        textBoxCount.ReadOnly = true;
        textBoxCount.TabIndex = 47;
        // 
        // buttonSearch
        // 
        buttonSearch.Image = (System.Drawing.Image)resources.GetObject("buttonSearch.Image");
        buttonSearch.Location = new System.Drawing.Point(321, 3);
        buttonSearch.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
        buttonSearch.Name = "buttonSearch";
        buttonSearch.Role = LanbeVio.UiControls.ButtonRole.ButtonIcon;
        buttonSearch.TabIndex = 49;
        buttonSearch.UseVisualStyleBackColor = true;
        // 
        // positionstextBrowser
        // 
        tableLayoutPanel.SetColumnSpan(positionstextBrowser, 4);
        positionstextBrowser.CurrentTextCol = null;
        positionstextBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
        positionstextBrowser.EnableLbSelection = false;
        positionstextBrowser.GlobalSearchActive = false;
        positionstextBrowser.Location = new System.Drawing.Point(5, 111);
        positionstextBrowser.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
        positionstextBrowser.MinimumSize = new System.Drawing.Size(0, 0);
        positionstextBrowser.Name = "positionstextBrowser";
        positionstextBrowser.PriceTable = null;
        positionstextBrowser.ShowTemplate = false;
        positionstextBrowser.Size = new System.Drawing.Size(986, 762);
        positionstextBrowser.TabIndex = 41;
        positionstextBrowser.DataGridViewDoubleClick += leistungsbuchBrowser_DataGridViewDoubleClick;
        positionstextBrowser.DataGridViewCellEnter += leistungsbuchBrowser_DataGridViewCellEnter;
        // 
        // tableLayoutPanel
        // 
        tableLayoutPanel.ColumnCount = 1;
        tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanel.Controls.Add(tableLayoutPanelActionBar, 0, 1);
        tableLayoutPanel.Controls.Add(positionstextBrowser, 0, 2);
        tableLayoutPanel.Controls.Add(tableLayoutPanelTop, 0, 0);
        tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 3);
        tableLayoutPanel.Name = "tableLayoutPanel";
        tableLayoutPanel.RowCount = 3;
        tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
        tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanel.Size = new System.Drawing.Size(996, 878);
        tableLayoutPanel.TabIndex = 53;
        // 
        // FormPositionAdoption
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size(996, 878);
        Controls.Add(tableLayoutPanel);
        Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
        MinimumSize = new System.Drawing.Size(682, 616);
        Name = "FormPositionAdoption";
        Text = "FormPositionAdoption";
        FormClosing += FormPositionAdoption_FormClosing;
        Load += FormPositionAdoption_Load;
        KeyDown += FormPositionAdoption_KeyDown;
        tableLayoutPanelTop.ResumeLayout(false);
        tableLayoutPanelTop.PerformLayout();
        panelTemplateSelection.ResumeLayout(false);
        panelTemplateSelection.PerformLayout();
        tableLayoutPanelTemplateOptions.ResumeLayout(false);
        tableLayoutPanelTemplateOptions.PerformLayout();
        tableLayoutPanelActionBar.ResumeLayout(false);
        tableLayoutPanelActionBar.PerformLayout();
        tableLayoutPanel.ResumeLayout(false);
        ResumeLayout(false);
    }

#endregion
    private System.Windows.Forms.FolderBrowserDialog openProjectBrowserMain;
    private LanbeVio.UiControls.AvaButton buttonLangtext;
    private LanbeVio.UiControls.AvaButton buttonClose;
    private LanbeVio.UiControls.AvaButton buttonAdopt;
    private TextBrowser.PositionstextBrowser positionstextBrowser;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTop;
    private LbUi.LbSelector lbSelector;
    private LanbeVio.UiControls.AvaToggleButton checkButtonProjektvorlage;
    private LanbeVio.UiControls.AvaButton buttonRemoveTemplate;
    private LanbeVio.UiControls.AvaButton buttonRemoveLb;
    private LanbeVio.UiControls.SydanixTextBox textBoxTemplate;
    private LanbeVio.UiControls.FilterControl filterControl;
    private LanbeVio.UiControls.SydanixTextBox textBoxCount;
    private System.Windows.Forms.Panel panelTemplateSelection;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelActionBar;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelTemplateOptions;
    private System.Windows.Forms.CheckBox checkBoxOnlyZPos;
    private System.Windows.Forms.CheckBox checkBoxInsertPositionInDifferentLb;
    private System.Windows.Forms.CheckBox checkBoxShowDifferentLbs;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private LanbeVio.UiControls.AvaButton buttonSearch;
}
