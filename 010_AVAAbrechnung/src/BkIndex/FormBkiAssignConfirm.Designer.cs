using LanbeVio.UiControls;

namespace AVAAbrechnung.BkIndex;

partial class FormBkiAssignConfirm
{

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private AvaButton buttonCancel;
    private System.Windows.Forms.PictureBox pictureBox;
    private System.Windows.Forms.Label labelDelQuestion;
    private System.Windows.Forms.CheckBox checkBoxCreateUnusedLTs;
    private System.Windows.Forms.GroupBox groupBox;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelContent;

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
        tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        buttonCancel = new AvaButton();
        groupBox = new System.Windows.Forms.GroupBox();
        tableLayoutPanelContent = new System.Windows.Forms.TableLayoutPanel();
        pictureBox = new System.Windows.Forms.PictureBox();
        checkBoxCreateUnusedLTs = new System.Windows.Forms.CheckBox();
        labelDelQuestion = new System.Windows.Forms.Label();
        System.Windows.Forms.Button buttonYes = new AvaButton();
        System.Windows.Forms.Button buttonNo = new AvaButton();
        tableLayoutPanel.SuspendLayout();
        groupBox.SuspendLayout();
        tableLayoutPanelContent.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)pictureBox).BeginInit();
        SuspendLayout();
        // 
        // buttonYes
        // 
        buttonYes.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        buttonYes.Location = new System.Drawing.Point(198, 165);
        buttonYes.Name = "buttonYes";
        buttonYes.Anchor = System.Windows.Forms.AnchorStyles.Left;
        buttonYes.TabIndex = 1;
        buttonYes.Text = "Ja";
        buttonYes.UseVisualStyleBackColor = true;
        buttonYes.Click += buttonYes_Click;
        // 
        // buttonNo
        // 
        buttonNo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        buttonNo.Location = new System.Drawing.Point(304, 165);
        buttonNo.Name = "buttonNo";
        buttonNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
        buttonNo.TabIndex = 10;
        buttonNo.Text = "Nein";
        buttonNo.UseVisualStyleBackColor = true;
        buttonNo.Click += buttonNo_Click;
        // 
        // tableLayoutPanel
        // 
        tableLayoutPanel.ColumnCount = 4;
        tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
        tableLayoutPanel.Controls.Add(buttonCancel, 3, 1);
        tableLayoutPanel.Controls.Add(buttonYes, 1, 1);
        tableLayoutPanel.Controls.Add(buttonNo, 2, 1);
        tableLayoutPanel.Controls.Add(groupBox, 0, 0);
        tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanel.Margin = new System.Windows.Forms.Padding(3);
        tableLayoutPanel.Name = "tableLayoutPanel";
        tableLayoutPanel.RowCount = 2;
        tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
        tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
        tableLayoutPanel.Size = new System.Drawing.Size(513, 192);
        tableLayoutPanel.TabIndex = 11;
        // 
        // buttonCancel
        // 
        buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        buttonCancel.Location = new System.Drawing.Point(410, 165);
        buttonCancel.Name = "buttonCancel";
        buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Left;
        buttonCancel.TabIndex = 3;
        buttonCancel.Text = "Abbrechen";
        buttonCancel.UseVisualStyleBackColor = true;
        buttonCancel.Click += buttonCancel_Click;

        // 
        // groupBox
        // 
        tableLayoutPanel.SetColumnSpan(groupBox, 4);
        groupBox.Controls.Add(tableLayoutPanelContent);
        groupBox.Dock = System.Windows.Forms.DockStyle.Fill;
        groupBox.Location = new System.Drawing.Point(3, 3);
        groupBox.Name = "groupBox";
        groupBox.Size = new System.Drawing.Size(507, 156);
        groupBox.TabIndex = 11;
        groupBox.TabStop = false;
        // 
        // tableLayoutPanelContent
        // 
        tableLayoutPanelContent.ColumnCount = 2;
        tableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 52F));
        tableLayoutPanelContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelContent.Controls.Add(pictureBox, 0, 0);
        tableLayoutPanelContent.Controls.Add(checkBoxCreateUnusedLTs, 1, 1);
        tableLayoutPanelContent.Controls.Add(labelDelQuestion, 1, 0);
        tableLayoutPanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanelContent.Location = new System.Drawing.Point(3, 19);
        tableLayoutPanelContent.Name = "tableLayoutPanelContent";
        tableLayoutPanelContent.RowCount = 2;
        tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanelContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
        tableLayoutPanelContent.Size = new System.Drawing.Size(501, 134);
        tableLayoutPanelContent.TabIndex = 0;
        // 
        // pictureBox
        // 
        pictureBox.Location = new System.Drawing.Point(8, 12);
        pictureBox.Margin = new System.Windows.Forms.Padding(8, 12, 2, 2);
        pictureBox.Name = "pictureBox";
        tableLayoutPanelContent.SetRowSpan(pictureBox, 2);
        pictureBox.Size = new System.Drawing.Size(42, 120);
        pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
        pictureBox.TabIndex = 8;
        pictureBox.TabStop = false;
        pictureBox.Click += pictureBox_Click;
        // 
        // checkBoxCreateUnusedLTs
        // 
        checkBoxCreateUnusedLTs.AutoSize = true;
        checkBoxCreateUnusedLTs.Location = new System.Drawing.Point(56, 107);
        checkBoxCreateUnusedLTs.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        checkBoxCreateUnusedLTs.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        checkBoxCreateUnusedLTs.Name = "checkBoxCreateUnusedLTs";
        checkBoxCreateUnusedLTs.Size = new System.Drawing.Size(268, 19);
        checkBoxCreateUnusedLTs.TabIndex = 9;
        checkBoxCreateUnusedLTs.Text = "Auch nicht verwendete Leistungsteile anlegen";
        checkBoxCreateUnusedLTs.UseVisualStyleBackColor = true;
        // 
        // labelDelQuestion
        // 
        labelDelQuestion.AutoSize = true;
        labelDelQuestion.Dock = System.Windows.Forms.DockStyle.Fill;
        labelDelQuestion.Location = new System.Drawing.Point(56, 0);
        labelDelQuestion.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        labelDelQuestion.Name = "labelDelQuestion";
        labelDelQuestion.Size = new System.Drawing.Size(441, 104);
        labelDelQuestion.TabIndex = 4;
        labelDelQuestion.Text = "Wollen Sie die Positionen auf die Leistungsteile anwenden?";
        labelDelQuestion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // FormBkiAssignConfirm
        // 
        AcceptButton = buttonYes;
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        CancelButton = buttonCancel;
        ClientSize = new System.Drawing.Size(513, 192);
        Controls.Add(tableLayoutPanel);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "FormBkiAssignConfirm";
        Text = "Leistungsteile anwenden";
        Load += FormBkAssignConfirm_Load;
        tableLayoutPanel.ResumeLayout(false);
        groupBox.ResumeLayout(false);
        tableLayoutPanelContent.ResumeLayout(false);
        tableLayoutPanelContent.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)pictureBox).EndInit();
        ResumeLayout(false);
    }

    #endregion
}
