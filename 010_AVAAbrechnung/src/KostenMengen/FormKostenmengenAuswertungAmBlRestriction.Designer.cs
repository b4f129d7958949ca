namespace AVAAbrechnung.KostenMengen;

partial class FormKostenmengenAuswertungAmBlRestriction
{
    /// <summary>
    ///  Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    ///  Clean up any resources being used.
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
    ///  Required method for Designer support - do not modify
    ///  the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        amBlSelectionGridControl = new AVAAbrechnung.AmBl.AmBlSelectionGridControl();
        tableLayoutPanel = new TableLayoutPanel();
        buttonCancel = new LanbeVio.UiControls.AvaButton();
        buttonOkay = new LanbeVio.UiControls.AvaButton();
        tableLayoutPanel.SuspendLayout();
        SuspendLayout();
        // 
        // amBlSelectionGridControl
        // 
        tableLayoutPanel.SetColumnSpan(amBlSelectionGridControl, 2);
        amBlSelectionGridControl.ControlIsLoading = false;
        amBlSelectionGridControl.Dock = DockStyle.Fill;
        amBlSelectionGridControl.Location = new Point(3, 3);
        amBlSelectionGridControl.Name = "amBlSelectionGridControl";
        amBlSelectionGridControl.ShowAllAmBl = false;
        amBlSelectionGridControl.ShowColEditMode = false;
        amBlSelectionGridControl.Size = new Size(518, 374);
        amBlSelectionGridControl.TabIndex = 0;
        // 
        // tableLayoutPanel
        //
        tableLayoutPanel.ColumnCount = 2;
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanel.Controls.Add(buttonCancel, 1, 1);
        tableLayoutPanel.Controls.Add(amBlSelectionGridControl, 0, 0);
        tableLayoutPanel.Controls.Add(buttonOkay, 0, 1);
        tableLayoutPanel.Dock = DockStyle.Fill;
        tableLayoutPanel.Location = new Point(0, 0);
        tableLayoutPanel.Name = "tableLayoutPanel";
        tableLayoutPanel.RowCount = 2;
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanel.Size = new Size(524, 409);
        tableLayoutPanel.TabIndex = 1;
        // 
        // buttonCancel
        // 
        buttonCancel.Location = new Point(421, 383);
        buttonCancel.Name = "buttonCancel";
        buttonCancel.TabIndex = 2;
        buttonCancel.Text = "Abbrechen";
        buttonCancel.UseVisualStyleBackColor = true;
        buttonCancel.Click += buttonCancel_Click;
        // 
        // buttonOkay
        // 
        buttonOkay.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        buttonOkay.Location = new Point(315, 383);
        buttonOkay.Name = "buttonOkay";
        buttonOkay.TabIndex = 1;
        buttonOkay.Text = "Okay";
        buttonOkay.UseVisualStyleBackColor = true;
        buttonOkay.Click += buttonOkay_Click;
        // 
        // FormKostenmengenAuswertungAmBlRestriction
        // 
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(524, 409);
        Controls.Add(tableLayoutPanel);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "FormKostenmengenAuswertungAmBlRestriction";
        Text = "Aufmaßblatteinschränkung";
        Load += FormKostenmengenAuswertungAmBlRestriction_Load;
        tableLayoutPanel.ResumeLayout(false);
        ResumeLayout(false);
    }

    #endregion

    private AVAAbrechnung.AmBl.AmBlSelectionGridControl amBlSelectionGridControl;
    private TableLayoutPanel tableLayoutPanel;
    private LanbeVio.UiControls.AvaButton buttonCancel;
    private LanbeVio.UiControls.AvaButton buttonOkay;
}
