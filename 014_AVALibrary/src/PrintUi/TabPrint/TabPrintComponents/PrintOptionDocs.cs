/*
 * Lets the user keep a list of document paths to print, plus a checkbox that turns the feature on.
 * SetControl loads both from a DruckParamsPosition into a BindingList bound to the list box, the
 * add and remove handlers edit that list, and SaveControl writes both back. Adding offers a
 * context menu of .docx files from the docs folder, or an open-file dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using LanbeVio.AvaText.Documents;
using LanbeVio.Config.Output;
using LanbeVio.UiControls;
using static LanbeVio.UiControls.FormUtils;
using AVALibrary.Properties;

namespace AVALibrary.PrintUi.TabPrint.TabPrintComponents;

public partial class PrintOptionDocs : AvaUserControl
{
    /// <summary>
    /// Data source of listBoxDocs, so adds and removes here show in the list box directly; only
    /// SetControl assigns it.
    /// </summary>
    private BindingList<FilePathListBox> _lbItems = null!;
    private ContextMenuStrip _cms = null!;
    private string _projectPath = null!;
    private string _docsPath = null!;

    public PrintOptionDocs()
    {
        InitializeComponent();
    }

    /// <summary>
    /// projectPath seeds the file dialog and docsPath is scanned for menu entries; both are stored
    /// even when dp is not a DruckParamsPosition, which leaves the list and checkbox untouched.
    /// </summary>
    public void SetControl(string projectPath, string docsPath, DruckParams dp)
    {
        _projectPath = projectPath;
        _docsPath = docsPath;
        if (dp is not DruckParamsPosition dpp)
            return;

        checkBoxPrintDocs.Checked = dpp.PrintDocuments;
        _lbItems = FilePathListBox.InitFromArray(dpp.Documents.ToArray(), true);
        listBoxDocs.DataSource = _lbItems;
    }

    /// <summary>
    /// Expects SetControl to have run with a DruckParamsPosition so _lbItems is set; paths are
    /// saved in list-box order.
    /// </summary>
    public void SaveControl(DruckParams dp)
    {
        if (dp is not DruckParamsPosition dpp)
            return;

        dpp.PrintDocuments = checkBoxPrintDocs.Checked;
        dpp.Documents = _lbItems.Select(x => x.Path).ToList();
    }

    private void buttonDocsAdd_Click(object sender, EventArgs e)
    {
        var docs = GetDocs();
        // With no documents in the folder the menu would hold only fixed items, so the file dialog
        // opens at once.
        if (docs.Count == 0)
        {
            MenuChooseOnClick(sender, e);
            return;
        }

        _cms = new ContextMenuStrip();

        var menuChoose = new ToolStripMenuItem("Datei auswählen...");
        menuChoose.Click += MenuChooseOnClick;
        _cms.Items.Add(menuChoose);
        _cms.Items.Add(new ToolStripSeparator());

        foreach (var doc in docs)
        {
            var menuItem = new ToolStripMenuItem(doc);
            menuItem.Click += MenuOnClick;
            _cms.Items.Add(menuItem);
        }

        _cms.Items.Add(new ToolStripSeparator());

        var menuClose = new ToolStripMenuItem("Schließen");
        menuClose.Click += MenuCloseOnClick;
        _cms.Items.Add(menuClose);

        // If the menu would reach past the primary screen's working-area height it opens above the
        // button; e.g. Y 900 plus a 200-pixel menu is 1100, over a 1040 area, so it opens upward.
        var screen = buttonDocsAdd.PointToScreen(new Point(buttonDocsAdd.Left, buttonDocsAdd.Bottom));
        if (screen.Y + _cms.Size.Height > Screen.PrimaryScreen!.WorkingArea.Height)
            _cms.Show(buttonDocsAdd, new Point(0, -_cms.Size.Height));
        else
            _cms.Show(buttonDocsAdd, new Point(0, buttonDocsAdd.Height));
    }

    private void buttonDocsRemove_Click(object sender, EventArgs e)
    {
        // Does nothing when no entry is selected.
        if (listBoxDocs.SelectedItem is not FilePathListBox lister)
            return;

        _lbItems.Remove(lister);
    }

    private void MenuCloseOnClick(object? sender, EventArgs e)
    {
        _cms?.Close();
    }

    private void MenuChooseOnClick(object? sender, EventArgs e)
    {
        var fileDialog = new OpenFileDialog
        {
            InitialDirectory = _projectPath,
            Filter = $"{Resources.FilterDocx}|{Resources.FilterPdf}"
        };

        if (fileDialog.ShowDialog() != DialogResult.OK) return;

        // Paths are appended without a duplicate check, so one file can appear twice.
        _lbItems.Add(new FilePathListBox(fileDialog.FileName));
    }

    private void MenuOnClick(object? sender, EventArgs e)
    {
        if (sender is not ToolStripMenuItem menuItem)
            return;

        // Menu text is the name without extension from GetDocs, so the path is rebuilt, e.g. Intro
        // becomes Intro.docx in _docsPath.
        _lbItems.Add(new FilePathListBox(Path.Combine(_docsPath, $"{menuItem.Text}.docx")));
    }

    private List<string> GetDocs()
    {
        var result = new List<string>();
        // Missing folder gives an empty list; on any exception the message is shown and the names
        // gathered so far are returned.
        try
        {
            if (!Directory.Exists(_docsPath))
                return result;

            var files = Directory.GetFiles(_docsPath, "*.docx").Where(RichTextDocumentHandler.IsStandaloneDocument);
            foreach (var file in files)
            {
                result.Add(Path.GetFileNameWithoutExtension(file));
            }
        }
        catch (Exception ex)
        {
            FormUtils.ShowMessageBoxError(ex.Message);
        }

        return result;
    }

    private void checkBoxPrintDocs_CheckedChanged(object sender, EventArgs e)
    {
        // The list and both buttons start disabled and follow the checkbox from here on.
        listBoxDocs.Enabled = buttonDocsAdd.Enabled = buttonDocsRemove.Enabled = checkBoxPrintDocs.Checked;
    }
}
