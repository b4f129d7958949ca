using System.Data;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using LanbeVio.Config;
using LanbeVio.DataTypes.Contact;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics;

namespace LanbeVio.UiControls;

/// <summary>
/// Small helpers the screens share: messages, contacts in short form, pictures, grid rows,
/// file dialogs, the recent-projects menu and the inline banner.
/// </summary>
public static class FormUtils
{
    #region messages

    public static void ShowMessageBoxWarning(string text) =>
        AvaMessageBox.Show(text, ProductConfig.Instance.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

    public static void ShowMessageBoxError(string text) =>
        AvaMessageBox.Show(text, ProductConfig.Instance.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Error);

    public static void ShowMessageBoxInformation(string text) =>
        AvaMessageBox.Show(text, ProductConfig.Instance.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Information);

    /// <summary>
    /// A disabled control shows no tooltip; the tooltip is shown while the mouse is over the
    /// disabled control's place in its container.
    /// </summary>
    public static void ShowTooltipOnDisabledControl(Control container, Control control, ToolTip toolTip, string text) =>
        ShowTooltipOnDisabledControl(container, control, toolTip, () => text);

    /// <summary>
    /// As above; the text is asked for each time the tooltip would show, and an empty text shows none.
    /// </summary>
    public static void ShowTooltipOnDisabledControl(Control container, Control control, ToolTip toolTip, Func<string> text)
    {
        Control shownOn = null;
        container.MouseMove += (_, e) =>
        {
            var over = !control.Enabled && control.Visible && control.Bounds.Contains(e.Location);
            if (over && shownOn == null && !string.IsNullOrEmpty(text()))
            {
                toolTip.Show(text(), container, control.Left, control.Bottom);
                shownOn = control;
            }
            else if (!over && shownOn != null)
            {
                toolTip.Hide(container);
                shownOn = null;
            }
        };
        container.MouseLeave += (_, _) =>
        {
            toolTip.Hide(container);
            shownOn = null;
        };
    }

    /// <summary>
    /// Locks the form while it loads or saves and shows the state in its status strip.
    /// </summary>
    public static void SetFormLoadingState(Form form, bool loading, ToolStripItem statusLabel, ToolStripProgressBar progressBar, string text = "")
    {
        foreach (Control c in form.Controls)
            if (c is not StatusStrip) c.Enabled = !loading;
        form.UseWaitCursor = loading;
        if (statusLabel != null) statusLabel.Text = loading ? text : "";
        if (progressBar != null)
        {
            progressBar.Style = loading ? ProgressBarStyle.Marquee : ProgressBarStyle.Blocks;
            progressBar.Visible = loading;
        }
    }

    public static void HighlightTextbox(TextBoxBase textBox, bool success, bool highlightSuccess = true)
    {
        textBox.BackColor = !success ? Color.MistyRose : highlightSuccess ? Color.Honeydew : SystemColors.Window;
    }

    #endregion

    #region contacts

    /// <summary>Company and person in one line, as the short contact boxes show them.</summary>
    public static string GetShortContact(ContactInfo company, ContactInfo person)
    {
        var parts = new List<string>();
        if (!string.IsNullOrWhiteSpace(company?.FirmenName)) parts.Add(company.FirmenName.Trim());
        var name = person is ContactInfoPerson p ? p.FullName : person?.PersonName;
        if (!string.IsNullOrWhiteSpace(name)) parts.Add(name.Trim());
        return string.Join(", ", parts);
    }

    /// <summary>
    /// Reads a short contact back: the part before the first comma is the company, the rest the person.
    /// </summary>
    public static void SaveShortContact(string text, ContactInfo company, ContactInfo person)
    {
        var idx = (text ?? "").IndexOf(',');
        var firm = idx < 0 ? (text ?? "").Trim() : text.Substring(0, idx).Trim();
        var rest = idx < 0 ? "" : text.Substring(idx + 1).Trim();
        if (company != null) company.FirmenName = firm;
        if (person != null)
        {
            var space = rest.LastIndexOf(' ');
            person.Vorname = space < 0 ? "" : rest.Substring(0, space).Trim();
            person.Nachname = space < 0 ? rest : rest.Substring(space + 1).Trim();
        }
    }

    public static string GetPhone(ContactInfo company, ContactInfo person)
    {
        var p = person?.Adressdaten?.TelefonNummer;
        return string.IsNullOrWhiteSpace(p) ? company?.Adressdaten?.TelefonNummer ?? "" : p;
    }

    public static string GetEmail(ContactInfo company, ContactInfo person)
    {
        var e = person?.Adressdaten?.EmailAdresse;
        return string.IsNullOrWhiteSpace(e) ? company?.Adressdaten?.EmailAdresse ?? "" : e;
    }

    #endregion

    #region pictures

    public static byte[] ImageToByteArray(Image image)
    {
        if (image == null) return null;
        using var ms = new MemoryStream();
        image.Save(ms, ImageFormat.Png);
        return ms.ToArray();
    }

    public static Image ByteArrayToImage(byte[] bytes, AvaError ae)
    {
        try
        {
            return ConvertUtils.ByteArrayToImage(bytes);
        }
        catch (Exception e)
        {
            ae?.OnError(e, "", true);
            return null;
        }
    }

    /// <summary>
    /// The picture scaled by the factors; <paramref name="padding"/> pixels stay free around it.
    /// </summary>
    public static Image ScaleImage(Image image, int padding, float scaleX, float scaleY)
    {
        if (image == null) return null;
        var w = Math.Max(1, (int)Math.Round(image.Width * scaleX) + 2 * padding);
        var h = Math.Max(1, (int)Math.Round(image.Height * scaleY) + 2 * padding);
        var bmp = new Bitmap(w, h);
        using var g = Graphics.FromImage(bmp);
        g.InterpolationMode = InterpolationMode.HighQualityBicubic;
        g.DrawImage(image, padding, padding, w - 2 * padding, h - 2 * padding);
        return bmp;
    }

    public static void SetDialogToAllAvailableImageTypes(FileDialog dialog)
    {
        var codecs = ImageCodecInfo.GetImageEncoders();
        var all = string.Join(";", codecs.Select(c => c.FilenameExtension));
        dialog.Filter = "Alle Bilddateien|" + all + "|" +
                        string.Join("|", codecs.Select(c => c.FormatDescription + "|" + c.FilenameExtension));
        dialog.FilterIndex = 1;
    }

    #endregion

    #region grids, trees, menus

    public static DataRow DataRowFromDataGridViewRow(DataGridViewRow row)
    {
        return (row?.DataBoundItem as DataRowView)?.Row;
    }

    public static string GetSafeCellStringValue(DataGridView dgv, string columnName, int rowIndex)
    {
        if (rowIndex < 0 || rowIndex >= dgv.Rows.Count || !dgv.Columns.Contains(columnName)) return "";
        return dgv.Rows[rowIndex].Cells[columnName].Value?.ToString() ?? "";
    }

    /// <summary>
    /// Selects the row whose column <paramref name="columnName"/> holds the value of the data row.
    /// </summary>
    public static void MoveToLastInsertedPos(DataGridView dgv, DataRow dr, string columnName)
    {
        if (dr == null || !dgv.Columns.Contains(columnName)) return;
        var value = dr[columnName]?.ToString();
        foreach (DataGridViewRow row in dgv.Rows)
        {
            if (row.Cells[columnName].Value?.ToString() != value) continue;
            var cell = row.Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
            if (cell != null) dgv.CurrentCell = cell;
            return;
        }
    }

    public static DataGridViewCheckBoxCell CreateCheckBoxCell(DataGridViewRow row, string columnName, bool value, DataGridViewContentAlignment alignment, bool enabled)
    {
        var cell = new DataGridViewCheckBoxCell { Value = value };
        cell.Style.Alignment = alignment;
        if (row.DataGridView != null && row.DataGridView.Columns.Contains(columnName))
        {
            var old = row.Cells[columnName];
            row.Cells[row.DataGridView.Columns[columnName].Index] = cell;
            // Mono's cell setter inserts the new cell before the old one instead of replacing it.
            if (row.Cells.Contains(old))
                row.Cells.Remove(old);
        }
        cell.ReadOnly = !enabled;
        return cell;
    }

    public static List<TreeNode> GetAllNodesOfTreeView(TreeView treeView)
    {
        var result = new List<TreeNode>();
        void Walk(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                result.Add(n);
                Walk(n.Nodes);
            }
        }
        Walk(treeView.Nodes);
        return result;
    }

