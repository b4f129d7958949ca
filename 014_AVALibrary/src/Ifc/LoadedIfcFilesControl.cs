/*
 * Shows the loaded IFC file name in a read-only text box, with a count of further files below it.
 * Clicks on its icon button are passed on to subscribers as ManageIfcFilesPressed. Callers push
 * the state in through SetDisplay, which rewrites both texts on each call. The constructor builds
 * the designer layout first, so the button exists before its image is registered.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LanbeVio.UiControls;
using AVALibrary.Properties;

namespace AVALibrary.Ifc;

/// <summary>
/// Provides a reusable control for managing and displaying the presence of the loaded IFC file.
/// </summary>
public class LoadedIfcFilesControl : AvaUserControl
{
  #region Constructors

  /// <summary>
  /// Constructor; Sets the design baseline for later dpi changes.
  /// </summary>
  public LoadedIfcFilesControl()
  {
    InitializeComponent();
    InitializeDpiAwareButtonImages();
    CaptureDesignerLayoutBaseline();
  }

  private void InitializeDpiAwareButtonImages()
  {
    buttonManageIfcFiles.ImageAlign = ContentAlignment.MiddleCenter;
    DpiLayout.RegisterDpiAwareButtonImage(buttonManageIfcFiles, new Size(16, 16));
  }

  #endregion

  #region Public members

  /// <summary>
  /// Display an IFC file and whether there are more files in the collection
  /// </summary>
  /// <param name="files">The collection with the IFC file(s).</param>
  /// <param name="activeIfcFile">The currently active ARIS-loaded IFC file (optional).</param>
  public void SetDisplay(List<string> files, string activeIfcFile = null)
  {
    // Cleared first so that neither the designer placeholder nor a count from a previous call
    // survives an empty or single-file list.
    labelAdditionalInfo.Text = "";
    if (files.Count == 0)
    {
      textBoxLoadedFile.Text = Resources.LoadedIfcFilesControl_DisplayNoFileLoaded;
      return;
    }

    // Prefer the currently active ARIS-loaded IFC file if provided
    textBoxLoadedFile.Text = !string.IsNullOrEmpty(activeIfcFile) ? activeIfcFile : files[0];
    // For example, three files give 2 as the format argument. The active file need not be in the
    // list, and the count does not change with which name is shown.
    if (files.Count > 1)
    {
      labelAdditionalInfo.Text =
        string.Format(Resources.LoadedIfcFilesControl_DisplayPlusXMore, files.Count - 1);
    }
  }

  #endregion

  #region Event Handlers

  private void buttonManageIfcFiles_Click(object sender, EventArgs e)
  {
    // This control is the sender. Nothing happens when no handler is attached.
    ManageIfcFilesPressed?.Invoke(this, EventArgs.Empty);
  }

  #endregion

  #region Events

  public event EventHandler ManageIfcFilesPressed;

  #endregion

  #region Designer

  private System.ComponentModel.IContainer components;
  private TableLayoutPanel tableLayoutPanel;
  private Label labelTitle;
  private AvaButton buttonManageIfcFiles;
  private AbisTextBox textBoxLoadedFile;
  private Label labelAdditionalInfo;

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
    tableLayoutPanel = new TableLayoutPanel();
    buttonManageIfcFiles = new AvaButton();
    textBoxLoadedFile = new AbisTextBox();
    labelTitle = new Label();
    labelAdditionalInfo = new Label();
    tableLayoutPanel.SuspendLayout();
    SuspendLayout();
    // 
    // tableLayoutPanel
    // 
    tableLayoutPanel.ColumnCount = 2;
    tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
    tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 42F));
    tableLayoutPanel.Controls.Add(buttonManageIfcFiles, 1, 1);
    tableLayoutPanel.Controls.Add(textBoxLoadedFile, 0, 1);
    tableLayoutPanel.Controls.Add(labelTitle, 0, 0);
    tableLayoutPanel.Controls.Add(labelAdditionalInfo, 0, 2);
    tableLayoutPanel.Dock = DockStyle.Fill;
    tableLayoutPanel.Location = new Point(0, 0);
    tableLayoutPanel.Margin = new Padding(0);
    tableLayoutPanel.MaximumSize = new Size(0, 0);
    tableLayoutPanel.MinimumSize = new Size(0, 0);
    tableLayoutPanel.Name = "tableLayoutPanel";
    tableLayoutPanel.RowCount = 3;
    tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 21F));
    tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
    tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 21F));
    tableLayoutPanel.Size = new Size(421, 72);
    tableLayoutPanel.TabIndex = 0;
    // 
    // buttonManageIfcFiles
    // 
    buttonManageIfcFiles.Image = Resources.OpenFile_16x16;
    buttonManageIfcFiles.Location = new Point(382, 24);
    buttonManageIfcFiles.Name = "buttonManageIfcFiles";
    buttonManageIfcFiles.Role = ButtonRole.Icon;
    buttonManageIfcFiles.TabIndex = 0;
    buttonManageIfcFiles.UseVisualStyleBackColor = true;
    buttonManageIfcFiles.Click += buttonManageIfcFiles_Click;
    // 
    // textBoxLoadedFile
    // 
    textBoxLoadedFile.Anchor = AnchorStyles.Left | AnchorStyles.Right;
    textBoxLoadedFile.Location = new Point(4, 24);
    textBoxLoadedFile.Margin = new Padding(3, 3, 3, 3);
    textBoxLoadedFile.Name = "textBoxLoadedFile";
    textBoxLoadedFile.ReadOnly = true;
    textBoxLoadedFile.TabIndex = 1;
    // 
    // labelTitle
    // 
    labelTitle.AutoSize = true;
    labelTitle.Dock = DockStyle.Fill;
    labelTitle.Location = new Point(4, 0);
    labelTitle.Margin = new Padding(3, 0, 3, 0);
    labelTitle.Name = "labelTitle";
    labelTitle.Size = new Size(371, 21);
    labelTitle.TabIndex = 2;
    labelTitle.Text = "IFC Datei(en):";
    labelTitle.TextAlign = ContentAlignment.BottomLeft;
    // 
    // labelAdditionalInfo
    // 
    labelAdditionalInfo.AutoSize = true;
    labelAdditionalInfo.Dock = DockStyle.Fill;
    labelAdditionalInfo.Location = new Point(4, 48);
    labelAdditionalInfo.Margin = new Padding(3, 0, 3, 0);
    labelAdditionalInfo.Name = "labelAdditionalInfo";
    labelAdditionalInfo.Size = new Size(371, 24);
    labelAdditionalInfo.TabIndex = 3;
    labelAdditionalInfo.Text = " + 2 weitere";
    labelAdditionalInfo.TextAlign = ContentAlignment.TopRight;
    // 
    // LoadedIfcFilesControl
    // 
    AutoScaleDimensions = new SizeF(7F, 17F);
    AutoScaleMode = AutoScaleMode.Font;
    Controls.Add(tableLayoutPanel);
    Font = new Font("Segoe UI", 9.5F);
    Margin = new Padding(4, 3, 4, 3);
    Name = "LoadedIfcFilesControl";
    Size = new Size(421, 72);
    tableLayoutPanel.ResumeLayout(false);
    tableLayoutPanel.PerformLayout();
    ResumeLayout(false);
  }

  #endregion
}
