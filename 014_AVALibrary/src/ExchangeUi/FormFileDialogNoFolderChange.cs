/*
 * Modal dialog that lists the files of one fixed folder for the chosen filter and returns a file
 * name in that folder. The constructor loads the first filter's files, and Load then binds the
 * filter combo box before subscribing to its changes. Selecting a list entry copies its name into
 * the text box, and Okay normalizes that name through the current filter before closing. In Open
 * mode the name row is hidden, and New and Delete appear.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.UiControls;
using static LanbeVio.UiControls.FormUtils;
using AVALibrary.Properties;
// ReSharper disable LocalizableElement

namespace AVALibrary.ExchangeUi;

public partial class FormFileDialogNoFolderChange : AvaForm
{
    private readonly Mode _mode;
    private readonly string _directory;
    private readonly List<FileFilter> _fileFilters;

    private FileFilter _currentFileFilter;
    private BindingList<FilePathListBox> _files;

    /// <summary>
    /// Gets the full path of the entered file name in the dialog's folder, or sets the entered file name.
    /// </summary>
    public string FilePath
    {
        // After Okay this combines the folder with the name that has already been normalized.
        get => Path.Combine(_directory, textBoxFile.Text);
        set => textBoxFile.Text = value;
    }

    public int FileCount => _files?.Count ?? 0;

    public FormFileDialogNoFolderChange(DataControl dc, string directory, List<FileFilter> fileFilters, Mode mode)
        : base(dc, null, false)
    {
        InitializeComponent();
        _directory = directory;
        _mode = mode;
        _fileFilters = fileFilters;
        _currentFileFilter = _fileFilters.FirstOrDefault();
        LoadFiles();
    }

    private void FormFileDialogNoFolderChange_Load(object sender, EventArgs e)
    {
        SetFormToMode();
        if (_mode == Mode.Open)
        {
            // Both buttons start hidden in the designer, so in Save mode they stay hidden.
            buttonNew.Visible = buttonDelete.Visible = true;
        }

        comboBoxExtension.DataSource = _fileFilters;

        comboBoxExtension.SelectedIndex = 0;

        // Subscribing only after the first selection is set keeps the binding from reloading the
        // files the constructor already loaded.
        comboBoxExtension.SelectedIndexChanged += ComboBoxExtensionOnSelectedIndexChanged;
    }

    private void ComboBoxExtensionOnSelectedIndexChanged(object sender, EventArgs e)
    {
        _currentFileFilter = comboBoxExtension.SelectedItem as FileFilter;
        LoadFiles();
    }

    private void LoadFiles()
    {
        try
        {
            // Detaching first means a failing directory read leaves the list empty instead of
            // showing the previous filter's files.
            listBoxFiles.DataSource = null;
            _files = _currentFileFilter.GetFilesFormDirectory(_directory);
            listBoxFiles.DataSource = _files;
        }
        catch (Exception ex)
        {
            FormUtils.ShowMessageBoxError(ex.Message);
        }
    }

    /// <summary>
    /// Helper method to set displayed texts for dialog modes.
    /// </summary>
    private void SetFormToMode()
    {
        switch (_mode)
        {
            case Mode.Save:
                Text = Resources.FormFileDialogNoFolderChange_TitleSave;
                buttonOkay.Text = Resources.FormFileDialogNoFolderChange_ButtonOkSave;
                break;

            case Mode.Open:
                Text = Resources.FormFileDialogNoFolderChange_TitleOpen;
                buttonOkay.Text = Resources.FormFileDialogNoFolderChange_ButtonOkOpen;

                tableLayoutPanelFile.Visible = false;

                // Hiding the panel alone would leave an auto-sized row; a zero absolute height
                // lets the list take the space.
                tableLayoutPanelMain.RowStyles[1].SizeType = SizeType.Absolute;
                tableLayoutPanelMain.RowStyles[1].Height = 0;
                break;
        }
    }

    private void buttonOkay_Click(object sender, EventArgs e)
    {
        // Normalizing first means the overwrite check compares the bare name with its extension,
        // e.g. "C:\data\a" in folder "C:\data" becomes "a.xml" for a ".xml" filter.
        textBoxFile.Text = FileFilter.SanitizeFileByFilter(_directory, textBoxFile.Text, _currentFileFilter);

        // Choosing Cancel on the overwrite question leaves the dialog open for another name.
        if (_mode == Mode.Save && listBoxFiles.Items.Contains(textBoxFile.Text) &&
            AvaMessageBox.Show(Resources.FormFileDialogNoFolderChange_QOverwriteExistingFile, ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
        {
            return;
        }

        DialogResult = DialogResult.OK;
        Close();
    }

    private void listBoxFiles_SelectedIndexChanged(object sender, EventArgs e)
    {
        UpdateListBoxSelection();
    }

    /// <summary>
    /// With no selection, the text box is cleared.
    /// </summary>
    private void UpdateListBoxSelection() => textBoxFile.Text = (listBoxFiles.SelectedItem as FilePathListBox)?.Name ?? "";

    private void buttonNew_Click(object sender, EventArgs e)
    {
        // Abort separates New from Okay and Cancel for the caller.
        DialogResult = DialogResult.Abort;
        Close();
    }

    private void listBoxFiles_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Delete)
        {
            // PerformClick only raises Click when the button can be selected, so in Save mode,
            // where the button is hidden, the key does nothing.
            buttonDelete.PerformClick();
        }
    }

    private void buttonDelete_Click(object sender, EventArgs e)
    {
        if (listBoxFiles.SelectedItem is not FilePathListBox fileListBoxItem)
        {
            return;
        }

        if (AvaMessageBox.Show(Resources.FormFileDialogNoFolderChange_QConfirmFileDeletion, ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel) == DialogResult.OK)
        {
            try
            {
                File.Delete(fileListBoxItem.Path);

                // The entry is removed only after the file itself was deleted, and the text box
                // then follows the list's new selection.
                _files.Remove(fileListBoxItem);
                UpdateListBoxSelection();
            }
            catch (Exception ex)
            {
                FormUtils.ShowMessageBoxError(ex.Message);
            }
        }
    }

    public enum Mode
    {
        Save,
        Open,
    }
}