    /// <summary>
    /// Removes the menu items between the two separators.
    /// </summary>
    public static void RemoveItemsFromMenu(ToolStripMenuItem menu, ToolStripItem from, ToolStripItem to)
    {
        var start = menu.DropDownItems.IndexOf(from);
        var end = menu.DropDownItems.IndexOf(to);
        if (start < 0 || end < 0) return;
        for (var i = end - 1; i > start; i--) menu.DropDownItems.RemoveAt(i);
    }

    /// <summary>
    /// Lists the recent projects of the given file type between the two separators of the menu.
    /// </summary>
    public static void AddRecentProjectsToMenu(MachineConfig config, ToolStripMenuItem menu, ToolStripItem from, EventHandler onClick,
        int count, LogicProjectIndex.FileType fileType, ToolStripItem to = null)
    {
        var start = menu.DropDownItems.IndexOf(from);
        if (start < 0) return;
        var entries = config.RecentProjects
            .Where(p => fileType == LogicProjectIndex.FileType.All || p.FileTypes.Contains(fileType))
            .OrderByDescending(p => p.LastOpenedDate)
            .Take(count)
            .ToList();
        var i = 1;
        foreach (var entry in entries)
        {
            var item = new ToolStripMenuItem(entry.Id.ToString()) { Tag = entry };
            item.Click += onClick;
            menu.DropDownItems.Insert(start + i, item);
            i++;
        }
    }

