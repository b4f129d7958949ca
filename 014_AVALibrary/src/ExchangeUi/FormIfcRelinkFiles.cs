/*
 * A dialog lists IFC file paths, one grid row each, and lets the user pick a replacement file for
 * each row with a browse button. Rows are filled from the constructor's list when the form loads.
 * OK keeps each row whose picked file exists, stores it in ResolvedPaths under its old path, and
 * closes with DialogResult.OK. Cancel closes without filling ResolvedPaths, so callers read it
 * only after OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.UiControls;
using AVALibrary.Properties;

namespace AVALibrary.ExchangeUi;

public class FormIfcRelinkFiles : AvaForm
{
    /// <summary>
    /// Keys ignore case, so two rows whose old paths differ only in case share one entry, and the
    /// later row wins.
    /// </summary>
    public Dictionary<string, string> ResolvedPaths { get; } = new(StringComparer.OrdinalIgnoreCase);

    private readonly List<IfcFileInfoContainer> _missingFiles;
    private IContainer components;
    private Label labelInfo;
    private DataGridView gridFiles;
    private DataGridViewTextBoxColumn colOldPath;
    private DataGridViewTextBoxColumn colNewPath;
    private DataGridViewButtonColumn colBrowse;
    private FlowLayoutPanel panelBottom;
    private AvaButton buttonOk;
    private AvaButton buttonCancel;

    public FormIfcRelinkFiles(DataControl dc, List<IfcFileInfoContainer> missingFiles) : base(dc, null, false)
    {
        InitializeComponent();
        // The list is read only in OnLoad, so it has to be set before the form is shown.
        _missingFiles = missingFiles;
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        SetControl();
    }

    private void SetControl()
    {
        labelInfo.Text = Resources.FormIfcRelinkFiles_Info;
        foreach (var item in _missingFiles)
        {
            gridFiles.Rows.Add(item.FilePath, string.Empty);
        }
    }

    private void SaveControl()
    {
        ResolvedPaths.Clear();
        foreach (DataGridViewRow row in gridFiles.Rows)
        {
            var oldPath = row.Cells[colOldPath.Index].Value as string;
            var newPath = row.Cells[colNewPath.Index].Value as string;
            // Rows with no picked file, or whose picked file is gone by the time OK is pressed,
            // get no key.
            if (!string.IsNullOrEmpty(oldPath) && !string.IsNullOrEmpty(newPath) && File.Exists(newPath))
            {
                ResolvedPaths[oldPath] = newPath;
            }
        }
    }

    private void gridFiles_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
        // Header clicks give RowIndex -1, and clicks on the path columns are ignored.
        if (e.RowIndex < 0 || e.ColumnIndex != colBrowse.Index)
        {
            return;
        }

        BrowseForFile(e.RowIndex);
    }

    private void BrowseForFile(int rowIndex)
    {
        var currentPath = gridFiles.Rows[rowIndex].Cells[colOldPath.Index].Value as string;
        using var dlg = new OpenFileDialog
        {
            Title = Resources.FormIfcRelinkFiles_BrowseTitle,
            Filter = Resources.FormIfcRelinkFiles_FileFilter,
            FileName = Path.GetFileName(currentPath ?? string.Empty),
            InitialDirectory = GetDirectorySafe(currentPath)
        };

        if (dlg.ShowDialog(this) == DialogResult.OK)
        {
            // The new-path column is read-only, so this dialog is the only way a value gets into
            // it.
            gridFiles.Rows[rowIndex].Cells[colNewPath.Index].Value = dlg.FileName;
        }
    }

    private void buttonOk_Click(object sender, EventArgs e)
    {
        SaveControl();
        DialogResult = DialogResult.OK;
        Close();
    }

    private void buttonCancel_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
        Close();
    }

    private static string GetDirectorySafe(string path)
    {
        // Any exception from GetDirectoryName yields an empty string, so the file dialog opens in
        // its default folder.
        try
        {
            // For example, "C:\a\b.ifc" gives "C:\a", while a root such as "C:\" gives null and so
            // an empty string.
            return string.IsNullOrEmpty(path) ? string.Empty : Path.GetDirectoryName(path) ?? string.Empty;
        }
        catch
        {
            return string.Empty;
        }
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
        labelInfo = new Label();
        gridFiles = new DataGridView();
        colOldPath = new DataGridViewTextBoxColumn();
        colNewPath = new DataGridViewTextBoxColumn();
        colBrowse = new DataGridViewButtonColumn();
        panelBottom = new FlowLayoutPanel();
        buttonOk = new AvaButton();
        buttonCancel = new AvaButton();
        ((ISupportInitialize)gridFiles).BeginInit();
        panelBottom.SuspendLayout();
        SuspendLayout();
        // 
        // labelInfo
        // 
        labelInfo.AutoSize = false;
        labelInfo.Dock = DockStyle.Top;
        labelInfo.Height = 36;
        labelInfo.Name = "labelInfo";
        labelInfo.Padding = new Padding(6, 8, 6, 0);
        // 
        // gridFiles
        // 
        gridFiles.AllowUserToAddRows = false;
        gridFiles.AllowUserToDeleteRows = false;
        gridFiles.AllowUserToResizeRows = false;
        gridFiles.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        gridFiles.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        gridFiles.Columns.AddRange(new DataGridViewColumn[] { colOldPath, colNewPath, colBrowse });
        gridFiles.Dock = DockStyle.Fill;
        gridFiles.MultiSelect = false;
        gridFiles.Name = "gridFiles";
        gridFiles.RowHeadersVisible = false;
        gridFiles.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        gridFiles.CellContentClick += gridFiles_CellContentClick;
        // 
        // colOldPath
        // 
        colOldPath.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        colOldPath.FillWeight = 50F;
        colOldPath.HeaderText = "Fehlende Datei";
        colOldPath.Name = "colOldPath";
        colOldPath.ReadOnly = true;
        // 
        // colNewPath
        // 
        colNewPath.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        colNewPath.FillWeight = 40F;
        colNewPath.HeaderText = "Neue Datei";
        colNewPath.Name = "colNewPath";
        colNewPath.ReadOnly = true;
        // 
        // colBrowse
        // 
        colBrowse.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
        colBrowse.HeaderText = string.Empty;
        colBrowse.MinimumWidth = 90;
        colBrowse.Name = "colBrowse";
        colBrowse.Text = "Durchsuchen...";
        colBrowse.UseColumnTextForButtonValue = true;
        colBrowse.Width = 90;
        // 
        // panelBottom
        // 
        panelBottom.Controls.Add(buttonCancel);
        panelBottom.Controls.Add(buttonOk);
        panelBottom.Dock = DockStyle.Bottom;
        panelBottom.FlowDirection = FlowDirection.RightToLeft;
        panelBottom.Height = 42;
        panelBottom.Name = "panelBottom";
        panelBottom.Padding = new Padding(0, 6, 6, 0);
        panelBottom.WrapContents = false;
        // 
        // buttonCancel
        // 
        buttonCancel.Margin = new Padding(3, 2, 0, 0);
        buttonCancel.Name = "buttonCancel";
        buttonCancel.Text = "Abbrechen";
        buttonCancel.Click += buttonCancel_Click;
        // 
        // buttonOk
        // 
        buttonOk.Margin = new Padding(3, 2, 3, 0);
        buttonOk.Name = "buttonOk";
        buttonOk.Text = "OK";
        buttonOk.Click += buttonOk_Click;
        // 
        // FormIfcRelinkFiles
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(700, 420);
        Controls.Add(gridFiles);
        Controls.Add(panelBottom);
        Controls.Add(labelInfo);
        MinimumSize = new Size(500, 300);
        Name = "FormIfcRelinkFiles";
        Text = "Fehlende IFC-Dateien neu verknüpfen";
        ((ISupportInitialize)gridFiles).EndInit();
        panelBottom.ResumeLayout(false);
        ResumeLayout(false);
    }
}
