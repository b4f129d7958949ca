/*
 * Backs the SiGe main form's template, details-window and menu handling, all working on the shared
 * `_data` object. `GetCurrentPositionCol` and `GetCurrentDataGrid` pick the project list and grid
 * that match the active module. Most other methods start from those two. Template changes follow a
 * fixed order: the template object is changed first, then the matching project list is re-linked
 * through `InitTemplate` or `ClearTemplate`, and last the view is redrawn with `SetSiGeTemplate`
 * and `SetCurrentUiSection`. `CallSiGeDetailsForm` is the single entry to the details window,
 * which it creates lazily and wires back to `FormNewOnUpdatePosition` and
 * `FormSiGeDetailsOnChangeInTemplate`. File menu handlers build an `AvaError`, run or await the
 * operation, and then report through that same object.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.AvaText.Documents;
using LanbeVio.Config.Datatypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.FileOperations;
using LanbeVio.FileOperations.Internal;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVALibrary;
using AVALibrary.ContactUi;
using Baukoordination.DataTypes;

namespace Baukoordination;

public partial class FormSiGe : AvaForm
{
    //Private Methoden
    #region Private Methoden

    /// <summary>
    /// Gibt die Liste des aktuellen Moduls zurück.
    /// </summary>
    /// <param name="item">Auswahl Spezifikation der gewünschten Liste.</param>
    /// <returns>Gibt die Projektliste zurück.</returns>
    private SiGeItemProjektCollection GetCurrentPositionCol(ItemSource item)
    {
        // Starts as a new empty collection, so `ItemSource.Template` or any other source returns
        // an empty list instead of null.
        SiGeItemProjektCollection col = new();

        if (item is ItemSource.Projekt)
        {
            col = _data.ProjectItems;
        }
        else if (item is ItemSource.Zukunft)
        {
            col = _data.ProjectItemsFuture;
        }

        // The index is refreshed on whichever collection is returned, so callers can use
        // `Contains(index)` and the string indexer on it straight away.
        col.UpdateIndex();

        return col;
    }

    /// <summary>
    /// Gibt das DataGridView zurück, in dem die Projektdaten zu sehen sind (MassnahmenSiGe, Gemeinsam, Zukunft).
    /// </summary>
    /// <returns>Gibt das aktuelle DataGridView zurück.</returns>
    private AvaDataGridView GetCurrentDataGrid()
    {
        // Any module other than the three below leaves this null; `InsertPosInTemplate` checks for
        // that.
        AvaDataGridView dataGrid = null!;

        if (Modul is Module.MassnahmenSiGe)
        {
            dataGrid = dataGridViewMassnahmenSiGe;
        }
        else if (Modul is Module.Gemeinsame)
        {
            dataGrid = dataGridViewMassnahmenGemeinsam;
        }
        else if (Modul is Module.MassnahmenZukunft)
        {
            dataGrid = dataGridViewMassnahmenZukunft;
        }

        return dataGrid;
    }

    /// <summary>
    /// Changed Event des Template CheckButton. Lädt die Vorlagen, falls noch nicht implementiert. Ruft Routine zur Aktualisierung der UI auf.
    /// </summary>
    private void checkButtonVorlagen_CheckedChanged(object? sender, EventArgs e)
    {
        // Lets code change `checkButtonTemplate.Checked` without starting the load and refresh
        // logic below.
        if (_suspendTemplateCheckChanged)
        {
            return;
        }

        // `&&` binds tighter than `||`, so each module is tested against its own template. Other
        // modules, such as `Gemeinsame`, and templates that are already loaded go straight to
        // `UpdateTemplate`.
        if (Modul == Module.MassnahmenSiGe && !_data.TemplateSiGe.IsLoaded ||
            Modul == Module.MassnahmenZukunft && !_data.TemplateSiGeZukunft.IsLoaded)
        {
            if (checkButtonTemplate.Checked)
            {
                if (!OpenTemplateFileDialog(GetCurrentTemplate()))
                {
                    // Unchecking raises this handler again. In that nested call the template is
                    // still not loaded but the button is unchecked, so no dialog opens and
                    // `UpdateTemplate` runs there; this outer call then returns without refreshing
                    // a second time.
                    checkButtonTemplate.Checked = false;
                    return;
                }
            }
        }

        UpdateTemplate();
    }

    private void UpdateTemplate()
    {
        // Order matters: the template view is set first, then the section is redrawn, then the
        // details window is refreshed. The details call uses `onlyUpdate` true, so it only updates
        // a window that already exists. It always reads the selection of
        // `dataGridViewMassnahmenSiGe`.
        SetSiGeTemplate(GetCurrentTemplate());
        SetCurrentUiSection(true);
        CallSiGeDetailsForm(dataGridViewMassnahmenSiGe.SelectedIndex, Modul == Module.MassnahmenZukunft ? ItemSource.Zukunft : ItemSource.Projekt, true);
    }
    private void checkBoxBauzeit_CheckedChanged(object? sender, EventArgs e)
    {
        // Toggles the Bauzeit layout; `tabControl_SelectedIndexChanged` also sets this checkbox,
        // so changing tabs goes through here too.
        SetBauzeitLayout(checkBoxBauzeit.Checked);
    }

    /// <summary>
    /// Entläd die Vorlagen aus dem Speicher.
    /// </summary>
    /// <param name="uiOps">Bestimmt, ob die zugehörigen Änderung für die UI vorgenommen werden.</param>
    private void UnloadTemplate(bool uiOps, SiGeTemplate? template)
    {
        // If the user cancels the save prompt, or saving fails, the template stays loaded and
        // nothing else changes. A null template is ignored.
        if (template == null || !CloseDirtyTemplate(template))
        {
            return;
        }

        template.UnloadTemplate();

        // Reference comparison decides which project list loses its template links. Only a
        // template that is one of the two in `_data` affects a list.
        if (_data.TemplateSiGe == template)
        {
            _data.ProjectItems.ClearTemplate();
        }

        if (_data.TemplateSiGeZukunft == template)
        {
            _data.ProjectItemsFuture.ClearTemplate();
        }

        if (uiOps)
        {
            checkButtonTemplate.Checked = false;
            SetSiGeTemplate(template, true);
        }
    }

    private void dataGridViewSiGe_SelectionChanged(object sender, EventArgs e)
    {
        // Selection changes raised while the form is loading are ignored.
        if (_formIsLoading)
        {
            return;
        }

        // `onlyUpdate` is true, so a details window that was never opened is not created here.
        CallSiGeDetailsForm(dataGridViewMassnahmenSiGe.SelectedIndex, ItemSource.Projekt, true);
    }

    /// <summary>
    /// Farbe der Links erzeugter Positionen aus der Vorlage ändern.
    /// </summary>
    private void dataGridViewMassnahmenplan_CellFormatting(object? sender, DataGridViewCellFormattingEventArgs e)
    {
        // Only rows whose hidden "T" cell holds the text "T" get purple text; every other row
        // keeps the default style.
        if (dataGridViewMassnahmenSiGe.Rows[e.RowIndex].Cells["T"].Value.ToString() != "T")
        {
            return;
        }

        if (e.CellStyle != null)
        {
            e.CellStyle.ForeColor = Color.Purple;
        }
    }

    /// <summary>
    /// Returns whether the position was found. With `onlyUpdate` true and no match it returns false
    /// and leaves the window alone. With `onlyUpdate` false and no match it still creates and shows
    /// the window and returns false; `menuAnsichtEigenschaften_Click` relies on that false to fall
    /// back to the template position.
    /// </summary>
    public bool CallSiGeDetailsForm(string index, ItemSource item, bool onlyUpdate, bool edit = false)
    {
        // Editing is refused while Bauteile are united; the window is not touched.
        if (_data.BauteileUnited && edit)
        {
            return false;
        }

        SiGeItemProjektCollection col = GetCurrentPositionCol(item);
        SiGeTemplate template = GetCurrentTemplate();

        // In united mode the lookup runs on the united list, but the window still receives the
        // plain `col` for `SetNewItem` and when it is created.
        SiGeItemProjektCollection unitedCol = _data.BauteileUnited ? LogicSiGeItemProjekt.GetUnitedSiGeList(col) : col;

        // Wenn Position nicht gefunden => Return false.
        bool positionFound = item switch
        {
            ItemSource.Projekt => unitedCol.Contains(index),
            ItemSource.Zukunft => unitedCol.Contains(index),
            ItemSource.Template => TemplateActive && template.GetPosition(index) != null,
            _ => false
        };
        // A pure refresh for an unknown index stops here, before any window is created or shown.
        if (!positionFound && onlyUpdate)
        {
            return false;
        }

        // The window is only built on an explicit request. A refresh that arrives before the first
        // open only returns the lookup result.
        if (_formSiGeDetails == null || _formSiGeDetails.IsDisposed)
        {
            // Formular muss beim Programm-Start nicht angezeigt werden.
            if (!onlyUpdate)
            {
                _formSiGeDetails = new FormSiGeDetails(_data, this, null, col, FormSiGeDetails.FormMode.View);
                _formSiGeDetails.UpdatePosition += FormNewOnUpdatePosition;
                _formSiGeDetails.ChangeInTemplate += FormSiGeDetailsOnChangeInTemplate;
            }
        }

        if (_formSiGeDetails is { IsDisposed: false })
        {
            /* Wenn noch eine onlyUpdate Anfrage kommt, obwohl das Form schon geöffnet wurde, dann dem Form die Position setzen. 
               Ansonsten prüfen ob die Position im Projekt-Datagrid "enabled" ist. */

            SiGeItem sgItem = null;
            // An empty index or a failed lookup leaves `sgItem` null, so the window is shown or
            // kept without changing its item.
            if (!string.IsNullOrEmpty(index) && positionFound)
            {
                // Template positions come from the template; project and future positions come
                // from the list that was searched, which is the united list when Bauteile are
                // united.
                sgItem = item == ItemSource.Template ? template.GetPosition(index) : unitedCol[index];
            }

            if (sgItem != null && edit)
            {
                // Edit mode is only switched on when there is an item to edit; otherwise the
                // window keeps its current mode.
                _formSiGeDetails.Mode = FormSiGeDetails.FormMode.Edit;
            }

            // A refresh shows the window only if it is already visible. A hidden window appears
            // only on an explicit request.
            if (!onlyUpdate || _formSiGeDetails.Visible)
            {
                _formSiGeDetails.Show();
            }

            if (sgItem != null)
            {
                _formSiGeDetails.SetNewItem(sgItem, col);
            }

            if (edit)
            {
                _formSiGeDetails.FocusTextBoxStichwort();
            }

            _formSiGeDetails.BringToFront();
        }

        return positionFound;
    }

    /// <summary>
    /// Event Aufruf falls im Details Form Änderungen in der Vorlage vorgenommen wurden.
    /// </summary>
    private void FormSiGeDetailsOnChangeInTemplate(object? sender, EventArgsTyped<SiGeItemProjekt> e)
    {
        SiGeTemplate? template = GetCurrentTemplate();
        // The edited position is added to the active template first, so `InitTemplate` below sees
        // it in `Positions`.
        template.AddPosition(e.Value, ModuleToDataType(Modul));

        // Re-links only the project list that belongs to this template, then redraws the template
        // view.
        if (template == _data.TemplateSiGe)
        {
            _data.ProjectItems.InitTemplate(_data.TemplateSiGe.Positions);
        }
        else if (template == _data.TemplateSiGeZukunft)
        {
            _data.ProjectItemsFuture.InitTemplate(_data.TemplateSiGeZukunft.Positions);
        }

        SetSiGeTemplate(template, true);
    }

    /// <summary>
    /// Event falls SearchBox Text sich ändert ohne das Enter oder Button gedrückt wurden.
    /// </summary>
    /// <param name="sender">FavFilterControl</param>
    private void filterControlTemplate_FilterTextChanged(object sender, EventArgs e)
    {
        // Typing in the filter only searches while the template view is active.
        if (TemplateActive)
        {
            SetTemplateSelection();
        }
    }

    /// <summary>
    /// Synchronisiert die Selektion im LinkDataGrid mit einer Textsuche. Die Suche beginnt an der aktuellen Selektion.
    /// Bei erneutem Aufruf wird nach einem weiteren Treffer gesucht und ein Feedback gegeben, wenn nichts gefunden wird.
    /// Bei groß- und kleinschreibung wird nicht unterschieden.
    /// </summary>
    private void SetTemplateSelection()
    {
        // Search order is: rows after the selected row, then wrap to row 0 and go up to the
        // selected row. For example, with 10 rows and row 3 selected, rows 4–9 are checked, then
        // 0–3.
        string? search = filterControlTemplate.Text;

        if (string.IsNullOrWhiteSpace(search) || dataGridViewSelection.RowCount == 0)
        {
            return;
        }

        // Finds the row whose "Index" cell equals the selected index. With no selection the value
        // is -1, so the first loop covers every row and the second loop does nothing.
        int startRowIndex = dataGridViewSelection.GetRowPerColumnValue("Index", dataGridViewSelection.SelectedIndex)?.Index ?? -1;
        int rowsTotal = dataGridViewSelection.RowCount;

        // Only non-empty string values in the "Text" column can match, compared case-insensitively
        // under the current culture.
        bool IsCellMatch(DataGridViewCell? cell) => cell?.Value is string value
                                                    && !string.IsNullOrEmpty(value)
                                                    && value.Contains(search, StringComparison.CurrentCultureIgnoreCase);

        void ActivateAndScroll(int rowIndex)
        {
            // Clears the old selection first, so only the match stays selected.
            dataGridViewSelection.CleanSelection();
            dataGridViewSelection.CurrentCell = dataGridViewSelection.Rows[rowIndex].Cells["Text"];
            dataGridViewSelection.SelectRow(rowIndex);
            dataGridViewSelection.SetActiveRow(rowIndex);
            dataGridViewSelection.PerformFormat(dataGridViewSelection.Rows[rowIndex]);
            // Scrolls so the match has up to five rows above it. For example, a match in row 12
            // puts row 7 at the top; a match in row 3 puts row 0 at the top.
            dataGridViewSelection.FirstDisplayedScrollingRowIndex = Math.Max(rowIndex - 5, 0);
        }

        // Ab aktueller Zeile bis zum Ende suchen
        for (int i = startRowIndex + 1; i < rowsTotal; i++)
        {
            if (IsCellMatch(dataGridViewSelection.Rows[i].Cells["Text"]))
            {
                ActivateAndScroll(i);
                return;
            }
        }

        // Wenn nichts gefunden, von Anfang bis zur aktuellen Zeile suchen
        for (int i = 0; i <= startRowIndex; i++)
        {
            if (IsCellMatch(dataGridViewSelection.Rows[i].Cells["Text"]))
            {
                // A match in this wrapped pass is selected even if it comes before the starting
                // row.
                ActivateAndScroll(i);

                // Wenn die gefundene Zeile dieselbe ist, bei der wir gestartet sind, also ein eindeutiger Treffer.
                if (i == startRowIndex)
                {
                    FormUtils.ShowMessageBoxInformation(Properties.Resources.FormSiGe_FilterOneMatch);
                }

                return;
            }
        }

        // Kein Erfolg
        FormUtils.ShowMessageBoxWarning(Properties.Resources.FormSiGe_FilterNoMatch);
    }

    private void filterControlProject_FilterTextChanged(object sender, EventArgs e)
    {
        // Filtering the project view simply redraws the current section.
        SetCurrentUiSection();
    }

    /// <summary>
    /// Verhindert eine Fehlermeldung falls BoolTemplate in der Zelle einen Boolwert hat beim Edit aber die Spalte auf ComboBox gestellt wird.
    /// </summary>
    private void _dataGridViewBauzeit_DataError(object? sender, DataGridViewDataErrorEventArgs e)
    {
    }

    /// <summary>
    /// Fügt eine LandOrtPosition in das aktuelle DataGrid ein.
    /// </summary>
    /// <param name="e">Die Position die als letzte in der AutoCompleteList verwendet wurde.</param>
    private void FormNewOnNewPosition(object sender, EventArgsTyped<SiGeItemProjekt> e)
    {
        // The current position is read before any insert, because it decides where the new rows
        // go.
        SiGeItemProjekt? lastPosition = CurrentPosition;
        SiGeItemProjektCollection col = GetCurrentPositionCol(Modul);

        // United mode inserts one copy of the new position per Bauteil, each placed next to that
        // Bauteil's copy of the current position.
        if (_data.BauteileUnited)
        {
            // Without a current position, `insertIndex` just counts up. For example, three
            // Bauteile are inserted at 0, 1 and 2.
            int insertIndex = 0;
            foreach (var bauteil in _data.Bauteile)
            {
                SiGeItemProjekt bauteilPos = SiGeItemProjekt.Copy(e.Value);
                bauteilPos.Bauteil = bauteil;

                if (lastPosition != null)
                {
                    SiGeItemProjekt lastPositionCopy = SiGeItemProjekt.Copy(lastPosition);
                    lastPositionCopy.Bauteil = bauteil;

                    // Find position
                    if (col.Contains(lastPositionCopy.IndexProject))
                    {
                        insertIndex = col[lastPositionCopy.IndexProject].Id;
                    }
                    else
                    {
                        insertIndex = -1;
                    }

                    //Wenn einereiner BT im BZ-Arr nicht aktiv ist, muss sie gelöscht werden, um BZ sauber wieder zuordnen zu können.
                    if (bauteilPos is SiGeItemProjektMain posMain)
                    {
                        // Loops over a snapshot from `ToList` because entries are removed from
                        // `Bauzeit` during the loop.
                        foreach (var bzItem in posMain.Bauzeit.ToList())
                        {
                            // Bauzeit entries that belong to another Bauteil are dropped; the rest
                            // are re-parented to this Bauteil's copy.
                            if (bzItem.Parent.Bauteil != bauteil)
                            {
                                posMain.Bauzeit.Remove(bzItem);
                            }
                            else
                            {
                                bzItem.Parent = bauteilPos;
                            }
                        }
                    }
                }

                if (insertIndex != -1)
                {
                    col.InsertLine(bauteilPos, insertIndex);
                }

                // The increment only matters when there is no current position, since otherwise
                // the next iteration looks up the index again.
                insertIndex++;
            }
        }
        else
        {
            // Single-Bauteil mode stamps the selected Bauteil on the new position and inserts at
            // the current position's `Id`, or at 1 when nothing is selected.
            e.Value.Bauteil = _data.SelectedBauteil;
            col.InsertLine(e.Value, lastPosition?.Id ?? 1);
        }

        // Numbers are recomputed after the insert, then the view is redrawn with the incoming
        // position's index as the selection target.
        col.ReNumberList();
        SetCurrentUiSection(true, e.Value.Index);
    }

    /// <summary>
    /// Entfernt und fügt die zuletzt geöffneten Projekte in das Dropdown Menü hinzu.
    /// </summary>
    private void HandleRecentProjectsMenu()
    {
        // Clears the old entries between the two separators, then adds up to `RecentProjectCount`
        // recent SiGe projects, each linked to `OnLastProjectClick`.
        FormUtils.RemoveItemsFromMenu(menuDatei, menuDateiSeparator2, menuDateiSeparator3);
        FormUtils.AddRecentProjectsToMenu(Dc.ConfigMch, menuDatei, menuDateiSeparator2, OnLastProjectClick, Dc.ConfigPrg.RecentProjectCount, LogicProjectIndex.FileType.SigeFile);
    }

    /// <summary>
    /// Routine läd die angeklickte Datei und fügt sie in das geöffnete Fenster ein.
    /// </summary>
    private async void OnLastProjectClick(object? sender, EventArgs e)
    {
        // Assumes the handler is only attached to recent-project menu items.
        ToolStripMenuItem? activeMenuItem = (ToolStripMenuItem)sender!;
        AvaError ae = new AvaError(Properties.Resources.FormSiGe_ProjectOpenTitle);
        string filePath = "";
        try
        {
            filePath = FileLoader.ProjectPathFromMenuItem(activeMenuItem.Text, Dc.ConfigSys.PathProjects).ProjektFilePath;
            // Tries the `.sgx` file first and falls back to `.sg`. For example, "Bau.sg" is first
            // checked as "Bau.sgx" and only used as "Bau.sg" if that file does not exist.
            filePath = Path.ChangeExtension(filePath, ".sgx");
            if (!File.Exists(filePath))
            {
                filePath = Path.ChangeExtension(filePath, ".sg");
            }

            ILoadOperationSiGe loadOp = new LoadFilePathSiGe(Dc, Dc.Project, _data.SelectedLb, filePath, statusLabel, progressBar);
            // The load operation can be cancelled while it is being built; returning here also
            // skips the report below.
            if (((LoadFilePathSiGe)loadOp).IsCanceled)
            {
                return;
            }

            await DoFileOperationAsync(SiGeOperation.Load, ae, loadOp);
        }
        catch (Exception ex)
        {
            // Any exception is written to the report with the path it was trying to use, and the
            // report is then shown like a normal result.
            ae.OnErrorFile(filePath, ErrorType.Error, ex.Message);
        }

        ae.ShowReportConfirmationInStatusOrWarning(Dc, statusLabel, Properties.Resources.FormSiGe_ProjectOpenSuccess, Properties.Resources.FormSiGe_ProjectOpenError);
    }

    /// <summary>
    /// Event Aufruf falls in UI ein anderes Bauteil aus der ComboBox selektiert wurde. Verändert die Ansicht.
    /// </summary>
    private void siGeBtSelector_OnSelectedBtChanged(object sender, EventArgsTyped<SiGeBauteil> e)
    {
        _data.SelectedBauteil = e.Value;

        SetCurrentUiSection();
        SetDataGridViewSelection(GetCurrentTemplate(), true);
    }

    /// <summary>
    /// Schließt alle LandOrt Subforms falls sie geöffnet sind.
    /// </summary>
    private void CloseAllSubForms()
    {
        // Only windows that exist and are not yet disposed are closed.
        if (_formSiGeDetails is { IsDisposed: false })
        {
            _formSiGeDetails.Close();
        }

        if (_formNews is { IsDisposed: false })
        {
            _formNews.Close();
        }
    }

    /// <summary>
    /// Schließt die Vorlage und prüft auf die Notwendigkeit zu speichern.
    /// </summary>
    private bool CloseDirtyTemplate(SiGeTemplate? only = null)
    {
        // Asks only when a loaded template has unsaved changes. Otherwise the result is true. "No"
        // discards and also returns true. Without a given template both templates are checked.
        foreach (SiGeTemplate? template in only != null ? new[] { only } : new[] { _data.TemplateSiGe, _data.TemplateSiGeZukunft })
        {
            // Null templates fail the property pattern and are skipped, so passing both templates
            // is allowed when one is missing.
            if (template is { IsLoaded: true, IsDirty: true })
            {
                DialogResult dialogResult = AvaMessageBox.Show(Properties.Resources.FormSiGe_QSaveChangesInTemplate,
                    ProductConfig.Instance.ProgramName, MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Question);

                // "Yes" followed by a failed save aborts with false. A successful save, or "No",
                // moves on to the next template.
                if (dialogResult == DialogResult.Yes)
                {
                    AvaError ae = new AvaError("SiGe-Vorlage speichern");
                    if (!template.TrySaveFile(ae))
                    {
                        ae.ShowReportWhenError(Dc, "Die SiGe-Vorlage wurde nicht gespeichert.");
                        return false;
                    }
                }

                if (dialogResult == DialogResult.Cancel)
                {
                    return false;
                }
            }
        }

        return true;
    }

    private void timerAutosave_Tick(object sender, EventArgs e)
    {
        // Autosave skips ticks that arrive during loading or during another file operation.
        if (IsLoading || _fileOperationInProgress)
        {
            return;
        }

        AvaError ae = new AvaError(Properties.Resources.FormSiGe_ProjectAutosaveTitle);
        // `&&` binds before `||`: autosave is skipped when the project is clean, empty and has
        // unchanged document info, or at any time in read-only mode.
        if (_data is { IsDirty: false, ProjectItems.Count: 0 } && _data.DocumentTrack.DocInfoEqual(ae) || Dc.ReadOnlyMode)
        {
            return;
        }

        // The save runs on a worker thread while this loop keeps pumping window messages. The UI
        // stays responsive, but the handler returns only after the save has finished.
        var task = Task.Run(() => _data.DoAutosave(_fhSiGe, new SaveFilePath("", DataTypes.SiGeClass.SiGePathWork), ae));
        while (!task.IsCompleted)
        {
            Application.DoEvents();
        }

        ae.ShowReportConfirmationInStatusOrError(Dc, statusLabel, Properties.Resources.FormSiGe_ProjectAutosaveSuccess, Properties.Resources.FormSiGe_ProjectAutosaveError, true);
    }

    private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Insert is disabled on the united tab, and the Bauzeit checkbox only works on the main
        // tab. Returning to the main tab restores its last saved state.
        buttonInsert.Enabled = tabControl.SelectedTab != tabPageUnited;

        if (tabControl.SelectedTab != tabPageMain)
        {
            checkBoxBauzeit.Enabled = false;
            checkBoxBauzeit.Checked = false;
        }
        else
        {
            checkBoxBauzeit.Enabled = true;
            checkBoxBauzeit.Checked = _checkBoxBauzeitLastState;
        }

        menuBearbeitenSeperator3.Visible =
        menuBearbeitenBauzeitBearbeiten.Visible = tabControl.SelectedTab == tabPageMain;

        menuBearbeitenMassnahmenBeauftragen.Visible = tabControl.SelectedTab == tabPageMain || tabControl.SelectedTab == tabPageUnited;

        // The template button reflects whether the template for the tab is loaded: the
        // future-planning template on that tab, the SiGe template everywhere else.
        checkButtonTemplate.Checked = (tabControl.SelectedTab == tabPageZukuenftige)
            ? _data.TemplateSiGeZukunft?.IsLoaded == true
            : _data.TemplateSiGe?.IsLoaded == true;
        // The section is redrawn before the template view is set, matching the order in
        // `UpdateTemplate`.
        SetCurrentUiSection(true);
        SetSiGeTemplate(GetCurrentTemplate());
    }

    /// <summary>
    /// Flattens the Bauzeit entries of all `SiGeItemProjektMain` items into one collection. Other
    /// item types add nothing, and an empty input gives an empty result.
    /// </summary>
    public static SiGeBauzeitItemCollection GetBauzeit(SiGeItemProjektCollection sgItems)
    {
        SiGeBauzeitItemCollection result = new SiGeBauzeitItemCollection();
        foreach (var item in sgItems)
        {
            if (item is SiGeItemProjektMain itemMain)
            {
                foreach (var bauzeit in itemMain.Bauzeit)
                {
                    result.Add(bauzeit);
                }
            }
        }

        return result;
    }
    #endregion

    #region Menü

    //Menü -> Datei
    #region Datei

    /// <summary>
    ///     Erstellung eines neuen Projektes.
    /// </summary>
    private async void menuDateiNeu_Click(object sender, EventArgs e)
    {
        try
        {
            AvaError ae = new AvaError(Properties.Resources.FormSiGe_ProjectNewTitle);
            // Three outcomes are handled: null means save first, false means abort, and any other
            // value goes straight to creating the new project.
            var saveDirty = _fhSiGe.CloseDirtyProject(ae);
            if (saveDirty == null)
            {
                // Speichern
                AvaError? aeSave = new(Properties.Resources.FormSiGe_ProjectSaveTitle);
                // If saving fails or is cancelled, the current project stays loaded.
                var saved = await SaveProjectFile(aeSave, false);
                aeSave.ShowReportConfirmationInStatusOrError(Dc, statusLabel, Properties.Resources.FormSiGe_ProjectSaveSuccess, Properties.Resources.FormSiGe_ProjectSaveError, true);
                if (!saved)
                {
                    return;
                }
            }
            else if (saveDirty == false)
            {
                return;
            }

            // Reached only when there was nothing to save, the user declined to save, or the save
            // succeeded.
            await DoFileOperationAsync(SiGeOperation.New, ae, null);
            ae.ShowReportConfirmationInStatusOrError(Dc, statusLabel, Properties.Resources.FormSiGe_ProjectNewSuccess, Properties.Resources.FormSiGe_ProjectNewError, false);
        }
        catch (Exception error)
        {
            FormUtils.ShowMessageBoxError(error.Message);
        }
    }

    private async void menuDateiSiGePlanOeffnen_Click(object sender, EventArgs e)
    {
        AvaError? ae = new(Properties.Resources.FormSiGe_ProjectOpenTitle);
        // Unlike `OnLastProjectClick`, no prepared load operation is passed here.
        await DoFileOperationAsync(SiGeOperation.Load, ae, null);
        ae.ShowReportConfirmationInStatusOrWarning(Dc, statusLabel, Properties.Resources.FormSiGe_ProjectOpenSuccess, Properties.Resources.FormSiGe_ProjectOpenError);
    }

    /// <summary>
    ///     Speichert ein vorhandenes Projekt.
    /// </summary>
    private async void menuDateiSiGePlanSpeichern_Click(object sender, EventArgs e)
    {
        try
        {
            AvaError? ae = new(Properties.Resources.FormSiGe_ProjectSaveTitle);
            // The save result is not checked here; failures reach the user through the report in
            // `ae`.
            await SaveProjectFile(ae, false);
            ae.ShowReportConfirmationInStatusOrError(Dc, statusLabel, Properties.Resources.FormSiGe_ProjectSaveSuccess, Properties.Resources.FormSiGe_ProjectSaveError, true);
        }
        catch (Exception error)
        {
            FormUtils.ShowMessageBoxError(error.Message);
        }
    }

    private async void menuDateiSiGePlanSpeichernUnter_Click(object sender, EventArgs e)
    {
        try
        {
            AvaError? ae = new(Properties.Resources.FormSiGe_ProjectSaveTitle);
            await SaveProjectFileAs(ae);
            ae.ShowReportConfirmationInStatusOrError(Dc, statusLabel, Properties.Resources.FormSiGe_ProjectSaveSuccess, Properties.Resources.FormSiGe_ProjectSaveError, true);
        }
        catch (Exception error)
        {
            FormUtils.ShowMessageBoxError(error.Message);
        }
    }

    private async void menuDateiVorlageOeffnen_Click(object sender, EventArgs e)
    {
        AvaError ae = new AvaError(Properties.Resources.FormSiGe_TemplateOpenTitle);
        await DoFileOperationAsync(SiGeOperation.LoadTemplate, ae, null);
        ae.ShowReportConfirmationInStatusOrError(Dc, statusLabel, Properties.Resources.FormSiGe_TemplateOpenSuccess, Properties.Resources.FormSiGe_TempalteOpenError, true);
    }


    private async void menuDateiVorlageSpeichern_Click(object sender, EventArgs e)
    {
        try
        {
            AvaError ae = new AvaError(Properties.Resources.FormSiGe_TemplateSaveTitle);
            await SaveProjektAsTemplate(ae);
            ae.ShowReportConfirmationInStatusOrError(Dc, statusLabel, Properties.Resources.FormSiGe_TemplateSaveSuccess, Properties.Resources.FormSiGe_TemplateSaveError, true);
        }
        catch (Exception error)
        {
            FormUtils.ShowMessageBoxError(error.Message);
        }
    }

    private void menuDateiBeenden_Click(object sender, EventArgs e)
    {
        Close();
    }

    #endregion

    //Menü -> Bearbeiten
    #region Bearbeiten

    /// <summary>
    ///     CallProjectDetailsForm die Projektdaten bearbeiten.
    /// </summary>
    private void menuBearbeitenProjektdaten_Click(object sender, EventArgs e)
    {
        // Text variables are rebuilt from `_data` after the dialog closes, whatever result it
        // returned.
        new FormSiGeKenndaten(Dc).ShowDialog();
        TextVariablesSiGe.SetSiGe(Globals.Tv, _data);
    }

    private void menuBearbeitenProjektdatenBeteiligteFirmen_Click(object sender, EventArgs e)
    {
        using FormContactDatabaseMain formKontakt = new(Dc, Dc.ContactMgr, Dc.Config.ContactDbFile);
        formKontakt.ShowDialog();
    }

    private void menuBearbeitenMassnahmenBeauftragen_Click(object sender, EventArgs e)
    {
        // Commissioning measures is unavailable in the united view.
        if (_data.BauteileUnited)
        {
            return;
        }

        // The shared-measures grid is only refreshed when the dialog ends with OK.
        if (new FormSiGeMassnahmenBeauftragen(Dc, _data).ShowDialog() == DialogResult.OK)
        {
            SetDataGridGemeinsameMaßnahmen();
        }
    }

    private void menuBearbeitenDeckblatt_Click(object sender, EventArgs e)
    {
        // The cover sheet is edited for the measures-plan target; the pre-announcement below uses
        // a plain document with no target.
        CallDevXWords(RichTextDocumentType.Deckblatt, RichTextDocumentTarget.SiGeMassnahmenplan);
    }

    private void menuBearbeitenVorankuendigung_Click(object sender, EventArgs e)
    {
        CallDevXWords(RichTextDocumentType.Dokument, RichTextDocumentTarget.None);
    }
    /// <summary>
    /// Einfügen der ausgewählten Position in die Vorlage.
    /// </summary>
    private void menuBearbeitenInsertPosition_Click(object sender, EventArgs e)
    {
        InsertPosInTemplate();
    }

    private void InsertPosInTemplate()
    {
        // The guards run in order: the united view and missing objects return silently, a
        // protected template shows an error, and a missing or unknown selection shows a warning.
        if (_data.BauteileUnited)
        {
            return;
        }

        SiGeTemplate? template = GetCurrentTemplate();
        SiGeItemProjektCollection? col = GetCurrentPositionCol(Modul);
        AvaDataGridView dataGrid = GetCurrentDataGrid();

        if (template == null || col == null || dataGrid == null)
        {
            return;
        }

        if (!template.CanEdit)
        {
            FormUtils.ShowMessageBoxError(Properties.Resources.FormSiGe_ProtectedTemplateCantBeChanged);
            return;
        }

        if (string.IsNullOrEmpty(dataGrid.SelectedIndex) || !col.Contains(dataGrid.SelectedIndex))
        {
            FormUtils.ShowMessageBoxWarning("Keine Position(en) gewählt!");
            return;
        }

        // Only the single selected row is added, taken from the list that matches the active
        // module.
        var projectItem = col[dataGrid.SelectedIndex];
        template.AddPosition(projectItem, ModuleToDataType(Modul));
        SetSiGeTemplate(template, true);
    }

    private void menuBearbeitenRemovePosition_Click(object sender, EventArgs e)
    {
        RemovePosFromTemplate();
    }

    private void RemovePosFromTemplate()
    {
        if (_data.BauteileUnited)
        {
            return;
        }

        SiGeTemplate? template = GetCurrentTemplate();

        if (template == null)
        {
            return;
        }

        if (!template.CanEdit)
        {
            FormUtils.ShowMessageBoxError(Properties.Resources.FormSiGe_ProtectedTemplateCantBeChanged);
            return;
        }

        // Each selected row of the template grid is matched by its "Index" cell. Rows not found in
        // the template are skipped, and removal uses the position's `IndexTemplate`.
        foreach (DataGridViewRow row in dataGridViewSelection.SelectedRowsMulti)
        {
            string index = row.Cells["Index"].Value.ToString()!;
            if (template.Positions.Contains(index!))
            {
                template.RemovePositon(template.Positions[index].IndexTemplate);
            }
        }

        // Redrawn once after all removals.
        SetSiGeTemplate(template);
    }

    #endregion

    //Menü -> Ansicht
    #region Ansicht

    /// <summary>
    /// Einzelpos.-Form aufrufen.
    /// </summary>
    private void menuAnsichtEigenschaften_Click(object sender, EventArgs e)
    {
        // Opens the project or future position first. Only if that lookup fails and the template
        // grid has a selection is the template position opened instead.
        if (!CallSiGeDetailsForm(dataGridViewMassnahmenSiGe.SelectedIndex, Modul == Module.MassnahmenZukunft ? ItemSource.Zukunft :ItemSource.Projekt,
                false) && !string.IsNullOrEmpty(dataGridViewSelection.SelectedIndex))
        {
            CallSiGeDetailsForm(dataGridViewSelection.SelectedIndex, ItemSource.Template, false);
        }
    }

    private void menuAnsichtZeigeEinAus_Click(object sender, EventArgs e)
    {
        menuAnsichtZeigeEinAus.Checked = !menuAnsichtZeigeEinAus.Checked;
        // The "Aktiv" column is shown only when this menu item and the Bauzeit checkbox are both
        // checked.
        dataGridViewMassnahmenSiGe.SetColumnVisibility("Aktiv", menuAnsichtZeigeEinAus.Checked && checkBoxBauzeit.Checked);
    }

    private void menuAnsichtZeigePositionsnummer_Click(object sender, EventArgs e)
    {
        menuAnsichtZeigePositionsnummer.Checked = !menuAnsichtZeigePositionsnummer.Checked;
        dataGridViewMassnahmenSiGe.SetColumnVisibility("Nr", menuAnsichtZeigePositionsnummer.Checked);
    }

    #endregion

    //Menü -> Drucken
    #region Drucken

    private void menuDruckenBauzeitplan_Click(object sender, EventArgs e)
    {
        using FormPrintBauzeitplan form = new(Dc, Dc.Config.DpSiGeBauzeitplan);
        // The Bauzeit plan always prints the main project items for all Bauteile.
        form.SetData(_data.ProjectItems, _data.Bauteile);
        form.ShowDialog();
    }

    private void menuDruckenTexte_Click(object sender, EventArgs e)
    {
        new FormSiGePrint(Dc, _data, PrintEnums.SiGePrintType.Massnahmenplan).ShowDialog();
    }

    private void menuDruckenPruefliste_Click(object sender, EventArgs e)
    {
        new FormSiGePrintPruefliste(Dc, _data, PrintEnums.SiGePrintType.SiGe).ShowDialog();
    }

    private void menuDruckenGemeinsameMassnahmen_Click(object sender, EventArgs e)
    {
        new FormSiGePrint(Dc, _data, PrintEnums.SiGePrintType.GemeinsameMassnahmen).ShowDialog();
    }

    private void menuDruckenMassnahmenFuture_Click(object sender, EventArgs e)
    {
        new FormSiGePrint(Dc, _data, PrintEnums.SiGePrintType.MassnahmenzukunftPlanung).ShowDialog();
    }
    #endregion

    //Menü -> Einstellungen
    #region Einstellungen

    /// <summary>
    /// Einstellungen/Optionen vornehmen.
    /// </summary>
    private void menuEinstellungenOptionen_Click(object sender, EventArgs e)
    {
        // Blocks a second options dialog while one is open. `finally` clears the flag even if the
        // dialog throws.
        if (_optionsOpening)
        {
            return;
        }
        _optionsOpening = true;
        try
        {
            using var form = new FormSiGeOptions(Dc);
            // The handlers are attached to a form that is disposed when the `using` block ends, so
            // they only fire while the dialog is open.
            form.LeaveApplication += FormOptionsOnLeaveApplication;
            form.UpdateDataGridMain += FormOptionsOnUpdateDataGridMain;
            form.AutoSaveSpanChanged += FormOptionsOnAutoSaveSpanChanged;
            form.ShowDialog(this);
        }
        finally
        {
            _optionsOpening = false;
        }
    }
    #endregion

    #endregion
}
