using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;
using LanbeVio.Logics.Ifc.Import;
using LanbeVio.UiControls;

#pragma warning disable CA1861

namespace AVALibrary.Selectors.Ifc;

public class SelectorDetailsIfcAvaRulProfile : SelectorDetailsControl<AvaRuleFile>
{
  private readonly DataControl            _dc;
  private readonly AvaRulFileCollection _avaRulFiles;
  private readonly ElementManager _em;

  private IContainer       components;
  private TableLayoutPanel tableLayoutPanel1;
  private AvaButton        buttonImport;
  private OpenFileDialog   openFileDialog;
  private AvaButton        buttonGraphicalDefinition;

  public Dictionary<string, EntityMapping> Map { get; set; }
  public event EventHandler<EventArgsTyped<AvaRuleFile>> FileImported;
  public event EventHandler<GraphicalEventArgs> GraphicalDef;
  public SelectorDetailsIfcAvaRulProfile(DataControl dc, AvaRulFileCollection avaRulWork)
  {
    _dc           = dc;
    _em           = dc.Em;
    _avaRulFiles  =  avaRulWork;
    InitializeComponent();
  }

  protected override void SetControlsEnabled(bool set)
  {
    Enabled = true;
  }

  private void buttonImport_Click(object sender, EventArgs e)
  {
    AvaError ae = new AvaError("Profildatei importieren");

    openFileDialog.Filter = Properties.Resources.AvaRul_FileFilter;
    openFileDialog.InitialDirectory = _dc.ConfigSys.Path3dMassen;

    if (openFileDialog.ShowDialog() == DialogResult.Cancel)
      return;

    AvaRuleFile newavaRulfile = new AvaRuleFile(Path.GetFileNameWithoutExtension(openFileDialog.FileName));
    ValidationError user = LanbeVio.Logics.Validator.Validator.CheckAvaRulFileBezeichnung(newavaRulfile.Name, _dc.Em.AvaRulFiles, "AVARUL-Datei laden: ");
    if (!user.IsEmpty())
      ae.OnError(user);

    if (ae.IsSuccessful(false))
    {
      try
      {
        // neuer Name ist Prüflight OK // jetzt laden
        _em.ImportAvaRulFile(ref newavaRulfile, openFileDialog.FileName, ae);
        if (ae.IsSuccessful(false))
          _avaRulFiles.Add(newavaRulfile);
      }
      catch (ArgumentException ex)
      {
        ae.OnError(openFileDialog.FileName, ErrorType.Error, ex.Message);
      }
    }

    if (ae.ShowReportConfirmationOrError(_dc, "IFC-Import-Schemadatei erfolgreich eingelesen!", "Beim Einlesen der IFC-Import-Schemadatei traten Fehler auf!"))
    {
      IsDirty = true;

      FileImported?.Invoke(this, new EventArgsTyped<AvaRuleFile>(newavaRulfile));
    }
  }

  private void buttonGraphicalDefinition_Click(object sender, EventArgs e)
  {
    GraphicalEventArgs g = new GraphicalEventArgs(_avaRulFiles, this.Map);

    // info to parent
    GraphicalDef?.Invoke(this, g);
  }

  #region Vom Komponenten-Designer generierter Code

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

  /// <summary> 
  /// Erforderliche Methode für die Designerunterstützung.
  /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
  /// </summary>
  private void InitializeComponent()
  {
    this.openFileDialog = new OpenFileDialog();
    this.tableLayoutPanel1 = new TableLayoutPanel();
    this.buttonImport = new AvaButton();
    this.buttonGraphicalDefinition = new AvaButton();
    this.tableLayoutPanel1.SuspendLayout();
    this.SuspendLayout();
    // 
    // tableLayoutPanel1
    // 
    this.tableLayoutPanel1.ColumnCount = 1;
    this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
    this.tableLayoutPanel1.Controls.Add(this.buttonImport, 0, 0);
    this.tableLayoutPanel1.Controls.Add(this.buttonGraphicalDefinition, 0, 1);
    this.tableLayoutPanel1.Dock = DockStyle.Fill;
    this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
    this.tableLayoutPanel1.Name = "tableLayoutPanel1";
    this.tableLayoutPanel1.RowCount = 2;
    this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
    this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
    this.tableLayoutPanel1.Size = new System.Drawing.Size(106, 237);
    this.tableLayoutPanel1.TabIndex = 22;
    // 
    // buttonImport
    // 
    this.buttonImport.Location = new System.Drawing.Point(3, 3);
    this.buttonImport.Name = "buttonImport";
    this.buttonImport.TabIndex = 30;
    this.buttonImport.Text = "Importieren";
    this.buttonImport.UseVisualStyleBackColor = true;
    this.buttonImport.Click += new EventHandler(this.buttonImport_Click);
    // 
    // buttonGraphicalDefinition
    // 
    this.buttonGraphicalDefinition.Location = new System.Drawing.Point(3, 32);
    this.buttonGraphicalDefinition.Name = "buttonGraphicalDefinition";
    this.buttonGraphicalDefinition.Role = ButtonRole.Action;
    this.buttonGraphicalDefinition.TabIndex = 31;
    this.buttonGraphicalDefinition.Text = "Graph. Definition";
    this.buttonGraphicalDefinition.UseVisualStyleBackColor = true;
    this.buttonGraphicalDefinition.Click += new EventHandler(this.buttonGraphicalDefinition_Click);
    // 
    // SelectorDetailsIfcAvaRulProfile
    //
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = AutoScaleMode.Font;
    this.Controls.Add(this.tableLayoutPanel1);
    this.Margin = new Padding(0);
    this.Name = "SelectorDetailsIfcAvaRulProfile";
    this.Size = new System.Drawing.Size(106, 237);
    this.tableLayoutPanel1.ResumeLayout(false);
    this.ResumeLayout(false);

  }

  #endregion
}

public class GraphicalEventArgs : EventArgs
{
  public AvaRulFileCollection AvaRulFiles;

  public Dictionary<string, EntityMapping> Map;
    
  public GraphicalEventArgs (AvaRulFileCollection files, Dictionary<string, EntityMapping> map)
  {
    AvaRulFiles = files;

    Map = map;
  }
}