    public static void SetAutoCompleteTextbox(TextBox textBox, IEnumerable<string> values)
    {
        var source = new AutoCompleteStringCollection();
        if (values != null) source.AddRange(values.ToArray());
        textBox.AutoCompleteCustomSource = source;
        textBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
        textBox.AutoCompleteMode = values == null ? AutoCompleteMode.None : AutoCompleteMode.SuggestAppend;
    }

    public static string NameFromProgramModule(ProgramModule module) => module switch
    {
        ProgramModule.Ausschreibung => "Ausschreibung",
        ProgramModule.Anbotlegung => "Angebotslegung",
        ProgramModule.Kalkulation => "Kalkulation",
        ProgramModule.Angebotspruefung => "Angebotsprüfung",
        ProgramModule.Kostenschaetzung => "Kostenschätzung",
        ProgramModule.Abrechnung => "Abrechnung",
        ProgramModule.Mengenberechnung => "Mengenberechnung",
        ProgramModule.Baukoordination => "Baukoordination",
        ProgramModule.Kostenkontrolle => "Kostenkontrolle",
        _ => module.ToString()
    };

    #endregion

    #region exchange file dialogs

    /// <summary>Sets the dialog up for an LV file in the exchange format of the import.</summary>
    public static void SetFileDialogLvToNorm(FileDialog dialog, string title, FileOperations.Dtr.ImportParams ip) =>
        SetFileDialogToNorm(dialog, title, ip?.FileFormat ?? DataTypes.Project.Export.DataExchangeFileFormat.None);

    /// <summary>Sets the dialog up for an invoice file in the exchange format of the export.</summary>
    public static void SetFileDialogReToNorm(FileDialog dialog, string title, Config.Settings.ExportParams ep) =>
        SetFileDialogToNorm(dialog, title, ep?.FileFormat ?? DataTypes.Project.Export.DataExchangeFileFormat.None);

