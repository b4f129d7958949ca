/*
 * Hosts a WinForms panel where IFC model content is loaded, browsed, filtered and checked, and
 * where element entries are created from that selection for the Leistungsbuch picked in the
 * selector. InitControl must run first: it loads the elements, stores the shared DataControl and
 * wires the selector, the parameter filter and the content browser together; every handler
 * afterwards reads _dc. Menu items and buttons mostly go through RunCommand, which dispatches to
 * dialog-driven operations. After operations that change loaded files or elements, SetControl
 * redraws the browser and the loaded-file list, and ElementUpdated or LbUpdated tell the host. The
 * template combo box is refilled whenever the Leistungsbuch, the primary folder or the browser's
 * current element changes. Two flags stop handlers from reacting to changes the code makes itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Project;
using LanbeVio.FileOperations.Internal.Elements;
using LanbeVio.Logics;
using LanbeVio.Logics.Ifc;
using LanbeVio.UiControls;
using AVALibrary.ExchangeUi;
using AVALibrary.Ifc;
using AVALibrary.LbUi;
using AVALibrary.Selectors.Ifc;
using AVAUI.Properties;

namespace AVAUI.Elemente
{
    /// <summary>
    /// User control combining the menu, the Leistungsbuch selector, the folder and template
    /// pickers, the loaded-file list, the parameter filter and the IFC content browser in one table
    /// layout.
    /// </summary>
    public class MassenberechnungsControl : AvaUserControl
    {
        /// <summary>
        /// Commands that RunCommand maps one-to-one onto a case. Selecting by IDs, the AvaRul
        /// dialog, IDS import and export and the two display options are handled directly in their
        /// click handlers instead.
        /// </summary>
        public enum MassenberechnungCommands
        {
            OpenIfcFile,
            OpenIfcFileManager,
            RefreshIfcFiles,
            UnloadAllIfcFiles,
            DeselectAll,
            SelectAll,
            SelectAllKnown,
            SelectInvert,
            CreateElement,
            CreateElementMulti,
            ExportExcel,
            ImportProjectData
        }

        /// <summary>
        /// Unscaled pixel width of the first column of the top table, matching the designer value
        /// of 115; ApplyCustomDpiLayout scales it.
        /// </summary>
        private const int SelectorColumnWidth = 115;
        /// <summary>
        /// Unscaled height of the third row of the top table, which holds the template label.
        /// </summary>
        private const int LabelRowHeight = 20;
        /// <summary>
        /// Unscaled height of the thin spacer row at the bottom of the top table.
        /// </summary>
        private const int BottomSectionInset = 3;

        /// <summary>
        /// Width of one command button cell, taken from the shared layout helper and used for both
        /// button columns of the top table.
        /// </summary>
        private static readonly int ExtraWideCommandCellWidth =
            AvaLayout.GetButtonCellWidth(ButtonRole.Command);
        private static readonly int TopSectionHeight = 113;
        /// <summary>
        /// Left column width is the selector column plus two button columns; with the designer's
        /// 186-pixel button columns this gives 115 + 2 × 186 = 487, the value InitializeComponent
        /// sets.
        /// </summary>
        private static readonly int LeftSectionWidth = SelectorColumnWidth + ExtraWideCommandCellWidth * 2;

        /// <summary>
        /// The getter returns "" for the root entry or an empty box, so callers treat "" as the
        /// root folder. The setter writes the combo text as given.
        /// </summary>
        private string PrimaryElementSubDirectory
        {
            get
            {
                return GetSelectedPrimaryElementDirectory();
            }

            set
            {
                comboBoxPrimaryElementDirectory.Text = value;
            }
        }

        /// <summary>
        /// Shared data control set in InitControl; it provides the element manager, both configs
        /// and the project.
        /// </summary>
        private DataControl _dc;
        /// <summary>
        /// Project captured once in InitControl and passed to the IFC dialogs and to element
        /// creation.
        /// </summary>
        private LvProjectData _project;
        /// <summary>
        /// True only while UpdateLb pushes a Leistungsbuch in from outside, so the resulting
        /// ValueChanged does not raise LbUpdated back to the host.
        /// </summary>
        private bool _suspendLbUpdate;
        /// <summary>
        /// True during InitControl, so setting the option check marks from the config does not
        /// write them straight back.
        /// </summary>
        private bool _controlIsLoading;

        private AvaStatusLabel _statusLabel;

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel;
        private LbSelector lbSelector;
        private Label labelDefaultFolder;
        private TableLayoutPanel tableLayoutPanelTop;
        private ElementParamFilterControl elementParamFilterControl;
        private AvaButton buttonMultiCreate;
        private AvaComboBox comboBoxElementTemplates;
        private AvaButton buttonCreate;
        private LoadedIfcFilesControl loadedIfcFilesControl;
        private Label label1;
        private BackgroundWorker backgroundWorker1;
        private AvaComboBox comboBoxPrimaryElementDirectory;
        private IfcContentBrowser ifcContentBrowser;
        private AvaMenuStrip menuStrip;
        private ToolStripMenuItem dateiToolStripMenuItem;
        private ToolStripMenuItem tsmiDateiOpenIfcFile;
        private ToolStripMenuItem tsmiDateiManageIfcFiles;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem tsmiDateiUnloadAllIfcFiles;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem tsmiDateiIfcReferenceUpdate;
        private ToolStripMenuItem auswahlToolStripMenuItem;
        private ToolStripMenuItem tsmiAuswahlSelectAll;
        private ToolStripMenuItem tsmiAuswahlSelectIds;
        private ToolStripMenuItem tsmiAuswahlSelectKnownElements;
        private ToolStripMenuItem tsmiAuswahlInvertSelection;
        private ToolStripMenuItem tsmiDatenaustausch;
        private ToolStripMenuItem tsmiDatenaustauschExportExcel;
        private ToolStripMenuItem tsmiDateiManageAvaRulFiles;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem tsmiAuswahlAufheben;
        private ToolStripMenuItem tsmiProjektdaten;
        private ToolStripMenuItem tsmiDateiTranslateIfcProperties;
        private ToolStripMenuItem tsmiDateiIfcGuidOverUniversalGuid;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem menuDatenaustauschIdsImport;
        private ToolStripMenuItem menuDatenaustauschIdsExport;
        private OpenFileDialog openFileDialogIds;
        private SaveFileDialog saveFileDialogIds;

        /// <summary>
        /// Raised after an element is created or changed, and with a null element after bulk
        /// creation or a reference refresh.
        /// </summary>
        public event EventHandler<EventArgsTyped<Element>> ElementUpdated;

        /// <summary>
        /// Raised when the Leistungsbuch selection changes, except during UpdateLb.
        /// </summary>
        public event EventHandler LbUpdated;

        /// <summary>
        /// The CAD link bar wraps the designer's menu strip and uses the browser's link status.
        /// SendToBack places it first in the docking order, so it takes the top edge and the
        /// fill-docked table gets the rest. The baseline capture runs after the bar is added, so
        /// every control already exists.
        /// </summary>
        public MassenberechnungsControl()
        {
            InitializeComponent();
            var menuBar = new CadLinkMenuBar(menuStrip, ifcContentBrowser.EnsureCadLinkStatus())
            {
                Name = "cadLinkMenuBar",
                Dock = DockStyle.Top
            };
            Controls.Add(menuBar);
            menuBar.SendToBack();
            CaptureDesignerLayoutBaseline();
        }

        /// <summary>
        /// Replaces designer pixel sizes with DPI-scaled values of the constants. Top-table rows
        /// get 30, 30, 20, 30 and 3, the designer heights; only the listed column and row styles
        /// are touched.
        /// </summary>
        protected override void ApplyCustomDpiLayout()
        {
            tableLayoutPanel.ColumnStyles[0].Width = DpiLayout.ScaleWidth(LeftSectionWidth);
            tableLayoutPanel.RowStyles[0].Height = DpiLayout.ScaleHeight(TopSectionHeight);

            tableLayoutPanelTop.ColumnStyles[0].Width = DpiLayout.ScaleWidth(SelectorColumnWidth);
            tableLayoutPanelTop.ColumnStyles[1].Width = DpiLayout.ScaleWidth(ExtraWideCommandCellWidth);
            tableLayoutPanelTop.ColumnStyles[2].Width = DpiLayout.ScaleWidth(ExtraWideCommandCellWidth);
            tableLayoutPanelTop.RowStyles[0].Height = DpiLayout.ScaleHeight(30);
            tableLayoutPanelTop.RowStyles[1].Height = DpiLayout.ScaleHeight(30);
            tableLayoutPanelTop.RowStyles[2].Height = DpiLayout.ScaleHeight(LabelRowHeight);
            tableLayoutPanelTop.RowStyles[3].Height = DpiLayout.ScaleHeight(30);
            tableLayoutPanelTop.RowStyles[4].Height = DpiLayout.ScaleHeight(BottomSectionInset);

            // The previous background image is disposed before the replacement is assigned,
            // because this method can run again on a DPI change and would otherwise leave old
            // bitmaps behind. The new image is scaled to the control's current width.
            tableLayoutPanelTop.BackgroundImage?.Dispose();
            tableLayoutPanelTop.BackgroundImage = DpiLayout.ScaleImage(Resources.ava_1_massenberechnung_B.ByteArrayToImage(), Width);
        }

        /// <summary>
        /// Order matters here. Elements are loaded before the template list can be filled. The
        /// selector is initialised before its ValueChanged handler is attached, so a change raised
        /// during initialisation reaches no handler. The browser receives the selector and filter
        /// before its selection event is wired. All problems are collected in one AvaError and
        /// reported once, and the loading flag is cleared only at the very end.
        /// </summary>
        public void InitControl(DataControl dc, AvaStatusLabel statusLabel)
        {
            _dc = dc;
            _project = dc.Project;
            _statusLabel = statusLabel;
            _controlIsLoading = true;

            var error = new AvaError(Resources.MassenberechnungsControl_TitleInitControl);

            dc.Em.LoadElements(error);

            // Restores the primary element folder saved by SaveControl; the root is stored as "".
            PrimaryElementSubDirectory = dc.Config.Standard3DmElementDirectoryName;

            lbSelector.InitializeLbSelector(_dc, _dc.Project, _dc.Project.SelectedLb);
            lbSelector.ValueChanged += LbSelectorOnValueChanged;

            loadedIfcFilesControl.ManageIfcFilesPressed += LoadedIfcFilesControlOnManageIfcFilesPressed;

            elementParamFilterControl.InitControl(_dc);
            ifcContentBrowser.InitControl(_dc, null);
            ifcContentBrowser.InitLbSelector(lbSelector);
            ifcContentBrowser.InitElementFilter(elementParamFilterControl);
            ifcContentBrowser.SelectedElementChanged += IfcContentBrowserOnCategoriesChanged;

            // These assignments fire CheckedChanged, which returns early while _controlIsLoading
            // is true.
            tsmiDateiTranslateIfcProperties.Checked = _dc.ConfigPrg.ShowGermanIfcTranslations;
            tsmiDateiIfcGuidOverUniversalGuid.Checked = _dc.ConfigPrg.ShowIfcGuidInsteadOfUniversalGuid;

            InitComboBoxPrimaryElementDirectory();

            // Without a selected Leistungsbuch, neither element creation nor template listing can
            // match anything, so the user is steered to the selector.
            if (_dc.Project.SelectedLb == null)
            {
                lbSelector.Focus();
            }

            elementParamFilterControl.UpdateIds(error);

            error.ShowReportWhenError(_dc, Resources.MassenberechnungsControl_ErrorInitControl);
            SetControl(false);
            _controlIsLoading = false;
        }

        /// <summary>
        /// Redraws the content browser, passing reInitUsed through, and lists the keys of all
        /// processed IFC files with the browser's active file marked.
        /// </summary>
        public void SetControl(bool reInitUsed = false)
        {
            ifcContentBrowser.SetForm(reInitUsed);
            loadedIfcFilesControl.SetDisplay(_dc.Em.IfcFileProcessedCol.GetKeys(),
                ifcContentBrowser.ActiveIfcFile);
        }

        /// <summary>
        /// The list always starts with the root caption, followed by the name of each top-level
        /// subfolder of the elements path. If reading the folders throws, for example because the
        /// path does not exist, the message is shown and the items added so far remain.
        /// </summary>
        private void InitComboBoxPrimaryElementDirectory()
        {
            comboBoxPrimaryElementDirectory.Items.Clear();

            try
            {
                comboBoxPrimaryElementDirectory.Items.Add(Resources.MassenberechnungsControl_RootDirectoryCaption);
                foreach (string dir in Directory.GetDirectories(Globals.PathElements, "*.*",
                             SearchOption.TopDirectoryOnly))
                {
                    comboBoxPrimaryElementDirectory.Items.Add(Path.GetFileName(dir));
                }
            }
            catch (Exception exception)
            {
                FormUtils.ShowMessageBoxError(exception.Message);
            }
        }

        /// <summary>
        /// Lists element templates whose category matches the browser's current element and whose
        /// Leistungsbuch matches the selector. Elements from the primary folder are added first,
        /// compared case-insensitively, then elements without a folder, skipping names already
        /// listed. Elements in other subfolders never appear. Example: primary folder "Wand" holds
        /// "Mauerwerk", and the root holds "Mauerwerk" and "Beton"; the list becomes the folder's
        /// Mauerwerk, then Beton.
        /// </summary>
        private void SetComboboxTemplates()
        {
            comboBoxElementTemplates.Items.Clear();
            var massenberechnungsElement = ifcContentBrowser.GetCurrentIfcMassenberechnungElement(
                out _, null);
            // With no current element the list stays empty and its enabled state is left as it
            // was.
            if (massenberechnungsElement == null)
            {
                return;
            }

            var category = massenberechnungsElement.Category;
            comboBoxElementTemplates.Items.Clear();
            comboBoxElementTemplates.Enabled = true;

            var addedElements = new List<string>();
            // With the root chosen, "" is returned, so only the loop below runs.
            if (!string.IsNullOrEmpty(PrimaryElementSubDirectory))
            {
                foreach (var el in _dc.Em.Elements
                             .Where(el =>
                                 !string.IsNullOrEmpty(el.Folder) && category == el.Category && el.Leistungsbuch == lbSelector.Value &&
                                 string.Equals(el.Folder, PrimaryElementSubDirectory,
                                     StringComparison.CurrentCultureIgnoreCase)))
                {
                    if (!addedElements.Contains(el.Name))
                    {
                        comboBoxElementTemplates.Items.Add(el);
                        addedElements.Add(el.Name);
                    }
                }
            }

            foreach (var el in _dc.Em.Elements.Where(el =>
                         string.IsNullOrEmpty(el.Folder) && category == el.Category && el.Leistungsbuch == lbSelector.Value))
            {
                if (!addedElements.Contains(el.Name))
                {
                    comboBoxElementTemplates.Items.Add(el);
                    addedElements.Add(el.Name);
                }
            }

            // With no match, a placeholder string stands in and the box is disabled; the DrawItem
            // handler draws only the background for this non-Element item.
            if (comboBoxElementTemplates.Items.Count == 0)
            {
                comboBoxElementTemplates.Items.Add(Resources.MassenberechnungsControl_ElementTemplateComboboxNoElements);
                comboBoxElementTemplates.Enabled = false;
            }
        }

        /// <summary>
        /// Lets the host set the Leistungsbuch without being notified back; the template list is
        /// still refreshed through the ValueChanged handler.
        /// </summary>
        internal void UpdateLb(Leistungsbuch lb)
        {
            _suspendLbUpdate = true;
            lbSelector.UpdateLb(this, new EventArgsTyped<Leistungsbuch>(lb));
            _suspendLbUpdate = false;
        }

        /// <summary>
        /// Persists the chosen primary folder into the config; the root entry is saved as "".
        /// </summary>
        public void SaveControl()
        {
            _dc.Config.Standard3DmElementDirectoryName = PrimaryElementSubDirectory;
        }

        public void UpdateKnownFiles()
        {
            ifcContentBrowser.UpdateKnownFiles();
        }

        /// <summary>
        /// These click handlers only forward to RunCommand, so the buttons and the menu share one
        /// code path.
        /// </summary>
        private void menuDateiOpenIfcFile_Click(object sender, EventArgs e)
        {
            RunCommand(MassenberechnungCommands.OpenIfcFile);
        }

        private void menuDateiManageIfcFiles_Click(object sender, EventArgs e)
        {
            RunCommand(MassenberechnungCommands.OpenIfcFileManager);
        }

        private void menuDateiUnloadAllIfcFiles_Click(object sender, EventArgs e)
        {
            RunCommand(MassenberechnungCommands.UnloadAllIfcFiles);
        }

        private void menuDateiIfcReferenceUpdate_Click(object sender, EventArgs e)
        {
            RunCommand(MassenberechnungCommands.RefreshIfcFiles);
        }

        /// <summary>
        /// Opens the AvaRul profile dialog modally; nothing in this control is refreshed
        /// afterwards.
        /// </summary>
        private void menuDateiManageAvaRulFiles_Click(object sender, EventArgs e)
        {
            FormIfcAvaRulProfile form = new FormIfcAvaRulProfile(_dc);
            form.ShowDialog();
        }

        /// <summary>
        /// Shared by both option items. Each change writes both settings, then redraws the browser
        /// so translations and GUID display take effect.
        /// </summary>
        private void menuDateiOptions_CheckedChanged(object sender, EventArgs e)
        {
            if (_controlIsLoading == true)
            {
                return;
            }

            _dc.ConfigPrg.ShowGermanIfcTranslations = tsmiDateiTranslateIfcProperties.Checked;
            _dc.ConfigPrg.ShowIfcGuidInsteadOfUniversalGuid = tsmiDateiIfcGuidOverUniversalGuid.Checked;
            ifcContentBrowser.UpdateDisplay();
        }

        /// <summary>
        /// Cancelling leaves IdsPath unchanged. Otherwise the chosen file becomes the element
        /// manager's IDS path, and the filter control reloads from it with errors collected and
        /// reported.
        /// </summary>
        private void menuDatenaustauschIdsImport_Click(object sender, EventArgs e)
        {
            if (openFileDialogIds.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            _dc.Em.IdsPath = openFileDialogIds.FileName;
            var error = new AvaError("IDS-Datei laden");
            elementParamFilterControl.UpdateIds(error);
            error.ShowReportWhenError(_dc, "Fehler beim Laden der IDS-Datei");
        }

        /// <summary>
        /// The chosen file becomes the IDS path before saving, so later saves through IfcFileSaver
        /// in UnloadAllIfcFiles also pass this path.
        /// </summary>
        private void menuDatenaustauschIdsExport_Click(object sender, EventArgs e)
        {
            if (saveFileDialogIds.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            _dc.Em.IdsPath = saveFileDialogIds.FileName;
            elementParamFilterControl.SaveIds();
        }

        /// <summary>
        /// CheckIds checks the chosen IDs in the browser and returns those it handled; the rest are
        /// reported. Example: five IDs chosen and three found gives a message with 3, 2 and the two
        /// missing IDs written as IFC GUIDs. The texts come from this control's resources.
        /// </summary>
        private void menuAuswahlSelectIds_Click(object sender, EventArgs e)
        {
            using (var formSelectIds = new FormSelectIfcIds(_dc))
            {
                if (formSelectIds.ShowDialog(FindForm()) != DialogResult.OK)
                {
                    return;
                }

                var checkedIds = ifcContentBrowser.CheckIds(formSelectIds.SelectedIds.ToArray(), true);
                var resources = new ComponentResourceManager(typeof(MassenberechnungsControl));
                var missing = formSelectIds.SelectedIds.Except(checkedIds).ToList();
                if (missing.Count > 0)
                {
                    var message = string.Format(
                        resources.GetString("SelectIdsMissing"),
                        checkedIds.Count,
                        missing.Count,
                        string.Join(", ", missing.Select(id => id.ToIfcGuid())));
                    AvaMessageBox.Show(FindForm(), message, resources.GetString("SelectIdsTitle"),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void menuAuswahlSelectAll_Click(object sender, EventArgs e)
        {
            RunCommand(MassenberechnungCommands.SelectAll);
        }

        private void menuAuswahlSelectKnownElements_Click(object sender, EventArgs e)
        {
            RunCommand(MassenberechnungCommands.SelectAllKnown);
        }

        private void menuAuswahlInvertSelection_Click(object sender, EventArgs e)
        {
            RunCommand(MassenberechnungCommands.SelectInvert);
        }

        private void menuAuswahlAufheben_Click(object sender, EventArgs e)
        {
            RunCommand(MassenberechnungCommands.DeselectAll);
        }

        private void menuProjektdaten_Click(object sender, EventArgs e)
        {
            RunCommand(MassenberechnungCommands.ImportProjectData);
        }

        private void menuExportExcel_Click(object sender, EventArgs e)
        {
            RunCommand(MassenberechnungCommands.ExportExcel);
        }

        private void buttonMultiCreate_Click(object sender, EventArgs e)
        {
            RunCommand(MassenberechnungCommands.CreateElementMulti);
        }

        private void buttonCreate_Click(object sender, EventArgs e)
        {
            RunCommand(MassenberechnungCommands.CreateElement);
        }

        private void FileDialogOnFileLoaded(object sender, EventArgs e)
        {
            SetControl();
        }

        /// <summary>
        /// The template list is refreshed on every change, including those caused by UpdateLb; only
        /// the host notification is suppressed then.
        /// </summary>
        private void LbSelectorOnValueChanged(object sender, EventArgs e)
        {
            SetComboboxTemplates();
            if (_suspendLbUpdate == true)
            {
                return;
            }

            LbUpdated?.Invoke(sender, e);
        }

        /// <summary>
        /// Called by the refresh change list whenever it updates element content, so the browser
        /// reflects each change while that dialog is open.
        /// </summary>
        private void FormOnElementContentUpdated(object sender, EventArgsTyped<AvaElementPropertyCollection> e)
        {
            SetControl();
        }

        /// <summary>
        /// A new or changed element may now be a template or a known element, so the browser is
        /// rebuilt and the template list refilled before the host is told.
        /// </summary>
        private void FormElementOnElementUpdated(object sender, EventArgsTyped<Element> e)
        {
            ifcContentBrowser.SetForm(true);
            SetComboboxTemplates();
            ElementUpdated?.Invoke(sender, e);
        }

        /// <summary>
        /// With no processed files, the button opens the file dialog instead of an empty manager.
        /// </summary>
        private void LoadedIfcFilesControlOnManageIfcFilesPressed(object sender, EventArgs e)
        {
            RunCommand(_dc.Em.IfcFileProcessedCol.Count == 0
                ? MassenberechnungCommands.OpenIfcFile
                : MassenberechnungCommands.OpenIfcFileManager);
        }

        private void IfcContentBrowserOnCategoriesChanged(object sender, EventArgs e)
        {
            SetComboboxTemplates();
        }

        /// <summary>
        /// Owner-draw for the template box. Index -1 means there is nothing to draw. Non-Element
        /// items such as the placeholder get only their background. Elements that come from a
        /// folder are drawn bold and root elements in the normal font, so the user can tell the two
        /// apart. A font and brush are created on each call.
        /// </summary>
        private void comboBoxElementTemplates_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index == -1)
            {
                return;
            }

            e.DrawBackground();
            if (!(((ComboBox)sender).Items[e.Index] is Element element))
            {
                return;
            }

            var bold = new Font(((Control)sender).Font, FontStyle.Bold);
            Brush brush = new SolidBrush(((Control)sender).ForeColor);
            e.Graphics.DrawString(element.ToString(),
                string.IsNullOrEmpty(element.Folder) ? ((Control)sender).Font : bold,
                brush, e.Bounds.X, e.Bounds.Y);
        }

        /// <summary>
        /// The primary folder decides which folder's templates take precedence, so the list is
        /// rebuilt.
        /// </summary>
        private void comboBoxPrimaryElementDirectory_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetComboboxTemplates();
        }

        /// <summary>
        /// FileLoaded refreshes the view each time the dialog loads a file; SetControl runs again
        /// after the dialog closes, then both messages and errors are reported.
        /// </summary>
        private void OpenIfcFile()
        {
            var error = new AvaError(Resources.MassenberechnungsControl_OpenIfcFileTitle);
            var formIfcFile = new FormIfcFileDialog(_dc, _project, ifcContentBrowser, error);
            formIfcFile.FileLoaded += FileDialogOnFileLoaded;
            formIfcFile.ShowDialog();

            SetControl();
            error.ShowReportMessages(_dc, Resources.MassenberechnungsControl_OpenIfcFileMessages,
                Resources.MassenberechnungsControl_OpenIfcFileErrors);
        }

        /// <summary>
        /// Modal manager dialog; the view is refreshed afterwards whatever the user did.
        /// </summary>
        private void ManageIfcFiles()
        {
            var formManageIfcFiles = new FormManageIfcFiles(_dc, _project, ifcContentBrowser);
            formManageIfcFiles.ShowDialog();

            SetControl();
        }

        /// <summary>
        /// Runs RefreshAllIfcReferences on a worker thread while a modal progress form is open. The
        /// work starts in the form's Shown handler, so the form is visible first. FormClosing
        /// refuses to close until the work is done and turns any close attempt into a cancellation
        /// request. The finally block sets completed before closing, so that close goes through and
        /// ShowDialog returns.
        /// </summary>
        private void RefreshIfcFiles(object sender)
        {
            var error = new AvaError(Resources.MassenberechnungsControl_TitleElementRefrenceRefresh);
            error.InitCancelPossibility();
            // Taken before the try, so the outer finally can dispose it once the form is gone.
            var cancellation = error.Cts;
            try
            {
                var formLengthy = new LengthyOperation(_dc, error);
                try
                {
                    // Written by the async handler and read only after ShowDialog returns, when
                    // that handler has finished.
                    IfcFileProcessedCompareResultCollection ifcChangeCol = null;
                    var completed = false;
                    var canceled = false;

                    formLengthy.FormClosing += (_, e) =>
                    {
                        if (completed)
                        {
                            return;
                        }

                        e.Cancel = true;
                        cancellation.Cancel();
                    };

                    formLengthy.Shown += async (_, _) =>
                    {
                        try
                        {
                            // An OperationCanceledException counts as a cancel only when the token
                            // really was cancelled; any other failure is recorded in error and
                            // leaves ifcChangeCol null.
                            ifcChangeCol = await Task.Run(
                                () => _dc.Em.RefreshAllIfcReferences(_dc.Project, error), error.Ct);
                        }
                        catch (OperationCanceledException) when (error.Ct.IsCancellationRequested)
                        {
                            canceled = true;
                        }
                        catch (Exception exception)
                        {
                            error.OnError(exception);
                        }
                        finally
                        {
                            completed = true;
                            formLengthy.Close();
                        }
                    };

                    formLengthy.ShowDialog(FindForm());
                    // A cancel or a failure still notifies the host and redraws the view, shows
                    // the cancel notice when it applies, reports errors, and returns without
                    // reloading browser content.
                    if (canceled || ifcChangeCol == null)
                    {
                        ElementUpdated?.Invoke(sender, new EventArgsTyped<Element>(null));
                        SetControl();
                        if (canceled)
                        {
                            FormUtils.ShowMessageBoxInformation(
                                new ComponentResourceManager(typeof(MassenberechnungsControl))
                                    .GetString("IfcReferenceRefreshCanceled"));
                        }

                        error.ShowReportWhenError(_dc, Resources.MassenberechnungsControl_ErrorElementReferenceRefresh);
                        return;
                    }

                    // The browser content is reloaded before SetControl, so the redraw shows the
                    // refreshed references.
                    ifcContentBrowser.ReloadIfcContent();
                    SetControl();
                    // An empty comparison result ends here with an information message and no
                    // change-list dialog.
                    if (ifcChangeCol.IsEmpty)
                    {
                        FormUtils.ShowMessageBoxInformation(Resources.MassenberechnungsControl_WarningChangesDetectedWhileReimporting);
                        error.ShowReportWhenError(_dc, Resources.MassenberechnungsControl_ErrorElementReferenceRefresh);
                        return;
                    }

                    // The change list reports content updates through FormOnElementContentUpdated;
                    // after it closes the host is told and the outcome goes to the status label or
                    // an error report.
                    var formChangeList = new FormMassenberechnungIfcRefresh(_dc, ifcChangeCol);
                    formChangeList.ElementContentUpdated += FormOnElementContentUpdated;
                    formChangeList.ShowDialog();

                    ElementUpdated?.Invoke(sender, new EventArgsTyped<Element>(null));
                    SetControl();

                    error.ShowReportConfirmationInStatusOrError(_dc, _statusLabel,
                        Resources.MassenberechnungsControl_SuccessElementReferenceRefresh,
                        Resources.MassenberechnungsControl_ErrorElementReferenceRefresh);
                }
                finally
                {
                    // The progress form is disposed before the outer finally disposes the
                    // cancellation source its handlers use.
                    formLengthy?.Dispose();
                }
            }
            finally
            {
                cancellation?.Dispose();
            }
        }

        /// <summary>
        /// Unloads each processed file through the browser, then saves the loaded-file list and the
        /// current IDS path with IfcFileSaver. Only the loaded-file list is redrawn here, not the
        /// whole browser. Success is shown in the status label, failures in a report.
        /// </summary>
        private void UnloadAllIfcFiles()
        {
            var error = new AvaError(Resources.MassenberechnungsControl_UnloadAllIfcFilesTitle);
            foreach (IfcFileProcessed ifc in _dc.Em.IfcFileProcessedCol)
            {
                ifcContentBrowser.UnLoadFile(ifc.FileInfo.FilePath, error);
            }

            new IfcFileSaver().Run(_dc.Em.IfcFilesLoaded, _dc.Em.IdsPath);

            loadedIfcFilesControl.SetDisplay(_dc.Em.IfcFileProcessedCol.GetKeys(),
                ifcContentBrowser.ActiveIfcFile);

            error.ShowReportConfirmationInStatusOrError(_dc, _statusLabel,
                Resources.MassenberechnungsControl_UnloadAllIfcFilesSuccess,
                Resources.MassenberechnungsControl_UnloadAllIfcFilesErrors);
        }

        /// <summary>
        /// Requires a selected Leistungsbuch; without one the method returns before the final
        /// report. The progress form is shown non-modally and the work runs on a worker thread
        /// while Application.DoEvents keeps the UI thread painting until the task ends. count stays
        /// -1 if the task never assigns it, and the host is notified only when at least one element
        /// was created.
        /// </summary>
        private void MultiCreateElements()
        {
            var error = new AvaError(Resources.MassenberechnungsControl_TitleMultiCreateElements);
            var count = -1;
            try
            {
                if (ifcContentBrowser.SelectedLeistungsbuch == null)
                {
                    FormUtils.ShowMessageBoxWarning(Resources.MassenberechnungsControl_ErrorSelectLbToProceed);
                    return;
                }

                error.InitCancelPossibility();
                var form = new LengthyOperation(_dc, error);
                form.Show();
                // Read on the UI thread before the task starts, because it reads combo box text
                // and WinForms controls must not be accessed from the worker thread.
                var primaryDir = PrimaryElementSubDirectory;
                var t = Task.Run(() => { return count = ifcContentBrowser.CreateAllSelectedElements(_project, primaryDir, error); });
                while (!t.IsCompleted)
                {
                    Application.DoEvents();
                }

                // A faulted task wraps its exception; the innermost one is recorded.
                if (t.IsFaulted)
                {
                    error.OnError(t.Exception.GetBaseException());
                }

                ifcContentBrowser.SetForm();
                form.Close();
                if (count > 0)
                {
                    ElementUpdated?.Invoke(this, new EventArgsTyped<Element>(null));
                }
            }
            catch (Exception ex)
            {
                error.OnError(ex);
            }

            error.ShowReportConfirmationInStatusOrError(_dc, _statusLabel,
                string.Format(Resources.MassenberechnungsControl_StatusXNewElementsProvided, count),
                Resources.MassenberechnungsControl_StatusErrorProvidingElements);
        }

        /// <summary>
        /// Needs selected content with at least one element ID. The template index is built from
        /// category, template text, primary folder and Leistungsbuch. If an element with that index
        /// exists it becomes the template and is loaded on demand; otherwise a blank element named
        /// after the selected node is used, which also covers the placeholder entry.
        /// </summary>
        private void SingleCreateElement()
        {
            var error = new AvaError(Resources.MassenberechnungsControl_TitleSingleCreateElement);
            var content = ifcContentBrowser.ReadSelectedTreeContent(error);
            if (!IsAtLeastOneElementSelected(content))
            {
                return;
            }

            string index = Element.GetIndex(content.Category, comboBoxElementTemplates.Text, PrimaryElementSubDirectory,
                lbSelector.Value);
            Element templateElement = new Element
            {
                Name = ifcContentBrowser.SelectedNodeText
            };
            if (!string.IsNullOrEmpty(index) && _dc.Em.Elements.Contains(index))
            {
                templateElement = _dc.Em.Elements[index];
                if (templateElement.IsLoaded == false)
                {
                    templateElement = _dc.Em.LoadElement(templateElement, error);
                    error.ShowReportWhenError(_dc,
                        Resources.MassenberechnungsControl_ErrorLoadingElementTemplate);
                }
            }

            CallElementNew(content, templateElement);
        }

        /// <summary>
        /// Opens the element dialog modally for the current Leistungsbuch; its ElementUpdated event
        /// flows through FormElementOnElementUpdated to the host.
        /// </summary>
        private void CallElementNew(UnitedIfcContent content, Element templateElement)
        {
            FormElementNew formEl = new FormElementNew(_dc, content, lbSelector.Value, templateElement);
            formEl.ElementUpdated += FormElementOnElementUpdated;
            formEl.ShowDialog();
        }

        /// <summary>
        /// Central dispatch for menu items and buttons; a value without a case does nothing.
        /// </summary>
        private void RunCommand(MassenberechnungCommands command)
        {
            switch (command)
            {
                case MassenberechnungCommands.OpenIfcFile:
                    OpenIfcFile();
                    break;

                case MassenberechnungCommands.OpenIfcFileManager:
                    ManageIfcFiles();
                    break;

                case MassenberechnungCommands.RefreshIfcFiles:
                    RefreshIfcFiles(this);
                    break;

                case MassenberechnungCommands.UnloadAllIfcFiles:
                    UnloadAllIfcFiles();
                    break;

                case MassenberechnungCommands.DeselectAll:
                    ifcContentBrowser.UnCheckAllElements(true);
                    break;

                case MassenberechnungCommands.SelectAll:
                    ifcContentBrowser.CheckAllElements();
                    break;

                case MassenberechnungCommands.SelectAllKnown:
                    ifcContentBrowser.CheckKnownElements();
                    break;

                case MassenberechnungCommands.SelectInvert:
                    ifcContentBrowser.InvertCheckedElements();
                    break;

                case MassenberechnungCommands.CreateElement:
                    SingleCreateElement();
                    break;

                case MassenberechnungCommands.CreateElementMulti:
                    MultiCreateElements();
                    break;

                case MassenberechnungCommands.ExportExcel:
                    ifcContentBrowser.ExportExcel(false);
                    break;

                case MassenberechnungCommands.ImportProjectData:
                    ImportProjectData();
                    break;
            }
        }

        /// <summary>
        /// The project ID is the first project GUID of the browser's current element, or Guid.Empty
        /// when there is no element or it yields no GUIDs. Properties found for that ID open the
        /// project data dialog; an empty result is recorded as a warning and passed to the error
        /// report.
        /// </summary>
        private void ImportProjectData()
        {
            var error = new AvaError("IFC-Projektdaten importieren");

            var massenberechnungselement = ifcContentBrowser.GetCurrentIfcMassenberechnungElement(out Guid elementId);
            var projectId = massenberechnungselement?.GetProjectGuids(elementId)?.FirstOrDefault() ?? Guid.Empty;
            var projectProps = ifcContentBrowser.GetProjectProperties(projectId);

            if (projectProps.Count > 0)
            {
                FormIfcProjectData form = new FormIfcProjectData(_dc, projectProps);
                form.ShowDialog();
            }
            else
            {
                error.OnError("IFC-Projektdaten", ErrorType.Warning,"Keine Projektdaten gefunden!");
            }

            error.ShowReportWhenError(_dc, "Fehler beim Importieren von den IFC-Projektdaten");
        }

        /// <summary>
        /// Maps the root caption and an empty box to "", the form in which the root is stored and
        /// compared.
        /// </summary>
        private string GetSelectedPrimaryElementDirectory()
        {
            if (string.IsNullOrEmpty(comboBoxPrimaryElementDirectory.Text) ||
                comboBoxPrimaryElementDirectory.Text == Resources.MassenberechnungsControl_RootDirectoryCaption)
            {
                return "";
            }

            return comboBoxPrimaryElementDirectory.Text;
        }

        /// <summary>
        /// Shows a warning and returns false when there is no content or it holds no element IDs.
        /// </summary>
        private static bool IsAtLeastOneElementSelected(UnitedIfcContent content)
        {
            if (content == null || content.ElementIds.Count == 0)
            {
                FormUtils.ShowMessageBoxWarning(Resources.MassenberechnungsControl_ErrorSelectElementToProceed);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Disposes the designer component container, then lets the base class dispose the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the outer table has a fixed left column of 487, a fill column and a
        /// fixed column of 350, with rows of 113, 78 and fill. The top table spans all three
        /// columns; the browser spans the two right columns and the lower two rows; the loaded-file
        /// list and the filter sit in the left column. ApplyCustomDpiLayout later replaces the
        /// pixel sizes of the styles it names.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel = new TableLayoutPanel();
            tableLayoutPanelTop = new TableLayoutPanel();
            comboBoxElementTemplates = new AvaComboBox();
            label1 = new Label();
            menuStrip = new AvaMenuStrip();
            dateiToolStripMenuItem = new ToolStripMenuItem();
            tsmiDateiOpenIfcFile = new ToolStripMenuItem();
            tsmiDateiManageIfcFiles = new ToolStripMenuItem();
            toolStripMenuItem1 = new ToolStripSeparator();
            tsmiDateiUnloadAllIfcFiles = new ToolStripMenuItem();
            toolStripMenuItem2 = new ToolStripSeparator();
            tsmiDateiIfcReferenceUpdate = new ToolStripMenuItem();
            tsmiDateiManageAvaRulFiles = new ToolStripMenuItem();
            tsmiDateiTranslateIfcProperties = new ToolStripMenuItem();
            tsmiDateiIfcGuidOverUniversalGuid = new ToolStripMenuItem();
            tsmiProjektdaten = new ToolStripMenuItem();
            auswahlToolStripMenuItem = new ToolStripMenuItem();
            tsmiAuswahlSelectAll = new ToolStripMenuItem();
            tsmiAuswahlSelectIds = new ToolStripMenuItem();
            tsmiAuswahlSelectKnownElements = new ToolStripMenuItem();
            tsmiAuswahlInvertSelection = new ToolStripMenuItem();
            toolStripMenuItem3 = new ToolStripSeparator();
            tsmiAuswahlAufheben = new ToolStripMenuItem();
            tsmiDatenaustausch = new ToolStripMenuItem();
            tsmiDatenaustauschExportExcel = new ToolStripMenuItem();
            toolStripMenuItem4 = new ToolStripSeparator();
            menuDatenaustauschIdsImport = new ToolStripMenuItem();
            menuDatenaustauschIdsExport = new ToolStripMenuItem();
            labelDefaultFolder = new Label();
            buttonCreate = new AvaButton();
            buttonMultiCreate = new AvaButton();
            lbSelector = new LbSelector();
            comboBoxPrimaryElementDirectory = new AvaComboBox();
            elementParamFilterControl = new ElementParamFilterControl();
            loadedIfcFilesControl = new LoadedIfcFilesControl();
            ifcContentBrowser = new IfcContentBrowser();
            backgroundWorker1 = new BackgroundWorker();
            openFileDialogIds = new OpenFileDialog();
            saveFileDialogIds = new SaveFileDialog();
            tableLayoutPanel.SuspendLayout();
            tableLayoutPanelTop.SuspendLayout();
            menuStrip.SuspendLayout();
            SuspendLayout();

            // tableLayoutPanel
            tableLayoutPanel.ColumnCount = 3;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 487F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 350F));
            tableLayoutPanel.Controls.Add(tableLayoutPanelTop, 0, 0);
            tableLayoutPanel.Controls.Add(elementParamFilterControl, 0, 2);
            tableLayoutPanel.Controls.Add(loadedIfcFilesControl, 0, 1);
            tableLayoutPanel.Controls.Add(ifcContentBrowser, 1, 1);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 3;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 113F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 78F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.Size = new Size(1294, 841);
            tableLayoutPanel.TabIndex = 10;

            // tableLayoutPanelTop
            tableLayoutPanelTop.ColumnCount = 5;
            tableLayoutPanel.SetColumnSpan(tableLayoutPanelTop, 3);
            tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 115F));
            tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 186F));
            tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 186F));
            tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 350F));
            tableLayoutPanelTop.Controls.Add(comboBoxElementTemplates, 4, 3);
            tableLayoutPanelTop.Controls.Add(label1, 4, 2);
            tableLayoutPanelTop.Controls.Add(menuStrip, 0, 0);
            tableLayoutPanelTop.Controls.Add(labelDefaultFolder, 4, 0);
            tableLayoutPanelTop.Controls.Add(buttonCreate, 2, 3);
            tableLayoutPanelTop.Controls.Add(buttonMultiCreate, 1, 3);
            tableLayoutPanelTop.Controls.Add(lbSelector, 0, 1);
            tableLayoutPanelTop.Controls.Add(comboBoxPrimaryElementDirectory, 4, 1);
            tableLayoutPanelTop.Dock = DockStyle.Fill;
            tableLayoutPanelTop.Location = new Point(0, 0);
            tableLayoutPanelTop.Margin = new Padding(0);
            tableLayoutPanelTop.Name = "tableLayoutPanelTop";
            tableLayoutPanelTop.RowCount = 5;
            tableLayoutPanelTop.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelTop.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelTop.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanelTop.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelTop.RowStyles.Add(new RowStyle(SizeType.Absolute, 3F));
            tableLayoutPanelTop.Size = new Size(1294, 113);
            tableLayoutPanelTop.TabIndex = 20;

            // comboBoxElementTemplates
            comboBoxElementTemplates.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            comboBoxElementTemplates.DrawMode = DrawMode.OwnerDrawVariable;
            comboBoxElementTemplates.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxElementTemplates.FormattingEnabled = true;
            comboBoxElementTemplates.Location = new Point(947, 77);
            comboBoxElementTemplates.Name = "comboBoxElementTemplates";
            comboBoxElementTemplates.TabIndex = 1;
            comboBoxElementTemplates.DrawItem += comboBoxElementTemplates_DrawItem;

            // label1
            label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            label1.AutoSize = true;
            label1.Location = new Point(947, 59);
            label1.Name = "label1";
            label1.Size = new Size(187, 15);
            label1.TabIndex = 18;
            label1.Text = "Element-Vorlage (Einzelerstellung)";

            // menuStrip
            tableLayoutPanelTop.SetColumnSpan(menuStrip, 3);
            menuStrip.Dock = DockStyle.Fill;
            menuStrip.Items.AddRange(new ToolStripItem[]
            {
                dateiToolStripMenuItem, tsmiProjektdaten, auswahlToolStripMenuItem, tsmiDatenaustausch
            });
            menuStrip.Location = new Point(0, 0);
            menuStrip.Name = "menuStrip";
            menuStrip.Padding = new Padding(3);
            menuStrip.Size = new Size(487, 24);
            menuStrip.TabIndex = 21;
            menuStrip.Text = "menuStrip1";

            // dateiToolStripMenuItem
            dateiToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
            {
                tsmiDateiOpenIfcFile, tsmiDateiManageIfcFiles, toolStripMenuItem1, tsmiDateiUnloadAllIfcFiles,
                toolStripMenuItem2, tsmiDateiIfcReferenceUpdate, tsmiDateiManageAvaRulFiles,
                tsmiDateiTranslateIfcProperties, tsmiDateiIfcGuidOverUniversalGuid
            });
            dateiToolStripMenuItem.Name = "dateiToolStripMenuItem";
            dateiToolStripMenuItem.Size = new Size(46, 18);
            dateiToolStripMenuItem.Text = "Datei";

            // tsmiDateiOpenIfcFile
            tsmiDateiOpenIfcFile.Name = "tsmiDateiOpenIfcFile";
            tsmiDateiOpenIfcFile.Size = new Size(289, 22);
            tsmiDateiOpenIfcFile.Text = "IFC-Datei öffnen";
            tsmiDateiOpenIfcFile.Click += menuDateiOpenIfcFile_Click;

            // tsmiDateiManageIfcFiles
            tsmiDateiManageIfcFiles.Name = "tsmiDateiManageIfcFiles";
            tsmiDateiManageIfcFiles.Size = new Size(289, 22);
            tsmiDateiManageIfcFiles.Text = "IFC-Dateien verwalten ...";
            tsmiDateiManageIfcFiles.Click += menuDateiManageIfcFiles_Click;

            // toolStripMenuItem1
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new Size(286, 6);

            // tsmiDateiUnloadAllIfcFiles
            tsmiDateiUnloadAllIfcFiles.Name = "tsmiDateiUnloadAllIfcFiles";
            tsmiDateiUnloadAllIfcFiles.Size = new Size(289, 22);
            tsmiDateiUnloadAllIfcFiles.Text = "Alle IFC-Dateien schließen";
            tsmiDateiUnloadAllIfcFiles.Click += menuDateiUnloadAllIfcFiles_Click;

            // toolStripMenuItem2
            toolStripMenuItem2.Name = "toolStripMenuItem2";
            toolStripMenuItem2.Size = new Size(286, 6);

            // tsmiDateiIfcReferenceUpdate
            tsmiDateiIfcReferenceUpdate.Name = "tsmiDateiIfcReferenceUpdate";
            tsmiDateiIfcReferenceUpdate.Size = new Size(289, 22);
            tsmiDateiIfcReferenceUpdate.Text = "IFC-Referenzen aktualisieren";
            tsmiDateiIfcReferenceUpdate.Click += menuDateiIfcReferenceUpdate_Click;

            // tsmiDateiManageAvaRulFiles
            tsmiDateiManageAvaRulFiles.Name = "tsmiDateiManageAvaRulFiles";
            tsmiDateiManageAvaRulFiles.Size = new Size(289, 22);
            tsmiDateiManageAvaRulFiles.Text = "AVA-Rul Dateien verwalten...";
            tsmiDateiManageAvaRulFiles.Click += menuDateiManageAvaRulFiles_Click;

            // tsmiDateiTranslateIfcProperties
            tsmiDateiTranslateIfcProperties.CheckOnClick = true;
            tsmiDateiTranslateIfcProperties.Name = "tsmiDateiTranslateIfcProperties";
            tsmiDateiTranslateIfcProperties.Size = new Size(289, 22);
            tsmiDateiTranslateIfcProperties.Text = "Dt. Übersetzung für IFC-Eigenschaften";
            tsmiDateiTranslateIfcProperties.CheckedChanged += menuDateiOptions_CheckedChanged;

            // tsmiDateiIfcGuidOverUniversalGuid
            tsmiDateiIfcGuidOverUniversalGuid.CheckOnClick = true;
            tsmiDateiIfcGuidOverUniversalGuid.Name = "tsmiDateiIfcGuidOverUniversalGuid";
            tsmiDateiIfcGuidOverUniversalGuid.Size = new Size(289, 22);
            tsmiDateiIfcGuidOverUniversalGuid.Text = "IFC-GUID statt universaler GUID anzeigen";
            tsmiDateiIfcGuidOverUniversalGuid.CheckedChanged += menuDateiOptions_CheckedChanged;

            // tsmiProjektdaten
            tsmiProjektdaten.Name = "tsmiProjektdaten";
            tsmiProjektdaten.Size = new Size(86, 18);
            tsmiProjektdaten.Text = "Projektdaten";
            tsmiProjektdaten.Click += menuProjektdaten_Click;

            // auswahlToolStripMenuItem
            auswahlToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
            {
                tsmiAuswahlSelectAll, tsmiAuswahlSelectKnownElements, tsmiAuswahlInvertSelection,
                tsmiAuswahlSelectIds, toolStripMenuItem3, tsmiAuswahlAufheben
            });
            auswahlToolStripMenuItem.Name = "auswahlToolStripMenuItem";
            auswahlToolStripMenuItem.Size = new Size(64, 18);
            auswahlToolStripMenuItem.Text = "Auswahl";

            // tsmiAuswahlSelectIds
            tsmiAuswahlSelectIds.Name = "tsmiAuswahlSelectIds";
            tsmiAuswahlSelectIds.Text = new ComponentResourceManager(typeof(MassenberechnungsControl)).GetString("SelectIdsMenu");
            tsmiAuswahlSelectIds.Click += menuAuswahlSelectIds_Click;

            // tsmiAuswahlSelectAll
            tsmiAuswahlSelectAll.Name = "tsmiAuswahlSelectAll";
            tsmiAuswahlSelectAll.Size = new Size(234, 22);
            tsmiAuswahlSelectAll.Text = "Alles auswählen";
            tsmiAuswahlSelectAll.Click += menuAuswahlSelectAll_Click;

            // tsmiAuswahlSelectKnownElements
            tsmiAuswahlSelectKnownElements.Name = "tsmiAuswahlSelectKnownElements";
            tsmiAuswahlSelectKnownElements.Size = new Size(234, 22);
            tsmiAuswahlSelectKnownElements.Text = "Bekannte Elemente auswählen";
            tsmiAuswahlSelectKnownElements.Click += menuAuswahlSelectKnownElements_Click;

            // tsmiAuswahlInvertSelection
            tsmiAuswahlInvertSelection.Name = "tsmiAuswahlInvertSelection";
            tsmiAuswahlInvertSelection.Size = new Size(234, 22);
            tsmiAuswahlInvertSelection.Text = "Auswahl umkehren";
            tsmiAuswahlInvertSelection.Click += menuAuswahlInvertSelection_Click;

            // toolStripMenuItem3
            toolStripMenuItem3.Name = "toolStripMenuItem3";
            toolStripMenuItem3.Size = new Size(231, 6);

            // tsmiAuswahlAufheben
            tsmiAuswahlAufheben.Name = "tsmiAuswahlAufheben";
            tsmiAuswahlAufheben.Size = new Size(234, 22);
            tsmiAuswahlAufheben.Text = "Auswahl aufheben";
            tsmiAuswahlAufheben.Click += menuAuswahlAufheben_Click;

            // tsmiDatenaustausch
            tsmiDatenaustausch.DropDownItems.AddRange(new ToolStripItem[]
            {
                tsmiDatenaustauschExportExcel, toolStripMenuItem4, menuDatenaustauschIdsImport,
                menuDatenaustauschIdsExport
            });
            tsmiDatenaustausch.Name = "tsmiDatenaustausch";
            tsmiDatenaustausch.Size = new Size(103, 18);
            tsmiDatenaustausch.Text = "Datenaustausch";

            // tsmiDatenaustauschExportExcel
            tsmiDatenaustauschExportExcel.Name = "tsmiDatenaustauschExportExcel";
            tsmiDatenaustauschExportExcel.Size = new Size(200, 22);
            tsmiDatenaustauschExportExcel.Text = "Excel - Datei exportieren";
            tsmiDatenaustauschExportExcel.Click += menuExportExcel_Click;

            // toolStripMenuItem4
            toolStripMenuItem4.Name = "toolStripMenuItem4";
            toolStripMenuItem4.Size = new Size(197, 6);

            // menuDatenaustauschIdsImport
            menuDatenaustauschIdsImport.Name = "menuDatenaustauschIdsImport";
            menuDatenaustauschIdsImport.Size = new Size(200, 22);
            menuDatenaustauschIdsImport.Text = "Filter importieren (IDS)";
            menuDatenaustauschIdsImport.Click += menuDatenaustauschIdsImport_Click;

            // menuDatenaustauschIdsExport
            menuDatenaustauschIdsExport.Name = "menuDatenaustauschIdsExport";
            menuDatenaustauschIdsExport.Size = new Size(200, 22);
            menuDatenaustauschIdsExport.Text = "Filter als IDS exportieren";
            menuDatenaustauschIdsExport.Click += menuDatenaustauschIdsExport_Click;

            // labelDefaultFolder
            labelDefaultFolder.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            labelDefaultFolder.AutoSize = true;
            labelDefaultFolder.BackColor = Color.Transparent;
            labelDefaultFolder.Location = new Point(947, 9);
            labelDefaultFolder.Name = "labelDefaultFolder";
            labelDefaultFolder.Size = new Size(133, 15);
            labelDefaultFolder.TabIndex = 11;
            labelDefaultFolder.Text = "Primärer Elementordner";

            // buttonCreate
            buttonCreate.Location = new Point(304, 77);
            buttonCreate.Name = "buttonCreate";
            buttonCreate.Role = ButtonRole.Command;
            buttonCreate.Anchor = AnchorStyles.Left;
            buttonCreate.TabIndex = 0;
            buttonCreate.Text = "Element erstellen";
            buttonCreate.UseVisualStyleBackColor = true;
            buttonCreate.Click += buttonCreate_Click;

            // buttonMultiCreate
            buttonMultiCreate.Location = new Point(118, 77);
            buttonMultiCreate.Name = "buttonMultiCreate";
            buttonMultiCreate.Role = ButtonRole.Command;
            buttonMultiCreate.Anchor = AnchorStyles.Left;
            buttonMultiCreate.TabIndex = 2;
            buttonMultiCreate.Text = "Gewählte Elemente erstellen";
            buttonMultiCreate.UseVisualStyleBackColor = true;
            buttonMultiCreate.Click += buttonMultiCreate_Click;

            // lbSelector
            lbSelector.AllowCreateNew = true;
            tableLayoutPanelTop.SetColumnSpan(lbSelector, 3);
            lbSelector.Dock = DockStyle.Fill;
            lbSelector.Location = new Point(3, 27);
            lbSelector.Name = "lbSelector";
            lbSelector.SelectorMode = default(LbSelector.LbSelectorMode);
            lbSelector.Size = new Size(481, 24);
            lbSelector.TabIndex = 17;

            // comboBoxPrimaryElementDirectory
            comboBoxPrimaryElementDirectory.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            comboBoxPrimaryElementDirectory.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxPrimaryElementDirectory.FormattingEnabled = true;
            comboBoxPrimaryElementDirectory.Location = new Point(947, 27);
            comboBoxPrimaryElementDirectory.Name = "comboBoxPrimaryElementDirectory";
            comboBoxPrimaryElementDirectory.TabIndex = 19;
            comboBoxPrimaryElementDirectory.SelectedIndexChanged += comboBoxPrimaryElementDirectory_SelectedIndexChanged;

            // elementParamFilterControl
            elementParamFilterControl.Dock = DockStyle.Fill;
            elementParamFilterControl.Location = new Point(5, 194);
            elementParamFilterControl.Margin = new Padding(5, 3, 5, 3);
            elementParamFilterControl.Name = "elementParamFilterControl";
            elementParamFilterControl.ShowOnlyCurrentFile = false;
            elementParamFilterControl.ShowOnlyCurrentFileVisible = false;
            elementParamFilterControl.Size = new Size(477, 644);
            elementParamFilterControl.TabIndex = 21;

            // loadedIfcFilesControl
            loadedIfcFilesControl.Dock = DockStyle.Fill;
            loadedIfcFilesControl.Location = new Point(5, 116);
            loadedIfcFilesControl.Margin = new Padding(5, 3, 5, 3);
            loadedIfcFilesControl.Name = "loadedIfcFilesControl";
            loadedIfcFilesControl.Size = new Size(477, 72);
            loadedIfcFilesControl.TabIndex = 22;

            // ifcContentBrowser
            tableLayoutPanel.SetColumnSpan(ifcContentBrowser, 2);
            ifcContentBrowser.Dock = DockStyle.Fill;
            ifcContentBrowser.Location = new Point(492, 116);
            ifcContentBrowser.Margin = new Padding(5, 3, 5, 3);
            ifcContentBrowser.Name = "ifcContentBrowser";
            tableLayoutPanel.SetRowSpan(ifcContentBrowser, 2);
            ifcContentBrowser.Size = new Size(797, 722);
            ifcContentBrowser.TabIndex = 23;

            // MassenberechnungsControl
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel);
            Font = new Font("Segoe UI", 9.5F);
            MinimumSize = new Size(0, 0);
            Name = "MassenberechnungsControl";
            Size = new Size(1294, 841);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanelTop.ResumeLayout(false);
            tableLayoutPanelTop.PerformLayout();
            menuStrip.ResumeLayout(false);
            menuStrip.PerformLayout();
            ResumeLayout(false);
        }
    }
}
