/*
 * Shows one safety and health plan entry (a Leistung, Gefährdung or Massnahme) and lets the user
 * edit a working copy of it while a second copy is kept as the baseline to compare against.
 * SetNewItem loads an item. SetFormToFormMode then sets read-only states and layout for the mode,
 * SetFormContent copies the item into the controls, and SetFormToType arranges group boxes and
 * tabs for the content type. When edit mode is left, another item is loaded or the form closes,
 * CommitPosChange calls SaveFormContent to write the controls back into the working copy and
 * compares the result with the baseline. It may ask the user, then raises UpdatePosition,
 * NewPosition or ChangeInTemplate for the parent to apply. _formIsLoading stays true while
 * controls are filled from code, so handlers and saves ignore those changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Lb;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Pos;
using LanbeVio.Logics.Parser;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using LanbeVio.UiControls.RichEdit;
using AVALibrary.ContactUi;
using AVALibrary.LbUi;
using AVALibrary.Main;
using AVALibrary.RichTextEdit;
using Baukoordination.DataTypes;
using Baukoordination.Properties;
using Baukoordination.UiControls;

namespace Baukoordination
{
    /// <summary>
    /// Dialog owned by a FormSiGe parent; it changes no list itself and reports accepted changes
    /// only through its three events.
    /// </summary>
    public class FormSiGeDetails : AvaForm
    {
        /// <summary>
        /// Current mode; SetNewItem can switch between Edit and ViewTemplate, and checkBoxEdit
        /// switches between Edit and View, so every method reads it afresh.
        /// </summary>
        public FormMode Mode;
        
        /// <summary>
        /// New is an unsaved entry with Okay/Close buttons, Edit is editable, View is read-only,
        /// and ViewTemplate is read-only for items that are not SiGeItemProjekt.
        /// </summary>
        public enum FormMode{New = 0, Edit, View, ViewTemplate}
        /// <summary>
        /// Project entries searched by GenerateVirtualParentStichwort so that placeholders do not
        /// collide; may be null.
        /// </summary>
        private SiGeItemProjektCollection _currentProjectCollection;
        /// <summary>
        /// Baseline copy: compared with _currentSg in CommitPosChange, used to revert on rejection,
        /// and replaced by a copy of the accepted state.
        /// </summary>
        private SiGeItem _originalSg;
        /// <summary>
        /// Working copy that SaveFormContent writes into; it is built in SetNewItem with Copy or a
        /// copy constructor, never by assigning the passed item.
        /// </summary>
        private SiGeItem _currentSg;

        /// <summary>
        /// Group boxes that SetFormToType removes and re-adds by content type.
        /// </summary>
        private readonly List<GroupBox> _typeDependedGroupBoxes;
        /// <summary>
        /// Tabs that SetFormToType shows only for Massnahme entries or in ViewTemplate.
        /// </summary>
        private readonly List<TabPage> _typeDependedTabPages;
        /// <summary>
        /// Okay and Close buttons, placed into the layout only in New mode.
        /// </summary>
        private readonly List<Button> _formModeDependedButtons;
        
        /// <summary>
        /// Guard flag: while true, SaveFormContent returns false and checkBoxEdit_CheckedChanged
        /// does nothing.
        /// </summary>
        private bool _formIsLoading;
        private readonly FormSiGe _parent;
        private readonly SiGeClass _data;

        /// <summary>
        /// Carries (baseline, working copy) as SiGeItemProjekt; either is null when the item is not
        /// of that type.
        /// </summary>
        public event EventHandler<EventArgsTypedUpdate<SiGeItemProjekt>> UpdatePosition;
        public event EventHandler<EventArgsTyped<SiGeItemProjekt>> NewPosition;
        public event EventHandler<EventArgsTyped<SiGeItemProjekt>> ChangeInTemplate;

        public bool IsInEditMode => Mode == FormMode.Edit;
        /// <summary>
        /// True while the Zeitplan tab is the selected tab.
        /// </summary>
        public bool IsOnTabSchedule => tabControl.SelectedTab == tabPageSchedule;
        
        /// <summary>
        ///     Constructor
        /// </summary>
        public FormSiGeDetails(SiGeClass data, FormSiGe parent, SiGeItem sg, SiGeItemProjektCollection sgCol, FormMode mode = FormMode.View) : base(parent.Dc, "WsFormSiGeDetails", "13")
        {
            InitializeComponent();
            HelpContext = HelpContext.Details;
            _data = data;
            _parent = parent;
            _currentProjectCollection = sgCol;
            _originalSg = sg;
            Mode = mode;
            // Set before Load, so control events raised during initialisation cannot trigger a
            // save.
            _formIsLoading = true;

            _typeDependedGroupBoxes = new List<GroupBox> {groupBoxDescription, groupBoxGefaehrdung, groupBoxFirmen, groupBoxUnterlagen};
            _typeDependedTabPages = new List<TabPage> { tabPageLvPos, tabPageSchedule };
            _formModeDependedButtons = new List<Button> { buttonOkay, buttonCancel };
            // Starts as Cancel; only buttonOkay sets OK, and both CommitPosChange and FormClosing
            // treat OK as "the user wants to keep this".
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        ///     FormSiGeDetails_Load()
        /// </summary>
        private void FormSiGeDetails_Load(object sender, EventArgs e)
        {
            comboBoxSiGeTyp.InitializeComboBox(SiGeItem.ContentType.Massnahme);
            comboBoxSiGeTyp.HideArrowOnReadonly = true;
            dataGridViewListBoxPlaeneUnterlagen.InitializeControl("Unterlage", 60);
            contactSelectorSiGe.InitControl(Dc, Dc.ContactMgr);
            contactSelectorSiGe.ContactInfoFirmaChanged += ContactSelectorSiGeOnContactInfoFirmaChanged;
            dataGridViewListBoxBestimmungen.InitializeControl("Bestimmung", 60);
            dataGridViewListBoxGefaehrdung.InitializeControl("Gefährdung", 60);
            contactShortInfo.InitControl(ContactShortInfo.Mode.View);
            InitTabLvPos();
            zeitplanControl.InitControl(Dc);
            // Forwards new schedule entries from the Zeitplan control to this form's NewPosition
            // subscribers unchanged.
            zeitplanControl.NewPosition += delegate (object o, EventArgsTyped<SiGeItemProjekt> eArgsTyped) { NewPosition?.Invoke(o, eArgsTyped); };

            // General is the default tab, but New and both view modes open on Langtext, so only
            // Edit starts on General.
            tabControl.SelectedTab = tabPageGeneral;
            if (Mode == FormMode.New || Mode == FormMode.View || Mode == FormMode.ViewTemplate)
            {
                tabControl.SelectedTab = tabPageLangtext;
            }
            
            _formIsLoading = true;
            // SetNewItem performs the first fill of all controls from the constructor's item and
            // collection.
            SetNewItem(_originalSg, _currentProjectCollection);
            _formIsLoading = false;
            // Attached after the first fill so that setting the type combo during loading does not
            // run the type-change handler.
            comboBoxSiGeTyp.ValueChanged += ComboBoxSiGeTypOnValueChanged;
        }

        /// <summary>
        ///     ContactSelectorSiGeOnContactInfoFirmaChanged()
        /// </summary>
        private void ContactSelectorSiGeOnContactInfoFirmaChanged(object o, EventArgs eventArgs)
        {
            // Refreshes the company short info from the contact now chosen in the selector.
            contactShortInfo.UpdateKurzInfo(contactSelectorSiGe.Contact, null);
        }

        /// <summary>
        ///     SetNewItem()
        /// </summary>
        public void SetNewItem(SiGeItem sg, SiGeItemProjektCollection currentProjectCollection)
        {
            // Before the item is replaced, pending edits of the previous one are committed in New
            // or Edit, which may show the save question.
            if (Mode == FormMode.New || Mode == FormMode.Edit)
            {
                CommitPosChange(false);
            }
            
            _currentProjectCollection = currentProjectCollection;
            _originalSg = sg;
            if (sg != null)
            {
                // Project items are copied and keep or gain Edit mode; any other SiGeItem is a
                // template entry and forces read-only ViewTemplate.
                if (sg is SiGeItemProjekt sgp){
                    _currentSg = SiGeItemProjekt.Copy(sgp);
                    if (Mode == FormMode.ViewTemplate)
                        Mode = FormMode.Edit;
                }
                else
                {
                    _currentSg = new SiGeItem(sg);
                    Mode = FormMode.ViewTemplate;
                }
            }
            else
            {
                // With no item, the form works on an empty new entry with an equal baseline.
                _currentSg = new SiGeItem();
                _originalSg = new SiGeItem(_currentSg);
            }
            // Set again because SetNewItem can also be called from outside Load.
            _formIsLoading = true;
            checkBoxInsertInTemplate.Checked = false;
            SetFormToFormMode();
            SetFormContent();
            // New entries always start with an empty text box, even when an item was passed in.
            if (Mode == FormMode.New)
            {
                textBoxText.Text = "";
            }

            // Runs after SetFormContent because it reads the type combo value that SetFormContent
            // has just set.
            SetFormToType();
            _formIsLoading = false;
        }

        /// <summary>
        ///     SetFormToFormMode()
        /// </summary>
        private void SetFormToFormMode()
        {
            // The edit toggle is unusable whenever _data.BauteileUnited is true, whatever the
            // mode.
            checkBoxEdit.Enabled = !_data.BauteileUnited;

            if (Mode == FormMode.New || Mode == FormMode.ViewTemplate)
            {
                checkBoxEdit.Visible = false;
            }
            else if (Mode == FormMode.Edit)
            {
                checkBoxEdit.Checked = true;
                checkBoxEdit.Text = Resources.FormSiGeDetails_ButtonCaptionSave;
                checkBoxEdit.Visible = true;
                checkBoxInsertInTemplate.Enabled = true;
                // A protected current template disables the template checkbox and shows a caption
                // for that; otherwise the caption depends on whether the item already has a
                // template.
                if (_parent.GetCurrentTemplate()?.IsProtected ?? false)
                {
                    checkBoxInsertInTemplate.Text = Resources.FormSiGeDetails_ProtectedTemplate;
                    checkBoxInsertInTemplate.Enabled = false;
                }
                else
                {
                    // Matches only a SiGeItemProjekt whose Template is non-null.
                    if (_originalSg is SiGeItemProjekt{Template: not null})
                    {
                        checkBoxInsertInTemplate.Text = Resources.FormSiGeDetails_ChangeInTemplate;
                    }
                    else
                    {
                        checkBoxInsertInTemplate.Text = Resources.FormSiGeDetails_InsertInTemplate;
                    }
                }
            }

            var readonlyMode = Mode == FormMode.View || Mode == FormMode.ViewTemplate;
            
            // Editors go to ReadOnly in the view modes and to View otherwise; SaveFormContent
            // refuses to save while the long text editor is ReadOnly.
            devXEditorHinweise.Mode = readonlyMode ? RichEditMode.ReadOnly : RichEditMode.View;
            devXEditorHinweise.ResetFormMode();
            devXEditorLText.Mode = readonlyMode ? RichEditMode.ReadOnly : RichEditMode.View;
            devXEditorLText.ResetFormMode();
            
            // The type is also locked in Edit, so it can be chosen only for New entries.
            comboBoxSiGeTyp.ReadOnly = readonlyMode || Mode == FormMode.Edit;
            textBoxText.ReadOnly = readonlyMode;
            contactSelectorSiGe.ReadOnly = readonlyMode;
            dataGridViewListBoxPlaeneUnterlagen.ReadOnly = readonlyMode;
            dataGridViewListBoxBestimmungen.ReadOnly = readonlyMode;
            dataGridViewListBoxGefaehrdung.ReadOnly = readonlyMode;
            dataGridViewLvPos.ReadOnly = readonlyMode;
            lbSelectorPosAdd.Enabled = posAddControl.Enabled = buttonRemovePos.Enabled = !readonlyMode;
            zeitplanControl.ReadOnly = readonlyMode;
            tableLayoutPanelAllgemein.RowStyles[2].Height = 0;
            // The right panel with the template checkbox exists only when the parent has a
            // template active in Edit or New; the tab control then spans 3 of the 4 columns
            // instead of all 4.
            if (_parent.TemplateActive && (Mode == FormMode.Edit || Mode == FormMode.New))
            {
                tableLayoutPanel.Controls.Add(tableLayoutPanelRightPanel);
                tableLayoutPanel.SetColumnSpan(tabControl, 3);
            }
            else
            {
                tableLayoutPanel.Controls.Remove(tableLayoutPanelRightPanel);
                tableLayoutPanel.SetColumnSpan(tabControl, 4);
            }
            
            // The Okay/Close row gets a DPI-scaled height of 29 only in New; in other modes the
            // buttons are removed and the row collapses to 0.
            if (Mode == FormMode.New)
            {
                foreach (var b in _formModeDependedButtons)
                {
                    tableLayoutPanel.Controls.Add(b);
                }
                tableLayoutPanel.RowStyles[2].Height = DpiLayout.ScaleHeight(29);
            }
            else
            {
                foreach (var b in _formModeDependedButtons)
                {
                    tableLayoutPanel.Controls.Remove(b);
                }
                tableLayoutPanel.RowStyles[2].Height = 0;
            }
        }

        /// <summary>
        ///     SetFormToType()
        /// </summary>
        private void SetFormToType()
        {
            // Reset first so that a type without a configured colour (Color.Empty) falls back to
            // the system colour instead of keeping the previous type's colour.
            panelTop.BackColor = SystemColors.Control;
            
            if (Dc.ConfigPrg.UiPSiGe.GridFormatLeistungSettings.BgColor != Color.Empty
                && comboBoxSiGeTyp.Value == SiGeItem.ContentType.Leistung)
            {
                panelTop.BackColor = Dc.ConfigPrg.UiPSiGe.GridFormatLeistungSettings.BgColor;
            }
            if (Dc.ConfigPrg.UiPSiGe.GridFormatGefaehrdungSettings.BgColor != Color.Empty 
                && comboBoxSiGeTyp.Value == SiGeItem.ContentType.Gefaehrdung)
            {
                panelTop.BackColor = Dc.ConfigPrg.UiPSiGe.GridFormatGefaehrdungSettings.BgColor;
            }
            if (Dc.ConfigPrg.UiPSiGe.GridFormatMassnahmeSettings.BgColor != Color.Empty 
                && comboBoxSiGeTyp.Value == SiGeItem.ContentType.Massnahme)
            {
                panelTop.BackColor = Dc.ConfigPrg.UiPSiGe.GridFormatMassnahmeSettings.BgColor;
            }
            
            // All type-dependent boxes are removed, then only those for the current type are added
            // into row 0.
            foreach (var groupBox in _typeDependedGroupBoxes)
            {
                tableLayoutPanelAllgemein.Controls.Remove(groupBox);
            }
            
            // Leistung shows the company box across both columns; Gefaehrdung shows the hazard box
            // in column 0; Massnahme shows Bestimmungen and Unterlagen side by side.
            if (_currentSg.CTyp == SiGeItem.ContentType.Leistung)
            {
                tableLayoutPanelAllgemein.Controls.Add(groupBoxFirmen, 0, 0);
                tableLayoutPanelAllgemein.SetColumnSpan(groupBoxFirmen, 2);
            }

            if (_currentSg.CTyp == SiGeItem.ContentType.Gefaehrdung)
            {
                tableLayoutPanelAllgemein.Controls.Add(groupBoxGefaehrdung, 0, 0);
            }
            if (_currentSg.CTyp == SiGeItem.ContentType.Massnahme)
            {
                tableLayoutPanelAllgemein.Controls.Add(groupBoxDescription, 0, 0);
                tableLayoutPanelAllgemein.Controls.Add(groupBoxUnterlagen, 1, 0);
            }

            // A Massnahme whose schedule tab is already present needs no tab changes.
            if (_currentSg.CTyp == SiGeItem.ContentType.Massnahme && tabControl.TabPages.Contains(tabPageSchedule))
                return;
            
            // Otherwise both tabs are removed and re-added only for Massnahme or ViewTemplate; the
            // schedule tab also needs a SiGeItemProjektMain. Example: a Gefaehrdung in Edit ends
            // with neither tab.
            foreach (var tabPage in _typeDependedTabPages)
            {
                tabControl.TabPages.Remove(tabPage);
            }
            if (_currentSg.CTyp == SiGeItem.ContentType.Massnahme || Mode == FormMode.ViewTemplate)
            {
                foreach (var tabPage in _typeDependedTabPages)
                {
                    if (tabPage != tabPageSchedule || _currentSg is SiGeItemProjektMain)
                        tabControl.TabPages.Add(tabPage);
                }
            }
            
        }

        /// <summary>
        ///  SetFormContent()
        /// </summary>
        private void SetFormContent()
        {
            if (_currentSg == null)
                return;
            // A New item whose type is still 0 is shown as Massnahme; for example, an empty new
            // entry opens with Massnahme in the combo.
            var ctyp = Mode == FormMode.New && _currentSg.CTyp == 0 ?
                SiGeItem.ContentType.Massnahme : _currentSg.CTyp;
            comboBoxSiGeTyp.Value = ctyp;
            textBoxText.Text = _currentSg.Text;
            // Both list boxes are filled from the same PrimaryDataList; SaveFormContent reads back
            // only the one that matches the type.
            dataGridViewListBoxBestimmungen.Value = _currentSg.PrimaryDataList.ToStringList();
            dataGridViewListBoxGefaehrdung.Value = _currentSg.PrimaryDataList.ToStringList();
            dataGridViewListBoxPlaeneUnterlagen.Value = _currentSg.Unterlagen.ToStringList();
            if (_currentSg.CTyp == SiGeItem.ContentType.Leistung)
            {
                // For Leistung, the first primary reference string, or null when there is none, is
                // shown as the contact text.
                contactSelectorSiGe.SetTextbox(_currentSg.PrimaryDataList.ToStringList().FirstOrDefault(), false);
            }
            SetDataGridViewLvPos();
            // The schedule control is filled only for SiGeItemProjektMain entries.
            if ((_currentSg as SiGeItemProjektMain) is {} item)
            {
                zeitplanControl.SetControl(new List<SiGeItemProjektMain> {item}, _data);
            }
            // One error object collects load problems from both editors, so at most one report is
            // shown.
            var error = new AvaError(Resources.FormSiGeDetails_TextLoadTitle);
            devXEditorLText.SetText(Dc, _currentSg?.LText, Dc.ConfigPrg.UiPSiGe.FLangtext, false, error, new IRefItem(_currentSg?.Index ?? ""));
            devXEditorHinweise.SetText(Dc, _currentSg?.Hinweise, Dc.ConfigPrg.UiPSiGe.FLangtext, false, error, new IRefItem(_currentSg?.Index ?? ""));
            error.ShowReportWhenError(Dc, Resources.FormSiGeDetails_TextLoadError);
        }

        /// <summary>
        ///  SaveFormContent()
        /// </summary>
        private bool SaveFormContent()
        {
            // No save while loading, without an item, for an invalid item outside New, or while the
            // long text editor is read-only (the view modes). A false result makes CommitPosChange
            // do nothing.
            if (_formIsLoading || _currentSg == null || ((Mode != FormMode.New && !_currentSg.IsValid()) || devXEditorLText.Mode == RichEditMode.ReadOnly))
                return false;
            
            // Parent keyword chain: the working copy's Stichwort, then the baseline's, then a
            // generated placeholder. For example, with both empty and no "~0001" in the project,
            // the result is "~0001".
            string stichwortNeu = !string.IsNullOrEmpty(_currentSg.Leistung.Stichwort)
                ? _currentSg.Leistung.Stichwort
                : !string.IsNullOrEmpty(_originalSg?.Leistung.Stichwort)
                ? _originalSg.Leistung.Stichwort
                : GenerateVirtualParentStichwort();
            
            // Searches the same unchanged collection as the previous line, so when both need a
            // placeholder they get the same value.
            string gefaehrdungNeu = !string.IsNullOrEmpty(_currentSg.Gefaehrdung.Stichwort)
                ? _currentSg.Gefaehrdung.Stichwort
                : !string.IsNullOrEmpty(_originalSg?.Gefaehrdung.Stichwort)
                ? _originalSg.Gefaehrdung.Stichwort
                : GenerateVirtualParentStichwort();

            // The combo value sets the level: Leistung stores the text alone, Gefaehrdung stores
            // it under a Leistung keyword, and Massnahme under both; any other value counts as
            // failure.
            var ok = (SiGeItem.ContentType)(int)comboBoxSiGeTyp.Value switch
            {
                SiGeItem.ContentType.Leistung =>
                    _currentSg.SetText(textBoxText.Text, "", "", SiGeItem.ContentType.Leistung),

                SiGeItem.ContentType.Gefaehrdung =>
                    _currentSg.SetText(stichwortNeu, textBoxText.Text, "", SiGeItem.ContentType.Gefaehrdung),

                SiGeItem.ContentType.Massnahme =>
                    _currentSg.SetText(stichwortNeu, gefaehrdungNeu, textBoxText.Text, SiGeItem.ContentType.Massnahme),
                
                _ => false
            };
            if (!ok)
            {
                FormUtils.ShowMessageBoxError(Resources.FormSiGeDetails_TheParentLineIsNotDefinied);
                return false;
            }
            
            // PrimaryDataList is rebuilt from the control that matches CTyp: the contact selector
            // for Leistung (only a non-null, non-empty reference), the hazard list as Gefahr, or
            // otherwise Bestimmungen as Regulation.
            switch (_currentSg.CTyp)
            {
                case SiGeItem.ContentType.Leistung:
                    _currentSg.PrimaryDataList = new SiGeSourceReferenceCollection();
                    if(contactSelectorSiGe.GetSourceReferenceCpy() != null && !contactSelectorSiGe.GetSourceReferenceCpy().IsEmpty())
                        _currentSg.PrimaryDataList.Add(contactSelectorSiGe.GetSourceReferenceCpy());
                    break;
                case SiGeItem.ContentType.Gefaehrdung:
                    _currentSg.PrimaryDataList = SiGeSourceReferenceCollection.FromStringList(dataGridViewListBoxGefaehrdung.Value, SiGeSourceReference.SourceType.Gefahr);
                    break;
                default:
                    _currentSg.PrimaryDataList = SiGeSourceReferenceCollection.FromStringList(dataGridViewListBoxBestimmungen.Value, SiGeSourceReference.SourceType.Regulation);
                    break;
            }
            _currentSg.Unterlagen = SiGeSourceReferenceCollection.FromStringList(dataGridViewListBoxPlaeneUnterlagen.Value,SiGeSourceReference.SourceType.Attachment);
            // Both rich texts are stored in their internal Langtext form.
            _currentSg.LText = devXEditorLText.Save().LangtextInternal;
            _currentSg.Hinweise = devXEditorHinweise.Save().LangtextInternal;

            // The schedule is saved only for items with DataType.Main.
            if (_currentSg.DTyp == SiGeItem.DataType.Main)
            {
                zeitplanControl.SaveZeitplan();
            }
            return true;
        }

        /// <summary>
        /// Generiert einen virtuellen Ersatz-Stichwort für Zeilen ohne Stichwort,
        /// um die FK-Integrität für Kinder (Massnahme/Gefährdung) zu wahren.
        /// </summary>
        private string GenerateVirtualParentStichwort()
        {
            // Tries "~0001" to "~9999" and returns the first one that no project entry uses as a
            // Leistung or Gefaehrdung Stichwort; with no collection, "~0001" is returned at once.
            for (int i = 1; i <= 9999; i++)
            {
                var candidate = $"~{i:0000}";
                if (_currentProjectCollection == null)
                    return candidate;

                bool exists = _currentProjectCollection.Any(item =>
                    item.Leistung.Stichwort == candidate ||
                    item.Gefaehrdung.Stichwort == candidate);

                if (!exists)
                    return candidate;
            }

            // Fallback
            return $"~{Guid.NewGuid():N}".Substring(0, 9);
        }

        /// <summary>
        /// Returns false only when SaveFormContent refused, which FormClosing uses to keep an
        /// OK-closed form open; any other outcome, including a reverted edit, returns true.
        /// </summary>
        private bool CommitPosChange(bool saveButtonTriggered)
        {
            if (!SaveFormContent()) 
                return false;
            // A change means differing content (also checked through the Main overload) or a
            // differing long text compared as strings.
            if (_currentSg != null
                && ((_currentSg is SiGeItemProjektMain main && !main.IsContentEqual(_originalSg))
                    || !_currentSg.IsContentEqual(_originalSg)
                    || (string)_currentSg.LText != (string)_originalSg.LText))
            {
                // When confirmed is true, no question is asked; DialogResult OK from the Okay
                // button is enough to make it true.
                var confirmed = (string.Equals((string)_currentSg.LText, (string)_originalSg.LText, StringComparison.Ordinal)
                                 && _currentSg is SiGeItemProjektMain mainItem
                                 && mainItem.IsContentEqual((SiGeItemProjektMain)_originalSg)
                                 && mainItem.IsContentEqual(_originalSg))
                                || DialogResult == DialogResult.OK;
                var accepted = false;

                // The Yes/No question is shown only when neither confirmed nor saveButtonTriggered
                // holds, through short-circuit evaluation.
                if (confirmed
                    || saveButtonTriggered 
                    || DialogResult.Yes == AvaMessageBox.Show(
                        Resources.QSaveChangesSiGePosition,
                        ProductConfig.Instance.ProgramName,
                        MessageBoxButtons.YesNo
                    ))
                {
                    // The template gets the result of SiGeItemProjekt.Copy rather than the working
                    // copy itself.
                    if (checkBoxInsertInTemplate.Checked && checkBoxInsertInTemplate.Enabled)
                        ChangeInTemplate?.Invoke(this, new EventArgsTyped<SiGeItemProjekt>(SiGeItemProjekt.Copy(_currentSg as SiGeItemProjekt)));

                    UpdatePosition?.Invoke(this, new EventArgsTypedUpdate<SiGeItemProjekt>(_originalSg as SiGeItemProjekt, _currentSg as SiGeItemProjekt));
                    // The baseline becomes a copy of the accepted state, so the next comparison
                    // starts from it.
                    _originalSg = _currentSg is SiGeItemProjekt sgp ? SiGeItemProjekt.Copy(sgp) : new SiGeItem(_currentSg);
                    accepted = true;
                }
                else
                {
                    // On No, the working copy is rebuilt from the baseline and the controls are
                    // refilled, which discards the edits.
                    _currentSg = _originalSg is SiGeItemProjekt sgp ? SiGeItemProjekt.Copy(sgp) : new SiGeItem(_originalSg);
                    SetFormContent();
                }

                // Runs after either branch, so subscribers also learn of the reverted state. New
                // entries are announced through NewPosition instead, and only when accepted.
                if (Mode == FormMode.Edit && UpdatePosition != null)
                {
                    UpdatePosition.Invoke(this, new EventArgsTypedUpdate<SiGeItemProjekt>(_originalSg as SiGeItemProjekt, _currentSg as SiGeItemProjekt));
                }
                if (Mode == FormMode.New && accepted && NewPosition != null)
                {
                    NewPosition.Invoke(this, new EventArgsTyped<SiGeItemProjekt>(_currentSg as SiGeItemProjekt));
                }

                return true;
            }

            // Even without content changes, a checked and enabled template checkbox still sends
            // the item to the template.
            if (checkBoxInsertInTemplate.Checked && checkBoxInsertInTemplate.Enabled)
                ChangeInTemplate?.Invoke(this, new EventArgsTyped<SiGeItemProjekt>(SiGeItemProjekt.Copy(_currentSg as SiGeItemProjekt)));

            return true;
        }

        /// <summary>
        /// Handle check
        /// </summary>
        private void checkBoxEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Ignores toggles made while controls are filled from code.
            if (_formIsLoading)
                return;
            // Unchecking saves without a question (saveButtonTriggered is true) and then lets the
            // parent reselect the row by Index; checking ends any edit in the parent grid.
            Mode = checkBoxEdit.Checked ? FormMode.Edit : FormMode.View;
            if (Mode == FormMode.View)
            {
                checkBoxEdit.Text = Resources.FormSiGeDetails_ButtonCaptionEdit;
                CommitPosChange(true);
                _parent.SetActiveRow(_currentSg != null ? _currentSg.Index : "");
            }
            else
            {
                checkBoxEdit.Text = Resources.FormSiGeDetails_ButtonCaptionSave;
                _parent.EndDgvEdit();
            }
            
            if (!_formIsLoading)
                SetFormToFormMode();
        }

        /// <summary>
        /// Handle Type Chenged
        /// </summary>
        private void ComboBoxSiGeTypOnValueChanged(object sender, EventArgsTyped<SiGeItem.ContentType> e)
        {
            // Choosing the same type again does nothing.
            if (_currentSg.CTyp == e.Value) return;
            // Restores the parent keywords from the baseline and clears the levels below the new
            // type: Leistung keeps only Leistung, Gefaehrdung keeps Leistung and Gefaehrdung, and
            // Massnahme restores all three.
            switch (e.Value)
            {
                case SiGeItem.ContentType.Massnahme:
                    _currentSg.Leistung.Stichwort = _originalSg.Leistung.Stichwort;
                    _currentSg.Gefaehrdung.Stichwort = _originalSg.Gefaehrdung.Stichwort;
                    _currentSg.Massnahme.Stichwort = _originalSg.Massnahme.Stichwort;
                    break;
                case SiGeItem.ContentType.Gefaehrdung:
                    _currentSg.Leistung.Stichwort = _originalSg.Leistung.Stichwort;
                    _currentSg.Gefaehrdung.Stichwort = _originalSg.Gefaehrdung.Stichwort;
                    _currentSg.Massnahme.SetEmpty();
                    break;
                case SiGeItem.ContentType.Leistung:
                    _currentSg.Leistung.Stichwort = _originalSg.Leistung.Stichwort;
                    _currentSg.Gefaehrdung.SetEmpty();
                    _currentSg.Massnahme.SetEmpty();
                    break;
                default:
                    return;
            }

            SetFormToType();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Both buttons set DialogResult before Close because FormClosing and CommitPosChange
            // read it.
            DialogResult = DialogResult.Cancel;
            Close();
        }
        
        private void buttonOkay_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void FormSiGeDetails_FormClosing(object sender, FormClosingEventArgs e)
        {
           // Only New and Edit commit on close; a refused commit blocks closing only after Okay,
           // so Close still leaves.
           if (Mode == FormMode.New || Mode == FormMode.Edit)
           {
               if (!CommitPosChange(false)
                   && DialogResult == DialogResult.OK)
               {
                   e.Cancel = true;
                   return;
               }
           }
           // The rich editors are disposed here explicitly, after the commit that read their text.
           devXEditorLText.Dispose();
           devXEditorHinweise.Dispose();
        }

        #region Tab
        /// <summary>
        /// Wires the position tab: the LB selector, the position add control and its dialog, and
        /// the grid.
        /// </summary>
        private void InitTabLvPos()
        {
            InitDataGridLvPos();
            lbSelectorPosAdd.InitializeLbSelector(Dc, Dc.Project);
            lbSelectorPosAdd.ValueChanged += LbSelectorPosAddOnValueChanged;
            posAddControl.InitControl(Dc, PosAddControl.Mode.Dynamic);
            posAddControl.InitData(Dc.Project);
            posAddControl.CallFormPosSelection += PosAddControlOnCallFormPosSelection;
            posAddControl.PositionstextAdded += PosAddControlOnLpPositionAdded;
        }

        private void InitDataGridLvPos()
        {
            // Index is a hidden column that serves as the key for single selection and for
            // removing a row.
            dataGridViewLvPos.InitDataTable(Dc.ConfigPrg.UiPSiGe);
            dataGridViewLvPos.InitDataColumns(new object[] { "Position", "LB", "Index", "Stichwort" });
            dataGridViewLvPos.SetColumn("Position", Resources.FormSiGeDetails_ColPosition, AvaDataType.String, 90, false, true);
            dataGridViewLvPos.SetColumn("LB", Resources.FormSiGeDetails_ColLb, AvaDataType.String, 35, false, true);
            dataGridViewLvPos.SetHiddenColumn("Index");
            dataGridViewLvPos.SetColumn("Stichwort", Resources.FormSiGeDetails_ColStichwort, AvaDataType.String, maxChar: 90);
            dataGridViewLvPos.SetSingleSelect("Index");
            dataGridViewLvPos.DeleteKeyPressed += AvaDataGridViewLvPosOnDeleteKeyPressed;
        }
        
        private void SetDataGridViewLvPos()
        {
            // The grid is rebuilt from LvPosList on every change; BeginLoadData/EndLoadData
            // bracket the bulk insert.
            dataGridViewLvPos.DataTable.Rows.Clear();
            dataGridViewLvPos.DataTable.BeginLoadData();
            foreach (var siGePos in _currentSg.LvPosList)
            {
                DataRow dataRow = dataGridViewLvPos.DataTable.NewRow();
                dataRow["Position"] = siGePos.Position.PrintPosNumber();
                dataRow["LB"] = siGePos.Position.Leistungsbuch.Nummer;
                dataRow["Index"] = siGePos.Position.Index;
                dataRow["Stichwort"] = siGePos.Stichwort;
                dataGridViewLvPos.DataTable.Rows.Add(dataRow);
            }
            dataGridViewLvPos.DataTable.EndLoadData();
            dataGridViewLvPos.PerformFormat();
        }

        private void LbSelectorPosAddOnValueChanged(object sender, EventArgs e)
        {
            // The chosen LB becomes the project's selected LB, which the add controls work from.
            Dc.Project.SelectedLb = ((LbSelector)sender).Value;
        }

        private void PosAddControlOnCallFormPosSelection(object sender, PositionstextAuswahlEventArgs e)
        {
            // Modal selection dialog; its events update LB and LG and add the chosen positions to
            // this item.
            var f = new FormSiGePositionSelection(Dc, lbSelectorPosAdd.Value);
            f.SelectedLbUpdate += FormLpAuswahlOnSelectedLbUpdate;
            f.SelectedLgUpdate += FormLpAuswahlOnSelectedLgUpdate;
            f.PositionSelected += FormLpAuswahlOnPositionSelected;
            f.ShowDialog();
        }
        
        private void PosAddControlOnLpPositionAdded(object sender, EventArgsTyped<Positionstext> e)
        {
            var text = new SiGePosReference(e.Value);
            // Positions are matched by Index; a duplicate is not added and an error naming its
            // position number is shown.
            if (!_currentSg.LvPosList.Contains(text.Index))
            {
                _currentSg.LvPosList.Add(text);
                SetDataGridViewLvPos();
            }
            else
            {
                FormUtils.ShowMessageBoxError(string.Format(Resources.FormSiGeDetails_PositionIsAlreadyExisiting, e.Value.PrintPosNumber()));
            }
        }

        private void FormLpAuswahlOnSelectedLgUpdate(object sender, EventArgsTyped<string> e)
        {
            posAddControl.SetLg(e.Value);
        }
        
        private void FormLpAuswahlOnPositionSelected(object sender, PositionstextEventArgs e)
        {
            // Adds every selected position, then redraws the grid once.
            foreach(var p in e.PtList)
                _currentSg.LvPosList.Add(new SiGePosReference(p));
            SetDataGridViewLvPos();
        }

        private void FormLpAuswahlOnSelectedLbUpdate(object sender, EventArgsTyped<Leistungsbuch> e)
        {
            // A null LB clears the selector number, and the project's selected LB then follows the
            // selector.
            lbSelectorPosAdd.CurrentLbNumber = e.Value != null ? e.Value.Nummer : "";
            Dc.Project.SelectedLb = lbSelectorPosAdd.Value;
        }

        private void AvaDataGridViewLvPosOnDeleteKeyPressed(object sender, EventArgs e)
        {
            // Routing the key through the button lets the button's Enabled state, cleared in the
            // read-only modes, also govern the key.
            buttonRemovePos.PerformClick();
        } 

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // Nothing happens without a selection or when the selected Index is not in LvPosList.
            if (string.IsNullOrEmpty(dataGridViewLvPos.SelectedIndex) || !_currentSg.LvPosList.Contains(dataGridViewLvPos.SelectedIndex)) return;
            _currentSg.LvPosList.Remove(dataGridViewLvPos.SelectedIndex);
            SetDataGridViewLvPos();
        }
        #endregion Tab
        
        /// <summary>
        /// Fokus auf TabPage Zeitplan setzen
        /// </summary>
        public void FocusZeitplanTab()
        {
            tabControl.SelectedTab = tabPageSchedule;
        }

        private void FormSiGeDetails_KeyDown(object sender, KeyEventArgs e)
        {
            // In the view modes, or in Edit with focus in the text box, Up, Down and Enter go to
            // the parent grid and focus returns here; KeyPreview lets the form see these keys
            // first.
            if (Mode == FormMode.View || Mode == FormMode.ViewTemplate || (Mode == FormMode.Edit && this.ActiveControl == textBoxText))
            {
                if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Enter)
                {
                    e.Handled = true;
                    _parent.SendKeyToGrid(e.KeyCode);
                    Focus();
                }
            }
        }

        public void FocusTextBoxStichwort()
        {
            textBoxText.Focus();
        }

        #region Designer

        /// <summary>
        /// Designer container for components; Dispose releases it when it is set.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the outer four-column table (header row, tab row, button row) and the tab
        /// contents; SetFormToFormMode and SetFormToType later add and remove controls in these
        /// tables.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel = new TableLayoutPanel();
            buttonCancel = new AvaButton();
            buttonOkay = new AvaButton();
            panelTop = new Panel();
            textBoxText = new SydanixTextBox();
            comboBoxSiGeTyp = new ComboBoxSiGeTyp();
            tabControl = new TabControl();
            tabPageLangtext = new TabPage();
            devXEditorLText = new DevXEditor();
            tabPageGeneral = new TabPage();
            tableLayoutPanelAllgemein = new TableLayoutPanel();
            groupBoxDescription = new GroupBox();
            dataGridViewListBoxBestimmungen = new AvaDataGridViewListBox();
            groupBoxUnterlagen = new GroupBox();
            dataGridViewListBoxPlaeneUnterlagen = new AvaDataGridViewListBox();
            groupBoxHinweis = new GroupBox();
            devXEditorHinweise = new DevXEditor();
            groupBoxFirmen = new GroupBox();
            contactShortInfo = new ContactShortInfo();
            contactSelectorSiGe = new ContactSelectorSiGe();
            groupBoxGefaehrdung = new GroupBox();
            dataGridViewListBoxGefaehrdung = new AvaDataGridViewListBox();
            tabPageLvPos = new TabPage();
            tableLayoutPanelPositionen = new TableLayoutPanel();
            posAddControl = new PosAddControl();
            dataGridViewLvPos = new AvaDataGridView();
            buttonRemovePos = new AvaButton();
            lbSelectorPosAdd = new LbSelector();
            tabPageSchedule = new TabPage();
            zeitplanControl = new ZeitplanControl();
            checkBoxEdit = new CheckBox();
            tableLayoutPanelRightPanel = new TableLayoutPanel();
            checkBoxInsertInTemplate = new CheckBox();
            tableLayoutPanel.SuspendLayout();
            panelTop.SuspendLayout();
            tabControl.SuspendLayout();
            tabPageLangtext.SuspendLayout();
            tabPageGeneral.SuspendLayout();
            tableLayoutPanelAllgemein.SuspendLayout();
            groupBoxDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridViewListBoxBestimmungen).BeginInit();
            groupBoxUnterlagen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridViewListBoxPlaeneUnterlagen).BeginInit();
            groupBoxHinweis.SuspendLayout();
            groupBoxFirmen.SuspendLayout();
            groupBoxGefaehrdung.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridViewListBoxGefaehrdung).BeginInit();
            tabPageLvPos.SuspendLayout();
            tableLayoutPanelPositionen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridViewLvPos).BeginInit();
            tabPageSchedule.SuspendLayout();
            tableLayoutPanelRightPanel.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 4;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 126F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanel.Controls.Add(buttonCancel, 3, 2);
            tableLayoutPanel.Controls.Add(buttonOkay, 2, 2);
            tableLayoutPanel.Controls.Add(panelTop, 0, 0);
            tableLayoutPanel.Controls.Add(tabControl, 0, 1);
            tableLayoutPanel.Controls.Add(checkBoxEdit, 3, 0);
            tableLayoutPanel.Controls.Add(tableLayoutPanelRightPanel, 3, 1);
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Margin = new Padding(3, 3, 3, 3);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 3;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel.Size = new Size(763, 632);
            tableLayoutPanel.TabIndex = 1;
            // 
            // buttonCancel
            // 
            buttonCancel.Location = new Point(660, 605);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Anchor = AnchorStyles.Left;
            buttonCancel.TabIndex = 1;
            buttonCancel.Text = "Schließen";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += buttonClose_Click;
            // 
            // buttonOkay
            // 
            buttonOkay.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonOkay.Location = new Point(554, 605);
            buttonOkay.Name = "buttonOkay";
            buttonOkay.TabIndex = 16;
            buttonOkay.Text = "Okay";
            buttonOkay.UseVisualStyleBackColor = true;
            buttonOkay.Click += buttonOkay_Click;
            // 
            // panelTop
            // 
            panelTop.BackColor = Color.FromArgb(255, 192, 192);
            tableLayoutPanel.SetColumnSpan(panelTop, 3);
            panelTop.Controls.Add(textBoxText);
            panelTop.Controls.Add(comboBoxSiGeTyp);
            panelTop.Dock = DockStyle.Fill;
            panelTop.Location = new Point(2, 2);
            panelTop.Margin = new Padding(2);
            panelTop.Name = "panelTop";
            panelTop.Size = new Size(653, 26);
            panelTop.TabIndex = 15;
            // 
            // textBoxText
            // 
            textBoxText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textBoxText.Location = new Point(4, 3);
            textBoxText.Name = "textBoxText";
            textBoxText.ReadOnly = true;
            textBoxText.Size = new Size(525, 24);
            textBoxText.TabIndex = 1;
            // 
            // comboBoxSiGeTyp
            // 
            comboBoxSiGeTyp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            comboBoxSiGeTyp.BackColor = SystemColors.Control;
            comboBoxSiGeTyp.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxSiGeTyp.HideArrowOnReadonly = true;
            comboBoxSiGeTyp.Location = new Point(531, 2);
            comboBoxSiGeTyp.MaximumSize = new Size(0, 0);
            comboBoxSiGeTyp.Name = "comboBoxSiGeTyp";
            comboBoxSiGeTyp.ReadOnly = false;
            comboBoxSiGeTyp.Size = new Size(122, 23);
            comboBoxSiGeTyp.TabIndex = 2;
            // 
            // tabControl
            // 
            tableLayoutPanel.SetColumnSpan(tabControl, 3);
            tabControl.Controls.Add(tabPageLangtext);
            tabControl.Controls.Add(tabPageGeneral);
            tabControl.Controls.Add(tabPageLvPos);
            tabControl.Controls.Add(tabPageSchedule);
            tabControl.Dock = DockStyle.Fill;
            tabControl.Location = new Point(4, 33);
            tabControl.Margin = new Padding(3, 3, 3, 3);
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.Size = new Size(649, 566);
            tabControl.TabIndex = 0;
            // 
            // tabPageLangtext
            // 
            tabPageLangtext.Controls.Add(devXEditorLText);
            tabPageLangtext.Location = new Point(4, 24);
            tabPageLangtext.Margin = new Padding(3, 3, 3, 3);
            tabPageLangtext.Name = "tabPageLangtext";
            tabPageLangtext.Padding = new Padding(4, 3, 4, 3);
            tabPageLangtext.Size = new Size(641, 538);
            tabPageLangtext.TabIndex = 1;
            tabPageLangtext.Text = "Langtext";
            tabPageLangtext.UseVisualStyleBackColor = true;
            // 
            // devXEditorLText
            // 
            devXEditorLText.AcceptsEscape = true;
            devXEditorLText.Dock = DockStyle.Fill;
            devXEditorLText.Location = new Point(4, 3);
            devXEditorLText.Margin = new Padding(4, 3, 4, 0);
            devXEditorLText.Mode = RichEditMode.View;
            devXEditorLText.Name = "devXEditorLText";
            devXEditorLText.Size = new Size(633, 532);
            devXEditorLText.TabIndex = 17;
            // 
            // tabPageGeneral
            // 
            tabPageGeneral.Controls.Add(tableLayoutPanelAllgemein);
            tabPageGeneral.Location = new Point(4, 24);
            tabPageGeneral.Margin = new Padding(3, 3, 3, 3);
            tabPageGeneral.Name = "tabPageGeneral";
            tabPageGeneral.Padding = new Padding(4, 3, 4, 3);
            tabPageGeneral.Size = new Size(622, 530);
            tabPageGeneral.TabIndex = 0;
            tabPageGeneral.Text = "Allgemein";
            tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelAllgemein
            // 
            tableLayoutPanelAllgemein.ColumnCount = 2;
            tableLayoutPanelAllgemein.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanelAllgemein.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanelAllgemein.Controls.Add(groupBoxDescription, 0, 0);
            tableLayoutPanelAllgemein.Controls.Add(groupBoxUnterlagen, 1, 0);
            tableLayoutPanelAllgemein.Controls.Add(groupBoxHinweis, 0, 1);
            tableLayoutPanelAllgemein.Controls.Add(groupBoxFirmen, 0, 2);
            tableLayoutPanelAllgemein.Controls.Add(groupBoxGefaehrdung, 1, 2);
            tableLayoutPanelAllgemein.Dock = DockStyle.Fill;
            tableLayoutPanelAllgemein.Location = new Point(4, 3);
            tableLayoutPanelAllgemein.Margin = new Padding(3, 3, 3, 3);
            tableLayoutPanelAllgemein.Name = "tableLayoutPanelAllgemein";
            tableLayoutPanelAllgemein.RowCount = 3;
            tableLayoutPanelAllgemein.RowStyles.Add(new RowStyle(SizeType.Percent, 43.33333F));
            tableLayoutPanelAllgemein.RowStyles.Add(new RowStyle(SizeType.Percent, 23.33333F));
            tableLayoutPanelAllgemein.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanelAllgemein.Size = new Size(614, 524);
            tableLayoutPanelAllgemein.TabIndex = 0;
            // 
            // groupBoxDescription
            // 
            groupBoxDescription.Controls.Add(dataGridViewListBoxBestimmungen);
            groupBoxDescription.Dock = DockStyle.Fill;
            groupBoxDescription.Location = new Point(4, 3);
            groupBoxDescription.Margin = new Padding(3, 3, 3, 3);
            groupBoxDescription.Name = "groupBoxDescription";
            groupBoxDescription.Padding = new Padding(4, 3, 4, 3);
            groupBoxDescription.Size = new Size(299, 221);
            groupBoxDescription.TabIndex = 23;
            groupBoxDescription.TabStop = false;
            groupBoxDescription.Text = "Bestimmungen";
            // 
            // dataGridViewListBoxBestimmungen
            // 
            dataGridViewListBoxBestimmungen.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewListBoxBestimmungen.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewListBoxBestimmungen.Dock = DockStyle.Fill;
            dataGridViewListBoxBestimmungen.EnableCompactMode = false;
            dataGridViewListBoxBestimmungen.Location = new Point(4, 19);
            dataGridViewListBoxBestimmungen.Margin = new Padding(3, 3, 3, 3);
            dataGridViewListBoxBestimmungen.MultiSelect = false;
            dataGridViewListBoxBestimmungen.Name = "dataGridViewListBoxBestimmungen";
            dataGridViewListBoxBestimmungen.RowTemplate.Height = 24;
            dataGridViewListBoxBestimmungen.SelectedIndex = "";
            dataGridViewListBoxBestimmungen.SelectionMode = AvaSelectionMode.FullRowSelect;
            dataGridViewListBoxBestimmungen.ShowCellToolTips = false;
            dataGridViewListBoxBestimmungen.Size = new Size(291, 199);
            dataGridViewListBoxBestimmungen.TabIndex = 0;
            dataGridViewListBoxBestimmungen.VirtualMode = true;
            // 
            // groupBoxUnterlagen
            // 
            groupBoxUnterlagen.Controls.Add(dataGridViewListBoxPlaeneUnterlagen);
            groupBoxUnterlagen.Dock = DockStyle.Fill;
            groupBoxUnterlagen.Location = new Point(311, 3);
            groupBoxUnterlagen.Margin = new Padding(3, 3, 3, 3);
            groupBoxUnterlagen.Name = "groupBoxUnterlagen";
            groupBoxUnterlagen.Padding = new Padding(4, 3, 4, 3);
            groupBoxUnterlagen.Size = new Size(299, 221);
            groupBoxUnterlagen.TabIndex = 22;
            groupBoxUnterlagen.TabStop = false;
            groupBoxUnterlagen.Text = "Pläne, Unterlagen";
            // 
            // dataGridViewListBoxPlaeneUnterlagen
            // 
            dataGridViewListBoxPlaeneUnterlagen.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewListBoxPlaeneUnterlagen.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewListBoxPlaeneUnterlagen.Dock = DockStyle.Fill;
            dataGridViewListBoxPlaeneUnterlagen.EnableCompactMode = false;
            dataGridViewListBoxPlaeneUnterlagen.Location = new Point(4, 19);
            dataGridViewListBoxPlaeneUnterlagen.Margin = new Padding(3, 3, 3, 3);
            dataGridViewListBoxPlaeneUnterlagen.MultiSelect = false;
            dataGridViewListBoxPlaeneUnterlagen.Name = "dataGridViewListBoxPlaeneUnterlagen";
            dataGridViewListBoxPlaeneUnterlagen.RowTemplate.Height = 24;
            dataGridViewListBoxPlaeneUnterlagen.SelectedIndex = "";
            dataGridViewListBoxPlaeneUnterlagen.SelectionMode = AvaSelectionMode.FullRowSelect;
            dataGridViewListBoxPlaeneUnterlagen.ShowCellToolTips = false;
            dataGridViewListBoxPlaeneUnterlagen.Size = new Size(291, 199);
            dataGridViewListBoxPlaeneUnterlagen.TabIndex = 26;
            dataGridViewListBoxPlaeneUnterlagen.VirtualMode = true;
            // 
            // groupBoxHinweis
            // 
            tableLayoutPanelAllgemein.SetColumnSpan(groupBoxHinweis, 2);
            groupBoxHinweis.Controls.Add(devXEditorHinweise);
            groupBoxHinweis.Dock = DockStyle.Fill;
            groupBoxHinweis.Location = new Point(4, 230);
            groupBoxHinweis.Margin = new Padding(3, 3, 3, 3);
            groupBoxHinweis.Name = "groupBoxHinweis";
            groupBoxHinweis.Padding = new Padding(4, 3, 4, 3);
            groupBoxHinweis.Size = new Size(606, 116);
            groupBoxHinweis.TabIndex = 21;
            groupBoxHinweis.TabStop = false;
            groupBoxHinweis.Text = "Hinweis";
            // 
            // devXEditorHinweise
            // 
            devXEditorHinweise.AcceptsEscape = true;
            devXEditorHinweise.Dock = DockStyle.Fill;
            devXEditorHinweise.Location = new Point(4, 19);
            devXEditorHinweise.Margin = new Padding(5, 3, 5, 3);
            devXEditorHinweise.Mode = RichEditMode.ReadOnly;
            devXEditorHinweise.Name = "devXEditorHinweise";
            devXEditorHinweise.Size = new Size(598, 94);
            devXEditorHinweise.TabIndex = 20;
            // 
            // groupBoxFirmen
            // 
            groupBoxFirmen.Controls.Add(contactShortInfo);
            groupBoxFirmen.Controls.Add(contactSelectorSiGe);
            groupBoxFirmen.Dock = DockStyle.Fill;
            groupBoxFirmen.Location = new Point(4, 352);
            groupBoxFirmen.Margin = new Padding(3, 3, 3, 3);
            groupBoxFirmen.Name = "groupBoxFirmen";
            groupBoxFirmen.Padding = new Padding(4, 3, 4, 3);
            groupBoxFirmen.Size = new Size(299, 169);
            groupBoxFirmen.TabIndex = 24;
            groupBoxFirmen.TabStop = false;
            groupBoxFirmen.Text = "Beauftragte Firmen";
            // 
            // contactShortInfo
            // 
            contactShortInfo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            contactShortInfo.Location = new Point(6, 46);
            contactShortInfo.Margin = new Padding(5, 3, 5, 3);
            contactShortInfo.Name = "contactShortInfo";
            contactShortInfo.Size = new Size(291, 150);
            contactShortInfo.TabIndex = 23;
            // 
            // contactSelectorSiGe
            // 
            contactSelectorSiGe.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            contactSelectorSiGe.Contact = null;
            contactSelectorSiGe.Location = new Point(4, 15);
            contactSelectorSiGe.Margin = new Padding(5, 3, 5, 3);
            contactSelectorSiGe.Name = "contactSelectorSiGe";
            contactSelectorSiGe.Size = new Size(288, 31);
            contactSelectorSiGe.TabIndex = 22;
            // 
            // groupBoxGefaehrdung
            // 
            groupBoxGefaehrdung.Controls.Add(dataGridViewListBoxGefaehrdung);
            groupBoxGefaehrdung.Dock = DockStyle.Fill;
            groupBoxGefaehrdung.Location = new Point(311, 352);
            groupBoxGefaehrdung.Margin = new Padding(3, 3, 3, 3);
            groupBoxGefaehrdung.Name = "groupBoxGefaehrdung";
            groupBoxGefaehrdung.Padding = new Padding(4, 3, 4, 3);
            groupBoxGefaehrdung.Size = new Size(299, 169);
            groupBoxGefaehrdung.TabIndex = 25;
            groupBoxGefaehrdung.TabStop = false;
            groupBoxGefaehrdung.Text = "Gefährdung";
            // 
            // dataGridViewListBoxGefaehrdung
            // 
            dataGridViewListBoxGefaehrdung.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewListBoxGefaehrdung.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewListBoxGefaehrdung.Dock = DockStyle.Fill;
            dataGridViewListBoxGefaehrdung.EnableCompactMode = false;
            dataGridViewListBoxGefaehrdung.Location = new Point(4, 19);
            dataGridViewListBoxGefaehrdung.Margin = new Padding(3, 3, 3, 3);
            dataGridViewListBoxGefaehrdung.MultiSelect = false;
            dataGridViewListBoxGefaehrdung.Name = "dataGridViewListBoxGefaehrdung";
            dataGridViewListBoxGefaehrdung.RowTemplate.Height = 24;
            dataGridViewListBoxGefaehrdung.SelectedIndex = "";
            dataGridViewListBoxGefaehrdung.SelectionMode = AvaSelectionMode.FullRowSelect;
            dataGridViewListBoxGefaehrdung.ShowCellToolTips = false;
            dataGridViewListBoxGefaehrdung.Size = new Size(291, 147);
            dataGridViewListBoxGefaehrdung.TabIndex = 1;
            dataGridViewListBoxGefaehrdung.VirtualMode = true;
            // 
            // tabPageLvPos
            // 
            tabPageLvPos.Controls.Add(tableLayoutPanelPositionen);
            tabPageLvPos.Location = new Point(4, 24);
            tabPageLvPos.Margin = new Padding(3, 3, 3, 3);
            tabPageLvPos.Name = "tabPageLvPos";
            tabPageLvPos.Size = new Size(622, 530);
            tabPageLvPos.TabIndex = 2;
            tabPageLvPos.Text = "Leistungpositionen";
            tabPageLvPos.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelPositionen
            // 
            tableLayoutPanelPositionen.ColumnCount = 3;
            tableLayoutPanelPositionen.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelPositionen.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 243F));
            tableLayoutPanelPositionen.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 46F));
            tableLayoutPanelPositionen.Controls.Add(posAddControl, 1, 0);
            tableLayoutPanelPositionen.Controls.Add(dataGridViewLvPos, 0, 1);
            tableLayoutPanelPositionen.Controls.Add(buttonRemovePos, 2, 0);
            tableLayoutPanelPositionen.Controls.Add(lbSelectorPosAdd, 0, 0);
            tableLayoutPanelPositionen.Dock = DockStyle.Fill;
            tableLayoutPanelPositionen.Location = new Point(0, 0);
            tableLayoutPanelPositionen.Margin = new Padding(3, 3, 3, 3);
            tableLayoutPanelPositionen.Name = "tableLayoutPanelPositionen";
            tableLayoutPanelPositionen.RowCount = 2;
            tableLayoutPanelPositionen.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelPositionen.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelPositionen.Size = new Size(622, 530);
            tableLayoutPanelPositionen.TabIndex = 4;
            // 
            // posAddControl
            // 
            posAddControl.Dock = DockStyle.Fill;
            posAddControl.Location = new Point(337, 3);
            posAddControl.Margin = new Padding(3, 3, 3, 3);
            posAddControl.Name = "posAddControl";
            posAddControl.Size = new Size(235, 25);
            posAddControl.TabIndex = 2;
            // 
            // dataGridViewLvPos
            // 
            dataGridViewLvPos.AllowUserToAddRows = false;
            dataGridViewLvPos.AllowUserToDeleteRows = false;
            dataGridViewLvPos.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridViewLvPos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewLvPos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            tableLayoutPanelPositionen.SetColumnSpan(dataGridViewLvPos, 3);
            dataGridViewLvPos.EnableCompactMode = true;
            dataGridViewLvPos.Location = new Point(4, 34);
            dataGridViewLvPos.Margin = new Padding(3, 3, 3, 3);
            dataGridViewLvPos.MultiSelect = false;
            dataGridViewLvPos.Name = "dataGridViewLvPos";
            dataGridViewLvPos.RowHeadersVisible = false;
            dataGridViewLvPos.SelectedIndex = "";
            dataGridViewLvPos.SelectionMode = AvaSelectionMode.FullRowSelect;
            dataGridViewLvPos.ShowCellToolTips = false;
            dataGridViewLvPos.Size = new Size(614, 493);
            dataGridViewLvPos.TabIndex = 0;
            dataGridViewLvPos.VirtualMode = true;
            // 
            // buttonRemovePos
            // 
            buttonRemovePos.Location = new Point(580, 3);
            buttonRemovePos.Margin = new Padding(3, 3, 3, 3);
            buttonRemovePos.Name = "buttonRemovePos";
            buttonRemovePos.Role = ButtonRole.Remove;
            buttonRemovePos.TabIndex = 3;
            buttonRemovePos.Text = "-";
            buttonRemovePos.UseVisualStyleBackColor = true;
            buttonRemovePos.Click += buttonDelete_Click;
            // 
            // lbSelectorPosAdd
            // 
            lbSelectorPosAdd.Dock = DockStyle.Fill;
            lbSelectorPosAdd.Location = new Point(4, 3);
            lbSelectorPosAdd.Margin = new Padding(3, 3, 3, 3);
            lbSelectorPosAdd.Name = "lbSelectorPosAdd";
            lbSelectorPosAdd.SelectorMode = LbSelector.LbSelectorMode.Default;
            lbSelectorPosAdd.Size = new Size(325, 25);
            lbSelectorPosAdd.TabIndex = 1;
            // 
            // tabPageSchedule
            // 
            tabPageSchedule.Controls.Add(zeitplanControl);
            tabPageSchedule.Location = new Point(4, 24);
            tabPageSchedule.Margin = new Padding(3, 3, 3, 3);
            tabPageSchedule.Name = "tabPageSchedule";
            tabPageSchedule.Size = new Size(622, 530);
            tabPageSchedule.TabIndex = 3;
            tabPageSchedule.Text = "Zeitplan";
            tabPageSchedule.UseVisualStyleBackColor = true;
            // 
            // zeitplanControl
            // 
            zeitplanControl.Dock = DockStyle.Fill;
            zeitplanControl.Location = new Point(0, 0);
            zeitplanControl.Margin = new Padding(5, 3, 5, 3);
            zeitplanControl.Name = "zeitplanControl";
            zeitplanControl.Size = new Size(622, 530);
            zeitplanControl.TabIndex = 0;
            // 
            // checkBoxEdit
            // 
            checkBoxEdit.Appearance = Appearance.Button;
            checkBoxEdit.AutoSize = true;
            checkBoxEdit.Anchor = AnchorStyles.Left;
            checkBoxEdit.Location = new Point(660, 3);
            checkBoxEdit.Margin = new Padding(3, 2, 3, 2);
            checkBoxEdit.Name = "checkBoxEdit";
            checkBoxEdit.Size = new Size(100, 24);
            checkBoxEdit.TabIndex = 17;
            checkBoxEdit.Text = "Editieren";
            checkBoxEdit.TextAlign = ContentAlignment.MiddleCenter;
            checkBoxEdit.UseVisualStyleBackColor = true;
            checkBoxEdit.CheckedChanged += checkBoxEdit_CheckedChanged;
            // 
            // tableLayoutPanelRightPanel
            // 
            tableLayoutPanelRightPanel.ColumnCount = 1;
            tableLayoutPanelRightPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelRightPanel.Controls.Add(checkBoxInsertInTemplate, 0, 0);
            tableLayoutPanelRightPanel.Dock = DockStyle.Fill;
            tableLayoutPanelRightPanel.Location = new Point(657, 30);
            tableLayoutPanelRightPanel.Margin = new Padding(0);
            tableLayoutPanelRightPanel.Name = "tableLayoutPanelRightPanel";
            tableLayoutPanelRightPanel.RowCount = 3;
            tableLayoutPanelRightPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 42F));
            tableLayoutPanelRightPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelRightPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelRightPanel.Size = new Size(106, 572);
            tableLayoutPanelRightPanel.TabIndex = 19;
            // 
            // checkBoxInsertInTemplate
            // 
            checkBoxInsertInTemplate.AutoSize = true;
            checkBoxInsertInTemplate.Location = new Point(4, 3);
            checkBoxInsertInTemplate.Margin = new Padding(3, 2, 3, 2);
            checkBoxInsertInTemplate.Anchor = AnchorStyles.Left;
            checkBoxInsertInTemplate.Name = "checkBoxInsertInTemplate";
            checkBoxInsertInTemplate.Size = new Size(81, 34);
            checkBoxInsertInTemplate.TabIndex = 18;
            checkBoxInsertInTemplate.Text = "in Vorlage \r\neinfügen";
            checkBoxInsertInTemplate.UseVisualStyleBackColor = true;
            // 
            // FormSiGeDetails
            // 
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(763, 632);
            Controls.Add(tableLayoutPanel);
            KeyPreview = true;
            Margin = new Padding(3, 3, 3, 3);
            MinimumSize = new Size(347, 225);
            Name = "FormSiGeDetails";
            Text = "Sicherheits-/Gesundheitsschutzplan";
            FormClosing += FormSiGeDetails_FormClosing;
            Load += FormSiGeDetails_Load;
            KeyDown += FormSiGeDetails_KeyDown;
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            panelTop.ResumeLayout(false);
            panelTop.PerformLayout();
            tabControl.ResumeLayout(false);
            tabPageLangtext.ResumeLayout(false);
            tabPageGeneral.ResumeLayout(false);
            tableLayoutPanelAllgemein.ResumeLayout(false);
            groupBoxDescription.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridViewListBoxBestimmungen).EndInit();
            groupBoxUnterlagen.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridViewListBoxPlaeneUnterlagen).EndInit();
            groupBoxHinweis.ResumeLayout(false);
            groupBoxFirmen.ResumeLayout(false);
            groupBoxGefaehrdung.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridViewListBoxGefaehrdung).EndInit();
            tabPageLvPos.ResumeLayout(false);
            tableLayoutPanelPositionen.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dataGridViewLvPos).EndInit();
            tabPageSchedule.ResumeLayout(false);
            tableLayoutPanelRightPanel.ResumeLayout(false);
            tableLayoutPanelRightPanel.PerformLayout();
            ResumeLayout(false);
        }

        private TabControl tabControl;
        private TabPage tabPageGeneral;
        private TableLayoutPanel tableLayoutPanelAllgemein;
        private TabPage tabPageLangtext;
        private TableLayoutPanel tableLayoutPanel;
        private AvaButton buttonCancel;
        private SydanixTextBox textBoxText;
        private TabPage tabPageLvPos;
        private TabPage tabPageSchedule;
        private DevXEditor devXEditorLText;
        private DevXEditor devXEditorHinweise;
        private GroupBox groupBoxUnterlagen;
        private GroupBox groupBoxHinweis;
        private GroupBox groupBoxDescription;
        /// <summary>
        /// Type selector whose value drives the header colour, SetText and the type-change handler.
        /// </summary>
        private ComboBoxSiGeTyp comboBoxSiGeTyp;
        private GroupBox groupBoxFirmen;
        private GroupBox groupBoxGefaehrdung;
        private AvaDataGridViewListBox dataGridViewListBoxBestimmungen;
        private AvaDataGridViewListBox dataGridViewListBoxPlaeneUnterlagen;
        private AvaDataGridViewListBox dataGridViewListBoxGefaehrdung;
        private Panel panelTop;
        private AvaButton buttonOkay;
        /// <summary>
        /// Button-style checkbox that toggles between View and Edit; leaving Edit saves.
        /// </summary>
        private CheckBox checkBoxEdit;
        /// <summary>
        /// When checked and enabled, CommitPosChange raises ChangeInTemplate.
        /// </summary>
        private CheckBox checkBoxInsertInTemplate;
        private LbSelector lbSelectorPosAdd;
        private PosAddControl posAddControl;
        private AvaDataGridView dataGridViewLvPos;
        private AvaButton buttonRemovePos;
        /// <summary>
        /// Right column panel, present only when the parent has a template active in Edit or New.
        /// </summary>
        private TableLayoutPanel tableLayoutPanelRightPanel;
        private ContactSelectorSiGe contactSelectorSiGe;
        private TableLayoutPanel tableLayoutPanelPositionen;
        private ContactShortInfo contactShortInfo;
        private ZeitplanControl zeitplanControl;

        #endregion Designer
    }
}
