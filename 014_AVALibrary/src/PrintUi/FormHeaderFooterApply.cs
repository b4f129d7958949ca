/*
 * Lets the user choose which print parameter sets of a ProjectConfig receive a given header/footer
 * setting. On load, each check box is enabled according to the program modules the user owns. On
 * apply, every checked box assigns a new HeaderFooterInfo built from _hfi to its print parameter
 * set, and the dialog closes with OK, which the caller reads to tell an apply from a cancel.
 */
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.Config.Output;
using LanbeVio.UiControls;
using AVALibrary.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AVALibrary.PrintUi;

public class FormHeaderFooterApply : AvaForm
{
    private readonly ProjectConfig _pcc;
    /// <summary>
    /// Source header/footer; each checked target receives a new instance constructed from it rather
    /// than this reference.
    /// </summary>
    private readonly HeaderFooterInfo _hfi;

    private IContainer components;
    private TableLayoutPanel tableLayoutPanelMain;
    private Label label1;
    private CheckBox checkBoxSpiegel;
    private AvaButton buttonCancel;
    private AvaButton buttonApply;
    private CheckBox checkBoxLvAngebot;
    private CheckBox checkBoxLvAuftrag;
    private CheckBox checkBoxLvAusschreibung;
    private CheckBox checkBoxKostenschaetzung;
    private CheckBox checkBoxKostenmengenauswertung;

    public FormHeaderFooterApply(DataControl dc, ProjectConfig pcc, HeaderFooterInfo hfi) : base(dc)
    {
        _pcc = pcc;
        _hfi = hfi;

        InitializeComponent();
    }

