/*
 * Provides the protocol print-options tab, mapping a DruckParamsPositionLvProtokoll onto its child
 * controls and back. SetForm rejects other parameter types with an error, keeps the data control,
 * error sink and parameters, and computes structure info for the current bidder and optional group
 * restriction. It then fills the grouping, group-selector and date controls while FormIsLoading is
 * set. SaveForm writes the controls back into the parameters.
 */
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Enums;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using AVALibrary.PrintUi.TabPrint.TabPrintComponents;
using AVALibrary.Selectors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AVALibrary.PrintUi.TabPrint;

public class TabPrintProtokolle : AvaUserControl, IPrintOptionsInterface
{
    public bool FormIsLoading { get; set; }

    /// <summary>
    /// SetForm passes this as the only bidder to SetStructureInfo, so assign it before calling
    /// SetForm.
    /// </summary>
    public BieterSpiegel CurrentBieter;

    /// <summary>
    /// Used only until SetForm replaces it with the caller's error sink.
    /// </summary>
    private AvaError _ae = new("Druckoptionen Protokoll");
    private DataControl _dc;

    private DruckParamsPositionLvProtokoll _dp;

    /// <summary>
    /// The same instance is passed by ref on every SetForm, so results are refreshed in place.
    /// </summary>
    private StructureInfoResult _sir;

    private IContainer components;
    private GroupBox groupBoxHeaderFooter;
    private TableLayoutPanel tableLayoutPanelMain;
    private TableLayoutPanel tableLayoutPanelHeaderFooter;
    private PrintOptionDate printOptionDate;
    private GroupBox groupBoxContent;
    private CheckBox checkBoxEinschraenken;
    private GroupSelector groupSelector;
    private TableLayoutPanel tableLayoutPanelContent;
    private PrintOptionOgZusammengefasst printOptionOgZusammengefasst;


    public TabPrintProtokolle()
    {
        InitializeComponent();
        CaptureDesignerLayoutBaseline();

        _sir = new StructureInfoResult();
    }


    public void SetForm(DataControl dc, DruckParams dp, AvaError ae)
    {
        if (dp is not DruckParamsPositionLvProtokoll params_PositionLvProtokoll)
        {
            ae.OnError("Tab Print", ErrorType.Error, Properties.Resources.Params_WrongParamLoaded);
            return;
        }

        _dc = dc;
        _ae = ae;
        _dp = params_PositionLvProtokoll;

        FormIsLoading = true;

        // When restriction is off, an empty group index is passed, so structure info covers the
        // whole project.
        LogicProject.SetStructureInfo(ref _sir, dc.Config, _dp.PosRestrictionEnabled ? _dp.PosRestrictionGroupIndex : "", _dc.Project, [CurrentBieter], null, ae);
        if (_sir.UpdateRequired)
            printOptionOgZusammengefasst.SetFormLayout(false);

        printOptionOgZusammengefasst.SetForm(params_PositionLvProtokoll, _sir.CanUniteOgs);
        printOptionOgZusammengefasst.SetDisabledMessage(_sir.Message);
        // Relies on PosTyp ordering: grouping stays enabled only while the highest structure type
        // ranks below Lg.
        printOptionOgZusammengefasst.Enabled = _sir.HighestType < PosTyp.Lg;

        groupSelector.InitControl(dc.Project, GroupSelector.Mode.AllGroups);

        checkBoxEinschraenken.Checked = _dp.PosRestrictionEnabled;
        groupSelector.Enabled = checkBoxEinschraenken.Checked;
        // An empty stored index leaves the selector without a selected position.
        if (!string.IsNullOrEmpty(_dp.PosRestrictionGroupIndex))
            groupSelector.SelectPosition(new PositionsIndexClass(dc.Project, _dp.PosRestrictionGroupIndex, ae, true));

        printOptionDate.SetForm(_dp);

        FormIsLoading = false;
    }

