/*
 * Edits the project's header and footer in a TabKopfFusszeile control bound to the working object
 * _tempHeaderFooter. Both Okay and a close write the tab's values into _tempHeaderFooter first.
 * ApplyHeaderFooter then asks whether to also push them into specific print outputs through
 * FormHeaderFooterApply. FormClosing finally writes the tab's values into _pcc.HeaderFooter unless
 * the user chose to discard changes.
 */
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.DataTypes.Error;
using LanbeVio.UiControls;
using AVALibrary.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AVALibrary.PrintUi;

public class FormKopfFussZeile : AvaForm
{
    private readonly ProjectConfig _pcc;
    private HeaderFooterInfo _tempHeaderFooter;

    private IContainer components;
    private TabKopfFusszeile tabKopfFusszeile;
    private AvaButton buttonOk;
    private AvaButton buttonCancel;
    private TableLayoutPanel tableLayoutPanel;

    public FormKopfFussZeile(DataControl dc, ref ProjectConfig pcc) : base(dc)
    {
        _pcc = pcc;
        // Working object for the tab, so that on close the edits can be compared with
        // _pcc.HeaderFooter before anything is written there.
        _tempHeaderFooter = new HeaderFooterInfo(pcc.HeaderFooter);

        InitializeComponent();
    }

    private void FormKopfFussZeile_Load(object sender, EventArgs e)
    {
        AvaError ddErr = new AvaError("Kopf-und Fußzeile laden");
        tabKopfFusszeile.SetForm(Dc, _tempHeaderFooter, false, ddErr);
        ddErr.ShowReportWhenError(Dc, "Fehler beim Laden der Kopf-und Fußzeile", false);
    }

    private void FormKopfFusszeile_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Flushes the current tab values first, so that IsEqual compares the user's latest edits.
        tabKopfFusszeile.SaveForm(_tempHeaderFooter);

        // Only a Cancel close with changes prompts; after Okay, DialogResult is already OK and
        // control goes straight to the final save.
        if (!_tempHeaderFooter.IsEqual(_pcc.HeaderFooter) && DialogResult == DialogResult.Cancel)
        {
            DialogResult dr = AvaMessageBox.Show(Resources.DefaultQSaveChanges, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

            if (dr == DialogResult.Cancel)
            {
                e.Cancel = true;
                return;
            }
            else if (dr == DialogResult.No)
            {
                // No discards the edits: returning here skips the save into _pcc.HeaderFooter.
                return;
            }
            else
            {
                if (!ApplyHeaderFooter())
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        tabKopfFusszeile.SaveForm(_pcc.HeaderFooter);
    }

    private void buttonOk_Click(object sender, EventArgs e)
    {
        // buttonOk has no DialogResult of its own, so the form stays open unless ApplyHeaderFooter
        // returns true.
        this.tabKopfFusszeile.SaveForm(this._tempHeaderFooter);

        if (ApplyHeaderFooter())
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }

    private bool ApplyHeaderFooter()
    {
        // Cancel returns false; No returns true without extra targets; Yes opens
        // FormHeaderFooterApply and returns true only if that dialog closed with OK.
        DialogResult dr = AvaMessageBox.Show(Resources.FormKopfFussZeile_ApplySettingsToSpecificHeaderFooters, ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel);

        if (dr == DialogResult.Cancel)
        {
            return false;
        }
        else if (dr == DialogResult.Yes)
        {
            Form f = new FormHeaderFooterApply(Dc, _pcc, _tempHeaderFooter);
            f.ShowDialog();

            if (f.DialogResult == DialogResult.OK)
            {
                // Marks this form's result OK even when reached from a Cancel close, so the caller
                // of ShowDialog sees that the edits were kept.
                DialogResult = DialogResult.OK;
                return true;     
            }
        }
        else
        {
            return true;
        }

        return false;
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
        buttonOk = new AvaButton();
        buttonCancel = new AvaButton();
        tableLayoutPanel = new TableLayoutPanel();
        tabKopfFusszeile = new TabKopfFusszeile();
        tableLayoutPanel.SuspendLayout();
        SuspendLayout();
        // 
        // buttonOk
        // 
        buttonOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        buttonOk.Location = new Point(499, 361);
        buttonOk.Margin = new Padding(3, 3, 3, 3);
        buttonOk.Name = "buttonOk";
        buttonOk.TabIndex = 2;
        buttonOk.Text = "Okay";
        buttonOk.UseVisualStyleBackColor = true;
        buttonOk.Click += new EventHandler(buttonOk_Click);
        // 
        // buttonCancel
        // 
        buttonCancel.DialogResult = DialogResult.Cancel;
        buttonCancel.Location = new Point(607, 361);
        buttonCancel.Margin = new Padding(3, 3, 3, 3);
        buttonCancel.Name = "buttonCancel";
        buttonCancel.TabIndex = 3;
        buttonCancel.Text = "Abbrechen";
        buttonCancel.UseVisualStyleBackColor = true;
        // 
        // tableLayoutPanel
        // 
        tableLayoutPanel.ColumnCount = 2;
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanel.Controls.Add(tabKopfFusszeile, 0, 0);
        tableLayoutPanel.Controls.Add(buttonOk, 0, 1);
        tableLayoutPanel.Controls.Add(buttonCancel, 1, 1);
        tableLayoutPanel.Dock = DockStyle.Fill;
        tableLayoutPanel.Location = new Point(0, 0);
        tableLayoutPanel.Margin = new Padding(3, 3, 3, 3);
        tableLayoutPanel.Name = "tableLayoutPanel";
        tableLayoutPanel.RowCount = 2;
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.Size = new Size(709, 388);
        tableLayoutPanel.TabIndex = 3;
        // 
        // tabKopfFusszeile
        // 
        tableLayoutPanel.SetColumnSpan(tabKopfFusszeile, 2);
        tabKopfFusszeile.Location = new Point(5, 3);
        tabKopfFusszeile.Margin = new Padding(5, 3, 5, 3);
        tabKopfFusszeile.Name = "tabKopfFusszeile";
        tabKopfFusszeile.Size = new Size(699, 352);
        tabKopfFusszeile.TabIndex = 0;
        // 
        // FormKopfFussZeile
        // 
        AcceptButton = buttonOk;
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = buttonCancel;
        ClientSize = new Size(709, 388);
        Controls.Add(tableLayoutPanel);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        HelpButton = true;
        Margin = new Padding(3, 3, 3, 3);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "FormKopfFussZeile";
        Text = "Kopf- und Fußzeile";
        FormClosing += new FormClosingEventHandler(FormKopfFusszeile_FormClosing);
        Load += new EventHandler(FormKopfFussZeile_Load);
        tableLayoutPanel.ResumeLayout(false);
        ResumeLayout(false);
    }
}
