using System.ComponentModel;

namespace AVAUI.Mb
{
  partial class FormEditMbLine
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
      this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.buttonOkay = new LanbeVio.UiControls.AvaButton();
      this.buttonCancel = new LanbeVio.UiControls.AvaButton();
      this.panelMblControl = new System.Windows.Forms.Panel();
      this.checkBoxFormelkatalog = new System.Windows.Forms.CheckBox();
      this.tableLayoutPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // tableLayoutPanel
      // 
      this.tableLayoutPanel.ColumnCount = 3;
      this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel.Controls.Add(this.buttonOkay, 1, 2);
      this.tableLayoutPanel.Controls.Add(this.buttonCancel, 2, 2);
      this.tableLayoutPanel.Controls.Add(this.panelMblControl, 0, 1);
      this.tableLayoutPanel.Controls.Add(checkBoxFormelkatalog, 0, 0);
      this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(3);
      this.tableLayoutPanel.Name = "tableLayoutPanel";
      this.tableLayoutPanel.RowCount = 3;
      this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
      this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
      this.tableLayoutPanel.Size = new System.Drawing.Size(915, 509);
      this.tableLayoutPanel.TabIndex = 0;
      // 
      // buttonOkay
      // 
      this.buttonOkay.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.buttonOkay.Location = new System.Drawing.Point(706, 482);
      this.buttonOkay.Name = "buttonOkay";
      this.buttonOkay.TabIndex = 5;
      this.buttonOkay.Text = "Okay";
      this.buttonOkay.UseVisualStyleBackColor = true;
      this.buttonOkay.Click += new System.EventHandler(this.buttonOkay_Click);
      // 
      // buttonCancel
      // 
      this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
      this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonCancel.Location = new System.Drawing.Point(812, 482);
      this.buttonCancel.Name = "buttonCancel";
      this.buttonCancel.TabIndex = 6;
      this.buttonCancel.Text = "Abbrechen";
      this.buttonCancel.UseVisualStyleBackColor = true;
      // 
      // panelMblControl
      // 
      this.tableLayoutPanel.SetColumnSpan(this.panelMblControl, 3);
      this.panelMblControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelMblControl.Location = new System.Drawing.Point(4, 33);
      this.panelMblControl.Margin = new System.Windows.Forms.Padding(3);
      this.panelMblControl.Name = "panelMblControl";
      this.panelMblControl.Size = new System.Drawing.Size(907, 443);
      this.panelMblControl.TabIndex = 5;
      // 
      // checkBoxFormelkatalog
      // 
      this.checkBoxFormelkatalog.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
      this.checkBoxFormelkatalog.Appearance = System.Windows.Forms.Appearance.Button;
      this.checkBoxFormelkatalog.AutoSize = true;
      this.checkBoxFormelkatalog.Location = new System.Drawing.Point(3, 1);
      this.checkBoxFormelkatalog.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
      this.checkBoxFormelkatalog.Name = "checkBoxFormelkatalog";
      this.checkBoxFormelkatalog.Size = new System.Drawing.Size(93, 25);
      this.checkBoxFormelkatalog.TabIndex = 80;
      this.checkBoxFormelkatalog.Text = "Formelkatalog";
      this.checkBoxFormelkatalog.UseVisualStyleBackColor = true;
      // 
      // FormEditMbLine
      // 
      this.AcceptButton = this.buttonOkay;
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.buttonCancel;
      this.ClientSize = new System.Drawing.Size(915, 509);
      this.Controls.Add(this.tableLayoutPanel);
      this.KeyPreview = true;
      this.Margin = new System.Windows.Forms.Padding(3);
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(625, 361);
      this.Name = "FormEditMbLine";
      this.Text = "Editiere Mb-Objekt";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormEditMbLine_FormClosing);
      this.Load += new System.EventHandler(this.FormEditMbLine_Load);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormEditMbLine_KeyDown);
      this.tableLayoutPanel.ResumeLayout(false);
      this.tableLayoutPanel.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private LanbeVio.UiControls.AvaButton buttonOkay;
    private LanbeVio.UiControls.AvaButton buttonCancel;
    private System.Windows.Forms.Panel panelMblControl;
    private System.Windows.Forms.CheckBox checkBoxFormelkatalog;
  }
}
