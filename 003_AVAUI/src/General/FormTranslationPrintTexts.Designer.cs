using LanbeVio.UiControls;
using AVALibrary.Localization;

namespace AVAUI.General;

partial class FormTranslationPrintTexts
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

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
        tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
        tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
        buttonOkay = new AvaButton();
        buttonCancel = new AvaButton();
        _editPrintTranslations = new EditPrintTranslations();
        listBoxFilter = new System.Windows.Forms.ListBox();
        labelFilter = new System.Windows.Forms.Label();
        tableLayoutPanel1.SuspendLayout();
        tableLayoutPanelButtons.SuspendLayout();
        SuspendLayout();
        // 
        // tableLayoutPanel1
        // 
        tableLayoutPanel1.ColumnCount = 4;
        tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
        tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 66.66667F));
        tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        tableLayoutPanel1.Controls.Add(tableLayoutPanelButtons, 0, 2);
        tableLayoutPanel1.Controls.Add(_editPrintTranslations, 1, 0);
        tableLayoutPanel1.Controls.Add(listBoxFilter, 0, 1);
        tableLayoutPanel1.Controls.Add(labelFilter, 0, 0);
        tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(3);
        tableLayoutPanel1.Name = "tableLayoutPanel1";
        tableLayoutPanel1.RowCount = 3;
        tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        tableLayoutPanel1.Size = new System.Drawing.Size(706, 368);
        tableLayoutPanel1.TabIndex = 1;
        // 
        // buttonOkay
        // 
        buttonOkay.Location = new System.Drawing.Point(497, 3);
        buttonOkay.Name = "buttonOkay";
        buttonOkay.TabIndex = 1;
        buttonOkay.Text = "Okay";
        buttonOkay.UseVisualStyleBackColor = true;
        buttonOkay.Click += buttonOkay_Click;
        // 
        // buttonCancel
        // 
        buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        buttonCancel.Location = new System.Drawing.Point(603, 3);
        buttonCancel.Name = "buttonCancel";
        buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Left;
        buttonCancel.TabIndex = 2;
        buttonCancel.Text = "Abbrechen";
        buttonCancel.UseVisualStyleBackColor = true;
        buttonCancel.Click += buttonCancel_Click;
        // 
        // _editPrintTranslations
        // 
        tableLayoutPanel1.SetColumnSpan(_editPrintTranslations, 3);
        _editPrintTranslations.Dock = System.Windows.Forms.DockStyle.Fill;
        _editPrintTranslations.Location = new System.Drawing.Point(169, 3);
        _editPrintTranslations.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
        _editPrintTranslations.Name = "_editPrintTranslations";
        tableLayoutPanel1.SetRowSpan(_editPrintTranslations, 2);
        _editPrintTranslations.Size = new System.Drawing.Size(532, 332);
        _editPrintTranslations.TabIndex = 0;
        // 
        // listBoxFilter
        // 
        listBoxFilter.Dock = System.Windows.Forms.DockStyle.Fill;
        listBoxFilter.FormattingEnabled = true;
        listBoxFilter.ItemHeight = 15;
        listBoxFilter.Location = new System.Drawing.Point(4, 33);
        listBoxFilter.Margin = new System.Windows.Forms.Padding(3);
        listBoxFilter.Name = "listBoxFilter";
        listBoxFilter.Size = new System.Drawing.Size(156, 302);
        listBoxFilter.TabIndex = 3;
        listBoxFilter.SelectedIndexChanged += listBoxFilter_SelectedIndexChanged;
        // 
        // labelFilter
        // 
        labelFilter.AutoSize = true;
        labelFilter.Dock = System.Windows.Forms.DockStyle.Fill;
        labelFilter.Location = new System.Drawing.Point(4, 0);
        labelFilter.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        labelFilter.Name = "labelFilter";
        labelFilter.Size = new System.Drawing.Size(156, 30);
        labelFilter.TabIndex = 4;
        labelFilter.Text = "Filter:";
        labelFilter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // tableLayoutPanelButtons
        // 
        tableLayoutPanelButtons.ColumnCount = 3;
        tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, AvaLayout.GetButtonCellWidth()));
        tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, AvaLayout.GetButtonCellWidth()));
        tableLayoutPanel1.SetColumnSpan(tableLayoutPanelButtons, 4);
        tableLayoutPanelButtons.Controls.Add(buttonOkay, 1, 0);
        tableLayoutPanelButtons.Controls.Add(buttonCancel, 2, 0);
        tableLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanelButtons.Location = new System.Drawing.Point(0, 338);
        tableLayoutPanelButtons.Margin = new System.Windows.Forms.Padding(0);
        tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
        tableLayoutPanelButtons.RowCount = 1;
        tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelButtons.Size = new System.Drawing.Size(706, 30);
        tableLayoutPanelButtons.TabIndex = 1;
        // 
        // FormTranslationPrintTexts
        // 
        AcceptButton = buttonOkay;
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        CancelButton = buttonCancel;
        ClientSize = new System.Drawing.Size(706, 368);
        Controls.Add(tableLayoutPanel1);
        Margin = new System.Windows.Forms.Padding(3);
        MinimumSize = new System.Drawing.Size(722, 407);
        Name = "FormTranslationPrintTexts";
        Text = "Drucktexte übersetzen ...";
        FormClosing += FormTranslationPrintTexts_FormClosing;
        Load += FormTranslationPrintTexts_Load;
        tableLayoutPanelButtons.ResumeLayout(false);
        tableLayoutPanel1.ResumeLayout(false);
        tableLayoutPanel1.PerformLayout();
        ResumeLayout(false);
    }

    #endregion

    private EditPrintTranslations _editPrintTranslations;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelButtons;
    private AvaButton buttonOkay;
    private AvaButton buttonCancel;
    private System.Windows.Forms.ListBox listBoxFilter;
    private System.Windows.Forms.Label labelFilter;
}
