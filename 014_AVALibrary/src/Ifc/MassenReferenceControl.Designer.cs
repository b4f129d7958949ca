using LanbeVio.UiControls;

namespace AVALibrary.Ifc;

partial class MassenReferenceControl
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    #region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        radioButtonIFC = new System.Windows.Forms.RadioButton();
        radioButtonFreieEingabe = new System.Windows.Forms.RadioButton();
        textBoxIfcref = new AbisTextBox();
        buttonRefresh = new AvaButton();
        buttonEdit = new AvaPenButton();
        tableLayoutPanel.SuspendLayout();
        SuspendLayout();
        // 
        // tableLayoutPanel
        // 
        tableLayoutPanel.ColumnCount = 5;
        tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 117F));
        tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 117F));
        tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 35F));
        tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
        tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));

        tableLayoutPanel.Controls.Add(radioButtonIFC, 0, 0);
        tableLayoutPanel.Controls.Add(radioButtonFreieEingabe, 0, 0);
        tableLayoutPanel.Controls.Add(textBoxIfcref, 2, 0);
        tableLayoutPanel.Controls.Add(buttonRefresh, 4, 0);     // aktualisieren
        tableLayoutPanel.Controls.Add(buttonEdit, 3, 0);        // bearbeiten

        tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
        tableLayoutPanel.Name = "tableLayoutPanel";
        tableLayoutPanel.RowCount = 1;
        tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanel.Size = new System.Drawing.Size(450, 31);
        tableLayoutPanel.TabIndex = 0;
        // 
        // radioButtonIFC
        // 
        radioButtonIFC.AutoSize = true;
        radioButtonIFC.Location = new System.Drawing.Point(121, 3);
        radioButtonIFC.Margin = new System.Windows.Forms.Padding(3);
        radioButtonIFC.Name = "radioButtonIFC";
        radioButtonIFC.Size = new System.Drawing.Size(82, 19);
        radioButtonIFC.TabIndex = 46;
        radioButtonIFC.Text = "IFC-Objekt";
        radioButtonIFC.UseVisualStyleBackColor = true;
        radioButtonIFC.CheckedChanged += radioButton_CheckedChanged;
        // 
        // radioButtonFreieEingabe
        // 
        radioButtonFreieEingabe.AutoSize = true;
        radioButtonFreieEingabe.Checked = true;
        radioButtonFreieEingabe.Location = new System.Drawing.Point(4, 3);
        radioButtonFreieEingabe.Margin = new System.Windows.Forms.Padding(3);
        radioButtonFreieEingabe.Name = "radioButtonFreieEingabe";
        radioButtonFreieEingabe.Size = new System.Drawing.Size(93, 19);
        radioButtonFreieEingabe.TabIndex = 47;
        radioButtonFreieEingabe.TabStop = true;
        radioButtonFreieEingabe.Text = "Freie Massen";
        radioButtonFreieEingabe.UseVisualStyleBackColor = true;
        // 
        // textBoxIfcref
        // 
        textBoxIfcref.DelayedTextChangedTimeout = 3000;
        textBoxIfcref.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
        textBoxIfcref.InputMask = TextBoxInputMask.None;
        textBoxIfcref.Location = new System.Drawing.Point(238, 3);
        textBoxIfcref.Margin = new System.Windows.Forms.Padding(3);
        textBoxIfcref.Name = "textBoxIfcref";
        textBoxIfcref.ReadOnly = true;
        textBoxIfcref.TabIndex = 45;
        textBoxIfcref.MouseDoubleClick += textBoxIfcRef_MouseDoubleClick;
        // 
        // buttonRefresh
        // 
        buttonRefresh.Image = global::AVALibrary.Properties.Resources.refresh;
        buttonRefresh.Location = new System.Drawing.Point(415, 0);
        buttonRefresh.Margin = new System.Windows.Forms.Padding(0);
        buttonRefresh.Name = "buttonRefresh";
        buttonRefresh.Role = ButtonRole.NeutralAction;
        buttonRefresh.Anchor = System.Windows.Forms.AnchorStyles.Left;
        buttonRefresh.TabIndex = 48;
        buttonRefresh.TabStop = false;
        buttonRefresh.UseVisualStyleBackColor = true;
        buttonRefresh.Click += buttonRefresh_Click;
        // 
        // buttonEdit
        // 
        buttonEdit.Location = new System.Drawing.Point(384, 3);
        buttonEdit.Margin = new System.Windows.Forms.Padding(3);
        buttonEdit.Name = "buttonEdit";
        buttonEdit.TabIndex = 49;
        buttonEdit.Text = "";
        buttonEdit.UseVisualStyleBackColor = true;
        buttonEdit.Click += buttonEdit_Click;
        // 
        // MassenReferenceControl
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(tableLayoutPanel);
        Margin = new System.Windows.Forms.Padding(0);
        Name = "MassenReferenceControl";
        Size = new System.Drawing.Size(450, 31);
        tableLayoutPanel.ResumeLayout(false);
        tableLayoutPanel.PerformLayout();
        ResumeLayout(false);
    }

    #endregion
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private System.Windows.Forms.RadioButton radioButtonIFC;
    private System.Windows.Forms.RadioButton radioButtonFreieEingabe;
    private AbisTextBox textBoxIfcref;
    private AvaButton buttonRefresh;
    private AvaButton buttonEdit;
}