    private static void SetFileDialogToNorm(FileDialog dialog, string title, DataTypes.Project.Export.DataExchangeFileFormat format)
    {
        dialog.Title = title;
        dialog.FileName = "";
        dialog.Filter = format switch
        {
            DataTypes.Project.Export.DataExchangeFileFormat.A2063 => "ÖNORM A 2063 (*.onlv)|*.onlv",
            DataTypes.Project.Export.DataExchangeFileFormat.B2063 => "ÖNORM B 2063 (*.dtn;*.dtr)|*.dtn;*.dtr",
            DataTypes.Project.Export.DataExchangeFileFormat.Excel or DataTypes.Project.Export.DataExchangeFileFormat.AbisExcel => "Excel (*.xlsx)|*.xlsx",
            DataTypes.Project.Export.DataExchangeFileFormat.GaebXml => "GAEB XML (*.x8*)|*.x8*",
            DataTypes.Project.Export.DataExchangeFileFormat.Gaeb2000 => "GAEB 2000 (*.p8*)|*.p8*",
            DataTypes.Project.Export.DataExchangeFileFormat.Gaeb90 => "GAEB 90 (*.d8*)|*.d8*",
            _ => "Alle Dateien (*.*)|*.*"
        };
        dialog.FilterIndex = 1;
    }

    /// <summary>
    /// Asks whether the dialog's folder becomes the project's standard path for data exchange.
    /// </summary>
    public static void TakeDtrPathAsStandard(ProjectConfig config, FileDialog dialog)
    {
        var folder = Path.GetDirectoryName(dialog.FileName);
        if (string.IsNullOrEmpty(folder) || (config.StandardDtrOutputLocation == Config.Datatypes.PrintEnums.StandardOutputPath.Custom && config.CustomDtrOutputPath == folder))
            return;
        if (AvaMessageBox.Show(Properties.Resources.FormUtils_TakeDtrPathAsStandard, ProductConfig.Instance.ProgramName,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            return;
        config.StandardDtrOutputLocation = Config.Datatypes.PrintEnums.StandardOutputPath.Custom;
        config.CustomDtrOutputPath = folder;
    }

    #endregion

    #region inline banner

    public const int InlineBannerLogicalHeight = 28;
    private const string InlineBannerName = "panelInlineBanner";

    /// <summary>
    /// A yellow strip with a text and a link that runs <paramref name="onClick"/>; hidden until shown.
    /// </summary>
    public static Panel CreateInlineBanner(string linkText, EventHandler onClick)
    {
        var panel = new Panel { Name = InlineBannerName, Dock = DockStyle.Top, Height = ScaleLogical(InlineBannerLogicalHeight), BackColor = Color.LightYellow, Visible = false };
        var link = new LinkLabel { Text = linkText, AutoSize = true, Dock = DockStyle.Right, Padding = new Padding(4) };
        link.LinkClicked += (s, e) => onClick?.Invoke(s, e);
        var label = new Label { AutoSize = false, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, Padding = new Padding(4, 0, 0, 0) };
        panel.Controls.Add(label);
        panel.Controls.Add(link);
        return panel;
    }

    public static void ShowInlineBanner(Panel banner, string text)
    {
        var label = banner.Controls.OfType<Label>().FirstOrDefault(l => l is not LinkLabel);
        if (label != null) label.Text = text;
        var show = !string.IsNullOrEmpty(text);
        // The form grows by the banner's height while it shows it, so its content keeps its area.
        if (show != banner.Visible && banner.FindForm() is { } form) form.Height += show ? banner.Height : -banner.Height;
        banner.Visible = show;
    }

    public static void SetInlineBannerHeightAfterDpiScale(Panel banner, int height) => banner.Height = height;

    /// <summary>Height the form grows by while it shows a banner; 0 for a form that shows none.</summary>
    public static int GetInlineBannerFormExpansionHeight(Form form) =>
        form.Controls.Find(InlineBannerName, true).FirstOrDefault(c => c.Visible)?.Height ?? 0;

    #endregion

    /// <summary>Logical (96 dpi) pixels in pixels of the screen.</summary>
    private static int ScaleLogical(int logicalPixels)
    {
        using var g = Graphics.FromHwnd(IntPtr.Zero);
        return (int)Math.Round(logicalPixels * g.DpiY / 96f);
    }
}
