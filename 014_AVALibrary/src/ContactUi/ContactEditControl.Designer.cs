using LanbeVio.UiControls;

namespace AVALibrary.ContactUi;

[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "CA1822:Member als statisch markieren", Justification = "<Ausstehend>")]
partial class ContactEditControl
{
    /// <summary> 
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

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
        components = new System.ComponentModel.Container();
        tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
        buttonEdit = new AvaButton();
        buttonImport = new AvaButton();
        buttonExport = new AvaButton();
        toolTip = new System.Windows.Forms.ToolTip(components);
        tableLayoutPanel.SuspendLayout();
        SuspendLayout();
        // 
        // tableLayoutPanel
        // 
        tableLayoutPanel.ColumnCount = 4;
        tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
        tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
        tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 32F));
        tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanel.Controls.Add(buttonEdit, 0, 0);
        tableLayoutPanel.Controls.Add(buttonImport, 1, 0);
        tableLayoutPanel.Controls.Add(buttonExport, 2, 0);
        tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
        tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
        tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
        tableLayoutPanel.Name = "tableLayoutPanel";
        tableLayoutPanel.RowCount = 1;
        tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        tableLayoutPanel.Size = new System.Drawing.Size(99, 27);
        tableLayoutPanel.TabIndex = 0;
        // 
        // buttonEdit
        // 
        buttonEdit.BackgroundImage = LanbeVio.Logics.ConvertUtils.ByteArrayToImage(Properties.Resources.kdb_kontakt_anzeigen);
        buttonEdit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
        buttonEdit.Location = new System.Drawing.Point(0, 0);
        buttonEdit.Margin = new System.Windows.Forms.Padding(0);
        buttonEdit.Name = "buttonEdit";
        buttonEdit.Role = ButtonRole.Help;
        buttonEdit.Anchor = System.Windows.Forms.AnchorStyles.None;
        buttonEdit.TabIndex = 0;
        toolTip.SetToolTip(buttonEdit, "Kontakt ansehen/bearbeiten");
        buttonEdit.UseVisualStyleBackColor = true;
        buttonEdit.Click += buttonEdit_Click;
        // 
        // buttonImport
        // 
        buttonImport.BackgroundImage = LanbeVio.Logics.ConvertUtils.ByteArrayToImage(Properties.Resources.kdb_kontakt_import);
        buttonImport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
        buttonImport.Location = new System.Drawing.Point(31, 0);
        buttonImport.Margin = new System.Windows.Forms.Padding(0);
        buttonImport.Name = "buttonImport";
        buttonImport.Role = ButtonRole.Help;
        buttonImport.Anchor = System.Windows.Forms.AnchorStyles.None;
        buttonImport.TabIndex = 1;
        toolTip.SetToolTip(buttonImport, "Kontakt aus Kontaktdatenbank");
        buttonImport.UseVisualStyleBackColor = true;
        buttonImport.Click += buttonImport_Click;
        // 
        // buttonExport
        // 
        buttonExport.BackgroundImage = LanbeVio.Logics.ConvertUtils.ByteArrayToImage(Properties.Resources.kdb_kontakt_export);
        buttonExport.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
        buttonExport.Location = new System.Drawing.Point(62, 0);
        buttonExport.Margin = new System.Windows.Forms.Padding(0);
        buttonExport.Name = "buttonExport";
        buttonExport.Role = ButtonRole.Help;
        buttonExport.Anchor = System.Windows.Forms.AnchorStyles.None;
        buttonExport.TabIndex = 2;
        toolTip.SetToolTip(buttonExport, "Kontakt in Kontaktdatenbank einfügen");
        buttonExport.UseVisualStyleBackColor = true;
        buttonExport.Click += buttonExport_Click;
        // 
        // toolTip
        // 
        toolTip.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
        // 
        // ContactEditControl
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(tableLayoutPanel);
        Name = "ContactEditControl";
        Size = new System.Drawing.Size(99, 27);
        Load += AdvEditControl_Load;
        tableLayoutPanel.ResumeLayout(false);
        ResumeLayout(false);
    }

    #endregion
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private AvaButton buttonEdit;
    private AvaButton buttonImport;
    private AvaButton buttonExport;
    private System.Windows.Forms.ToolTip toolTip;
}