    public void SaveForm(DruckParams dp, AvaError ae)
    {
        _dp = dp as DruckParamsPositionLvProtokoll;
        if (_dp == null)
        {
            ae.OnError("Tab Print", ErrorType.Error, Properties.Resources.Params_WrongParamLoaded);
            return;
        }

        printOptionOgZusammengefasst.SaveForm(_dp);

        _dp.PosRestrictionEnabled = checkBoxEinschraenken.Checked;
        if (checkBoxEinschraenken.Checked)
        {
            // If restriction is on but no LeistungsPosition is selected, the previously stored
            // index is kept.
            if (groupSelector.SelectedPos is LeistungsPosition selectedPos)
                _dp.PosRestrictionGroupIndex = selectedPos.PosIndexWithoutLb;
        }
        else
            _dp.PosRestrictionGroupIndex = "";

        printOptionDate.SaveForm(_dp);
    }

    /// <summary>
    /// Needs an earlier SetForm, since it reuses _dc, _dp and _ae to write the controls back and
    /// then rebuild them.
    /// </summary>
    private void ResetForm()
    {
        SaveForm(_dp, _ae);
        SetForm(_dc, _dp, _ae);
    }

    private void checkBoxEinschraenken_CheckedChanged(object sender, EventArgs e)
    {
        // SetForm assigns Checked itself, so this guard stops that assignment from re-entering
        // ResetForm.
        if (FormIsLoading)
            return;

        groupSelector.Enabled = checkBoxEinschraenken.Checked;

        ResetForm();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        tableLayoutPanelMain = new TableLayoutPanel();
        groupBoxHeaderFooter = new GroupBox();
        tableLayoutPanelHeaderFooter = new TableLayoutPanel();
        printOptionDate = new PrintOptionDate();
        groupBoxContent = new GroupBox();
        tableLayoutPanelContent = new TableLayoutPanel();
        checkBoxEinschraenken = new CheckBox();
        groupSelector = new GroupSelector();
        printOptionOgZusammengefasst = new PrintOptionOgZusammengefasst();
        tableLayoutPanelMain.SuspendLayout();
        groupBoxHeaderFooter.SuspendLayout();
        tableLayoutPanelHeaderFooter.SuspendLayout();
        groupBoxContent.SuspendLayout();
        tableLayoutPanelContent.SuspendLayout();
        SuspendLayout();
        // 
        // tableLayoutPanelMain
        // 
        tableLayoutPanelMain.ColumnCount = 3;
        tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 245F));
        tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 245F));
        tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelMain.Controls.Add(printOptionOgZusammengefasst, 0, 0);
        tableLayoutPanelMain.Controls.Add(groupBoxContent, 1, 0);
        tableLayoutPanelMain.Controls.Add(groupBoxHeaderFooter, 1, 1);
        tableLayoutPanelMain.Dock = DockStyle.Fill;
        tableLayoutPanelMain.Location = new Point(0, 0);
        tableLayoutPanelMain.Name = "tableLayoutPanelMain";
        tableLayoutPanelMain.RowCount = 3;
        tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 128F));
        tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 148F));
        tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelMain.Size = new Size(724, 568);
        tableLayoutPanelMain.TabIndex = 0;
        // 
        // groupBoxHeaderFooter
        // 
        groupBoxHeaderFooter.Controls.Add(tableLayoutPanelHeaderFooter);
        groupBoxHeaderFooter.Dock = DockStyle.Fill;
        groupBoxHeaderFooter.Location = new Point(255, 133);
        groupBoxHeaderFooter.Margin = new Padding(0);
        groupBoxHeaderFooter.Name = "groupBoxHeaderFooter";
        groupBoxHeaderFooter.Padding = new Padding(0);
        groupBoxHeaderFooter.Size = new Size(239, 134);
        groupBoxHeaderFooter.TabIndex = 22;
        groupBoxHeaderFooter.TabStop = false;
        groupBoxHeaderFooter.Text = "Kopf- und Fußzeile";
        // 
        // tableLayoutPanelHeaderFooter
        // 
        tableLayoutPanelHeaderFooter.ColumnCount = 1;
        tableLayoutPanelHeaderFooter.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelHeaderFooter.Controls.Add(printOptionDate, 0, 0);
        tableLayoutPanelHeaderFooter.Dock = DockStyle.Fill;
        tableLayoutPanelHeaderFooter.Location = new Point(0, 16);
        tableLayoutPanelHeaderFooter.Margin = new Padding(3, 3, 3, 3);
        tableLayoutPanelHeaderFooter.Name = "tableLayoutPanelHeaderFooter";
        tableLayoutPanelHeaderFooter.RowCount = 1;
        tableLayoutPanelHeaderFooter.RowStyles.Add(new RowStyle(SizeType.Absolute, 119F));
        tableLayoutPanelHeaderFooter.Size = new Size(239, 118);
        tableLayoutPanelHeaderFooter.TabIndex = 5;
        // 
        // printOptionDate
        // 
        printOptionDate.Dock = DockStyle.Fill;
        printOptionDate.Location = new Point(0, 0);
        printOptionDate.Margin = new Padding(0);
        printOptionDate.Name = "printOptionDate";
        printOptionDate.Size = new Size(239, 119);
        printOptionDate.TabIndex = 1;
        // 
        // groupBoxContent
        // 
        groupBoxContent.Controls.Add(tableLayoutPanelContent);
        groupBoxContent.Dock = DockStyle.Fill;
        groupBoxContent.Location = new Point(255, 20);
        groupBoxContent.Margin = new Padding(0);
        groupBoxContent.Name = "groupBoxContent";
        groupBoxContent.Padding = new Padding(0);
        groupBoxContent.Size = new Size(239, 98);
        groupBoxContent.TabIndex = 21;
        groupBoxContent.TabStop = false;
        groupBoxContent.Text = "Inhalt";
        // 
        // tableLayoutPanelContent
        // 
        tableLayoutPanelContent.ColumnCount = 1;
        tableLayoutPanelContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelContent.Controls.Add(checkBoxEinschraenken, 0, 0);
        tableLayoutPanelContent.Controls.Add(groupSelector, 0, 1);
        tableLayoutPanelContent.Dock = DockStyle.Fill;
        tableLayoutPanelContent.Location = new Point(0, 16);
        tableLayoutPanelContent.Margin = new Padding(3, 3, 3, 3);
        tableLayoutPanelContent.Name = "tableLayoutPanelContent";
        tableLayoutPanelContent.RowCount = 3;
        tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 48F));
        tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelContent.Size = new Size(239, 82);
        tableLayoutPanelContent.TabIndex = 24;
        // 
        // checkBoxEinschraenken
        // 
        checkBoxEinschraenken.AutoSize = true;
        checkBoxEinschraenken.Checked = true;
        checkBoxEinschraenken.CheckState = CheckState.Checked;
        checkBoxEinschraenken.Location = new Point(4, 2);
        checkBoxEinschraenken.Margin = new Padding(4, 0, 2, 0);
        checkBoxEinschraenken.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxEinschraenken.Name = "checkBoxEinschraenken";
        checkBoxEinschraenken.Size = new Size(129, 19);
        checkBoxEinschraenken.TabIndex = 29;
        checkBoxEinschraenken.Text = "Inhalt einschränken";
        checkBoxEinschraenken.UseVisualStyleBackColor = true;
        checkBoxEinschraenken.CheckedChanged += checkBoxEinschraenken_CheckedChanged;
        // 
        // groupSelector
        // 
        groupSelector.HideStichwort = false;
        groupSelector.Location = new Point(2, 24);
        groupSelector.Margin = new Padding(2, 0, 2, 2);
        groupSelector.Name = "groupSelector";
        groupSelector.Size = new Size(227, 46);
        groupSelector.TabIndex = 28;
        // 
        // printOptionOgZusammengefasst
        // 
        printOptionOgZusammengefasst.Dock = DockStyle.Fill;
        printOptionOgZusammengefasst.Location = new Point(5, 20);
        printOptionOgZusammengefasst.Margin = new Padding(0);
        printOptionOgZusammengefasst.Name = "printOptionOgZusammengefasst";
        printOptionOgZusammengefasst.Size = new Size(240, 122);
        printOptionOgZusammengefasst.TabIndex = 24;
        // 
        // TabPrintProtokolle
        // 
        AutoScaleDimensions = new SizeF(7F, 17F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(tableLayoutPanelMain);
        Font = new Font("Segoe UI", 9.5F);
        Margin = new Padding(3);
        Name = "TabPrintProtokolle";
        Size = new Size(724, 568);
        tableLayoutPanelMain.ResumeLayout(false);
        groupBoxHeaderFooter.ResumeLayout(false);
        tableLayoutPanelHeaderFooter.ResumeLayout(false);
        groupBoxContent.ResumeLayout(false);
        tableLayoutPanelContent.ResumeLayout(false);
        tableLayoutPanelContent.PerformLayout();
        ResumeLayout(false);
    }
}
