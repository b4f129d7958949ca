using System.ComponentModel;

namespace AVAUI.Misc.LueckenFormat
{
  partial class FormLueckenFormat
  {
    /// <summary>
    /// Erforderliche Designervariable.
    /// </summary>
    private IContainer components = null;

    /// <summary>
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
      groupBoxLuecken = new System.Windows.Forms.GroupBox();
      _lueckenFormatControl = new AVALibrary.PrintUi.TabFormat.Components.LueckenFormatControl();
      buttonOK = new LanbeVio.UiControls.AvaButton();
      buttonCancel = new LanbeVio.UiControls.AvaButton();
      tableLayoutPanelMain.SuspendLayout();
      groupBoxLuecken.SuspendLayout();
      SuspendLayout();
      // 
      // tableLayoutPanelMain
      // 
      tableLayoutPanelMain.ColumnCount = 2;
      tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 106F));
      tableLayoutPanelMain.Controls.Add(groupBoxLuecken, 0, 0);
      tableLayoutPanelMain.Controls.Add(buttonOK, 0, 1);
      tableLayoutPanelMain.Controls.Add(buttonCancel, 1, 1);
      tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
      tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
      tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(3);
      tableLayoutPanelMain.Name = "tableLayoutPanelMain";
      tableLayoutPanelMain.RowCount = 2;
      tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      tableLayoutPanelMain.Size = new System.Drawing.Size(391, 380);
      tableLayoutPanelMain.TabIndex = 0;
      // 
      // groupBoxLuecken
      // 
      tableLayoutPanelMain.SetColumnSpan(groupBoxLuecken, 2);
      groupBoxLuecken.Controls.Add(_lueckenFormatControl);
      groupBoxLuecken.Dock = System.Windows.Forms.DockStyle.Fill;
      groupBoxLuecken.Location = new System.Drawing.Point(4, 3);
      groupBoxLuecken.Margin = new System.Windows.Forms.Padding(3);
      groupBoxLuecken.Name = "groupBoxLuecken";
      groupBoxLuecken.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
      groupBoxLuecken.Size = new System.Drawing.Size(383, 344);
      groupBoxLuecken.TabIndex = 0;
      groupBoxLuecken.TabStop = false;
      groupBoxLuecken.Text = "Lückendarstellung";
      // 
      // _lueckenFormatControl
      // 
      _lueckenFormatControl.Dock = System.Windows.Forms.DockStyle.Fill;
      _lueckenFormatControl.Location = new System.Drawing.Point(4, 19);
      _lueckenFormatControl.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
      _lueckenFormatControl.Name = "_lueckenFormatControl";
      _lueckenFormatControl.Size = new System.Drawing.Size(375, 322);
      _lueckenFormatControl.TabIndex = 0;
      // 
      // buttonOK
      // 
      buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      buttonOK.Location = new System.Drawing.Point(182, 353);
      buttonOK.Name = "buttonOK";
      buttonOK.TabIndex = 0;
      buttonOK.Text = "Okay";
      buttonOK.UseVisualStyleBackColor = true;
      // 
      // buttonCancel
      // 
      buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      buttonCancel.Location = new System.Drawing.Point(288, 353);
      buttonCancel.Name = "buttonCancel";
      buttonCancel.TabIndex = 1;
      buttonCancel.Text = "Abbrechen";
      buttonCancel.UseVisualStyleBackColor = true;
      // 
      // FormLueckenFormat
      // 
      AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      ClientSize = new System.Drawing.Size(391, 380);
      Controls.Add(tableLayoutPanelMain);
      FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "FormLueckenFormat";
      Text = "Lückenformat";
      FormClosing += FormLueckenFormat_FormClosing;
      Load += FormLueckenFormat_Load;
      tableLayoutPanelMain.ResumeLayout(false);
      groupBoxLuecken.ResumeLayout(false);
      ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
    private System.Windows.Forms.GroupBox groupBoxLuecken;
    private AVALibrary.PrintUi.TabFormat.Components.LueckenFormatControl _lueckenFormatControl;
    private LanbeVio.UiControls.AvaButton buttonOK;
    private LanbeVio.UiControls.AvaButton buttonCancel;
  }
}