    private void FormHeaderFooterApply_Load(object sender, EventArgs e)
    {
        checkBoxLvAusschreibung.Enabled = Dc.AccessControl.IsAnyModuleOwned(ProgramModule.AusschreibungErstellen);
        // The Angebot and Auftrag targets are both enabled if either of the two modules is owned,
        // while the Spiegel target needs the Auftrag module alone.
        checkBoxLvAuftrag.Enabled = checkBoxLvAngebot.Enabled = Dc.AccessControl.IsAnyModuleOwned(ProgramModule.LvErstellAngebot, ProgramModule.LvErstellAuftrag);
        checkBoxSpiegel.Enabled = Dc.AccessControl.IsAnyModuleOwned(ProgramModule.LvErstellAuftrag);
        checkBoxKostenschaetzung.Enabled = Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Kostenschaetzung);
        checkBoxKostenmengenauswertung.Enabled = Dc.AccessControl.IsAnyModuleOwned(ProgramModule.Kostenkontrolle);
    }

    private void buttonApply_Click(object sender, EventArgs e)
    {
        if (checkBoxSpiegel.Checked)
        {
            _pcc.DpPosSpiegel.HeaderFooter = new HeaderFooterInfo(_hfi);
        }
        // The Angebot, Kostenschätzung, Auftrags-LV and Ausschreibung parameters are cast to
        // DruckParamsPositionLv to reach HeaderFooter; any other runtime type throws
        // InvalidCastException.
        if (checkBoxLvAngebot.Checked)
        {
            ((DruckParamsPositionLv)_pcc.DpAngebot).HeaderFooter = new HeaderFooterInfo(_hfi);
        }
        if (checkBoxKostenschaetzung.Checked)
        {
            ((DruckParamsPositionLv)_pcc.DpKostenschaetzung).HeaderFooter = new HeaderFooterInfo(_hfi);
        }
        if (checkBoxLvAuftrag.Checked)
        {
            ((DruckParamsPositionLv)_pcc.DpAuftragsLv).HeaderFooter = new HeaderFooterInfo(_hfi);
        }
        if (checkBoxLvAusschreibung.Checked)
        {
            ((DruckParamsPositionLv)_pcc.DpAusschreibung).HeaderFooter = new HeaderFooterInfo(_hfi);
        }
        if (checkBoxKostenmengenauswertung.Checked)
        {
            _pcc.DpKostenmengenAuswertung.HeaderFooter = new HeaderFooterInfo(_hfi);
        }
        // OK must be set before Close, because FormKopfFussZeile.ApplyHeaderFooter treats any
        // other result as not applied and keeps its own dialog open.
        DialogResult = DialogResult.OK;
        Close();
    }

    private void buttonCancel_Click(object sender, EventArgs e)
    {
        // No DialogResult is set here, so the modally shown form closes with Cancel and nothing in
        // _pcc has been changed.
        Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        tableLayoutPanelMain = new TableLayoutPanel();
        checkBoxSpiegel = new CheckBox();
        checkBoxLvAuftrag = new CheckBox();
        checkBoxLvAngebot = new CheckBox();
        checkBoxLvAusschreibung = new CheckBox();
        buttonCancel = new AvaButton();
        buttonApply = new AvaButton();
        label1 = new Label();
        checkBoxKostenschaetzung = new CheckBox();
        checkBoxKostenmengenauswertung = new CheckBox();
        tableLayoutPanelMain.SuspendLayout();
        SuspendLayout();
        // 
        // tableLayoutPanelMain
        // 
        tableLayoutPanelMain.ColumnCount = 2;
        tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanelMain.Controls.Add(checkBoxSpiegel, 0, 5);
        tableLayoutPanelMain.Controls.Add(checkBoxLvAuftrag, 0, 4);
        tableLayoutPanelMain.Controls.Add(checkBoxLvAngebot, 0, 2);
        tableLayoutPanelMain.Controls.Add(checkBoxLvAusschreibung, 0, 1);
        tableLayoutPanelMain.Controls.Add(buttonCancel, 1, 8);
        tableLayoutPanelMain.Controls.Add(buttonApply, 0, 8);
        tableLayoutPanelMain.Controls.Add(label1, 0, 0);
        tableLayoutPanelMain.Controls.Add(checkBoxKostenschaetzung, 0, 3);
        tableLayoutPanelMain.Controls.Add(checkBoxKostenmengenauswertung, 0, 6);
        tableLayoutPanelMain.Dock = DockStyle.Fill;
        tableLayoutPanelMain.Location = new Point(0, 0);
        tableLayoutPanelMain.Name = "tableLayoutPanelMain";
        tableLayoutPanelMain.RowCount = 9;
        tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
        tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelMain.Size = new Size(366, 226);
        tableLayoutPanelMain.TabIndex = 0;
        // 
        // checkBoxSpiegel
        // 
        checkBoxSpiegel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxSpiegel.AutoSize = true;
        checkBoxSpiegel.Location = new Point(3, 126);
        checkBoxSpiegel.Margin = new Padding(3, 0, 3, 0);
        checkBoxSpiegel.Name = "checkBoxSpiegel";
        checkBoxSpiegel.Size = new Size(61, 17);
        checkBoxSpiegel.TabIndex = 0;
        checkBoxSpiegel.Text = "Spiegel";
        checkBoxSpiegel.UseVisualStyleBackColor = true;
        // 
        // checkBoxLvAuftrag
        // 
        checkBoxLvAuftrag.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxLvAuftrag.AutoSize = true;
        checkBoxLvAuftrag.Location = new Point(3, 105);
        checkBoxLvAuftrag.Margin = new Padding(3, 0, 3, 0);
        checkBoxLvAuftrag.Name = "checkBoxLvAuftrag";
        checkBoxLvAuftrag.Size = new Size(81, 17);
        checkBoxLvAuftrag.TabIndex = 2;
        checkBoxLvAuftrag.Text = "Auftrags-LV";
        checkBoxLvAuftrag.UseVisualStyleBackColor = true;
        // 
        // checkBoxLvAngebot
        // 
        checkBoxLvAngebot.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxLvAngebot.AutoSize = true;
        checkBoxLvAngebot.Checked = true;
        checkBoxLvAngebot.CheckState = CheckState.Checked;
        checkBoxLvAngebot.Location = new Point(3, 63);
        checkBoxLvAngebot.Margin = new Padding(3, 0, 3, 0);
        checkBoxLvAngebot.Name = "checkBoxLvAngebot";
        checkBoxLvAngebot.Size = new Size(109, 17);
        checkBoxLvAngebot.TabIndex = 1;
        checkBoxLvAngebot.Text = "Lang-LV Angebot";
        checkBoxLvAngebot.UseVisualStyleBackColor = true;
        // 
        // checkBoxLvAusschreibung
        // 
        checkBoxLvAusschreibung.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxLvAusschreibung.AutoSize = true;
        checkBoxLvAusschreibung.Checked = true;
        checkBoxLvAusschreibung.CheckState = CheckState.Checked;
        checkBoxLvAusschreibung.Location = new Point(3, 42);
        checkBoxLvAusschreibung.Margin = new Padding(3, 0, 3, 0);
        checkBoxLvAusschreibung.Name = "checkBoxLvAusschreibung";
        checkBoxLvAusschreibung.Size = new Size(139, 17);
        checkBoxLvAusschreibung.TabIndex = 3;
        checkBoxLvAusschreibung.Text = "Lang-LV Ausschreibung";
        checkBoxLvAusschreibung.UseVisualStyleBackColor = true;
        // 
        // buttonCancel
        // 
        buttonCancel.Location = new Point(263, 200);
        buttonCancel.Name = "buttonCancel";
        buttonCancel.Anchor = AnchorStyles.Left;
        buttonCancel.TabIndex = 1;
        buttonCancel.Text = "Abbrechen";
        buttonCancel.UseVisualStyleBackColor = true;
        buttonCancel.Click += new EventHandler(buttonCancel_Click);
        // 
        // buttonApply
        // 
        buttonApply.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        buttonApply.Location = new Point(157, 200);
        buttonApply.Name = "buttonApply";
        buttonApply.TabIndex = 0;
        buttonApply.Text = "Anwenden";
        buttonApply.UseVisualStyleBackColor = true;
        buttonApply.Click += new EventHandler(buttonApply_Click);
        // 
        // label1
        // 
        label1.Anchor = AnchorStyles.None;
        label1.AutoSize = true;
        tableLayoutPanelMain.SetColumnSpan(label1, 2);
        label1.Font = new Font("Segoe UI", 9.5F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        label1.Location = new Point(37, 12);
        label1.Name = "label1";
        label1.Size = new Size(292, 16);
        label1.TabIndex = 1;
        label1.Text = "Kopf- und Fußzeileneinstellungen anwenden auf:";
        // 
        // checkBoxKostenschaetzung
        // 
        checkBoxKostenschaetzung.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxKostenschaetzung.AutoSize = true;
        checkBoxKostenschaetzung.Checked = true;
        checkBoxKostenschaetzung.CheckState = CheckState.Checked;
        checkBoxKostenschaetzung.Location = new Point(3, 84);
        checkBoxKostenschaetzung.Margin = new Padding(3, 0, 3, 0);
        checkBoxKostenschaetzung.Name = "checkBoxKostenschaetzung";
        checkBoxKostenschaetzung.Size = new Size(108, 17);
        checkBoxKostenschaetzung.TabIndex = 4;
        checkBoxKostenschaetzung.Text = "Kostenschätzung";
        checkBoxKostenschaetzung.UseVisualStyleBackColor = true;
        // 
        // checkBoxKostenmengenauswertung
        // 
        checkBoxKostenmengenauswertung.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxKostenmengenauswertung.AutoSize = true;
        checkBoxKostenmengenauswertung.Location = new Point(3, 147);
        checkBoxKostenmengenauswertung.Margin = new Padding(3, 0, 3, 0);
        checkBoxKostenmengenauswertung.Name = "checkBoxKostenmengenauswertung";
        checkBoxKostenmengenauswertung.Size = new Size(152, 17);
        checkBoxKostenmengenauswertung.TabIndex = 5;
        checkBoxKostenmengenauswertung.Text = "Kostenmengenauswertung";
        checkBoxKostenmengenauswertung.UseVisualStyleBackColor = true;
        // 
        // FormHeaderFooterApply
        // 
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(366, 226);
        Controls.Add(tableLayoutPanelMain);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "FormHeaderFooterApply";
        Text = "Kopf- und Fußzeileinstellung übertragen";
        Load += new EventHandler(FormHeaderFooterApply_Load);
        tableLayoutPanelMain.ResumeLayout(false);
        tableLayoutPanelMain.PerformLayout();
        ResumeLayout(false);
    }
}
