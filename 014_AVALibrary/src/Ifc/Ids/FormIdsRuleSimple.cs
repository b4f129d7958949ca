/*
 * Edits one IDS specification as a list of condition pages, where each page is either a property
 * or attribute condition or a part-name filter. On Load, SetControl splits an existing
 * specification into pages and locks the dialog when any part cannot be edited in this simple
 * form. The record navigator saves the shown page before it moves and loads the next page after,
 * while _loading stops change handlers from writing half-filled fields back. On Okay, SaveControl
 * validates every page and then rebuilds _currentRule: property conditions go into the main
 * specification and part pages go into AdditionalConditions. _isContextCurrent is checked on
 * activation and around saving, and once it fails the dialog refuses to save.
 */
using System.ComponentModel;
using LanbeVio;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc.Ids;
using LanbeVio.Logics.Ifc.Ids;
using LanbeVio.Logics.Ifc.Import;
using LanbeVio.UiControls;

namespace AVALibrary.Ifc.Ids
{
    /// <summary>
    /// Simple IDS editor dialog that captures a rule with property and part conditions.
    /// </summary>
    public class FormIdsRuleSimple : AvaForm
    {
        /// <summary>
        /// One navigator record. IsPart decides which fields matter: PartName and PartSpecification
        /// for a part filter, or Condition and Value for a property condition. PartSpecification
        /// keeps the loaded sub-specification so that saving can carry over its instructions,
        /// description, identifier and requirements.
        /// </summary>
        private sealed class ConditionPage
        {
            public bool IsPart { get; set; }
            public Specification? PartSpecification { get; set; }
            public string PartName { get; set; } = "";
            public IdsSimpleCondition Condition { get; set; } = new IdsSimpleCondition();
            /// <summary>
            /// Raw input from the value control, converted to an IdsValue only in SaveControl and
            /// only when RestrictValue is set.
            /// </summary>
            public IdsValueDraft Value { get; set; } = new IdsValueDraft();
        }

        /// <summary>
        /// Index 0 means property condition and index 1 means part condition. Item 1 is removed and
        /// re-added by UpdatePartControls, so index 1 exists only while parts are allowed or a part
        /// is selected.
        /// </summary>
        private readonly ComboBox _conditionType = new ComboBox
        {
            Name = "comboBoxConditionType",
            DropDownStyle = ComboBoxStyle.DropDownList,
            Anchor = AnchorStyles.Left | AnchorStyles.Right
        };
        private readonly TextBox _partName = new TextBox
        {
            Name = "textBoxPartName",
            Dock = DockStyle.Fill
        };
        private readonly Label _partNameLabel = new Label { AutoSize = true, Anchor = AnchorStyles.Left };
        private readonly AvaRuleFile _aRule;
        private readonly IfcVersion _ifcVersion;
        /// <summary>
        /// Always holds at least one page after SetControl and after a removal, so _pages[_index]
        /// stays valid.
        /// </summary>
        private readonly List<ConditionPage> _pages = new List<ConditionPage>();
        private readonly ComponentResourceManager _strings = new ComponentResourceManager(typeof(FormIdsRuleSimple));
        /// <summary>
        /// Null for a new rule, which SaveControl then creates. For an existing rule this is the
        /// caller's object, and a successful save changes it directly.
        /// </summary>
        private Specification? _currentRule;
        /// <summary>
        /// Starts as Wall and is replaced by the first loaded condition's category or by the
        /// category combo box.
        /// </summary>
        private ElementCategory _currentCategory = ElementCategory.Wall;
        /// <summary>Gets the specification assembled by this dialog when the user clicks Okay.</summary>
        public Specification? CurrentRule => _currentRule;
        /// <summary>
        /// The page currently shown in the fields. SavePage writes to it and RemoveRequested
        /// removes it.
        /// </summary>
        private int _index;
        private bool _readOnly;
        /// <summary>
        /// Set while fields are filled from a page so that SelectedIndexChanged and SavePage do not
        /// write partial values back.
        /// </summary>
        private bool _loading;
        /// <summary>
        /// Stops a second Okay click from starting another save while one is running.
        /// </summary>
        private bool _saving;
        /// <summary>
        /// Latches once the context check fails and is never cleared.
        /// </summary>
        private bool _contextInvalid;
        /// <summary>
        /// When null, the context always counts as current.
        /// </summary>
        private readonly Func<bool> _isContextCurrent;

        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanelMain;
        private TableLayoutPanel tableLayoutPanelConditions;
        private GroupBox groupBoxConditions;
        private Label labelReadOnlyInfo;
        private AvaRecordNavigator avaRecordNavigatorConditions;
        private AvaButton buttonCancel;
        private AvaButton buttonOkay;
        private Label labelName;
        private CheckBox checkBoxValue;
        private IdsValueInputControl idsValueInputControlValue;
        private Label label1;
        private SydanixTextBox textBoxRuleName;
        private AVALibrary.Selectors.ComboBoxElementCategory comboBoxElementCategory1;
        private Label label2;
        private SydanixTextBox textBoxPropertyName;

        /// <summary>Raised after an edit has been confirmed and validated successfully.</summary>
        public event EventHandler RuleSaved;

        /// <summary>
        /// Passes a null context callback, so this dialog never goes stale.
        /// </summary>
        public FormIdsRuleSimple(
            DataControl dc,
            IfcVersion ifcVersion,
            AvaRuleFile aRule,
            Specification? existingSpec)
            : this(dc, ifcVersion, aRule, existingSpec, null)
        {
        }

        public FormIdsRuleSimple(
            DataControl dc,
            IfcVersion ifcVersion,
            AvaRuleFile aRule,
            Specification? existingSpec,
            Func<bool>? isContextCurrent)
            : base(dc, null, false)
        {
            // The designer controls must exist before InitializePartFilter moves them. _aRule is
            // set first because UpdatePartControls, called at the end of InitializePartFilter,
            // reads it.
            InitializeComponent();
            _aRule = aRule;
            InitializePartFilter();
            _isContextCurrent = isContextCurrent;

            buttonCancel.Click += (_, _) => Close();
            // The context is checked again each time the window is activated, so a stale dialog
            // shows its banner as soon as the user returns to it.
            Activated += (_, _) => CheckContext();

            _ifcVersion = ifcVersion;
            _currentRule = existingSpec;
            // Filled with the default category here. SetControl fills it again with the loaded
            // category.
            comboBoxElementCategory1.InitializeComboBox(_currentCategory, true, false);
            // A new category changes both the property-name suggestions and whether the part
            // option is offered.
            comboBoxElementCategory1.ValueChanged += (_, _) =>
            {
                _currentCategory = comboBoxElementCategory1.Value;
                textBoxPropertyName.SetAutoCompleteTextbox(
                    IdsSimpleConditionMapper.GetAutoComplete(_aRule, _currentCategory));
                UpdatePartControls();
            };

            avaRecordNavigatorConditions.RemoveText = _strings.GetString("DeleteCondition")!;
            // A part page never counts as empty, even with a blank name.
            avaRecordNavigatorConditions.IsRecordEmpty = i =>
                !_pages[i].IsPart && _pages[i].Condition.IsEmpty;
            // Saving on PositionChanging and loading on PositionChanged keeps edits from being
            // lost when switching pages.
            avaRecordNavigatorConditions.PositionChanging += (_, _) => SavePage();
            avaRecordNavigatorConditions.PositionChanged += (_, _) => LoadPage(avaRecordNavigatorConditions.Position);
            avaRecordNavigatorConditions.NewRecordRequested += (_, _) => _pages.Add(new ConditionPage());
            avaRecordNavigatorConditions.RemoveRequested += (_, _) =>
            {
                // The last remaining page is replaced by a blank one instead of being removed, so
                // one page always stays.
                if (_pages.Count > 1) _pages.RemoveAt(_index);
                else _pages[0] = new ConditionPage();
            };
        }

        /// <summary>Adds a condition-type selector above the conditions and enables part filters for proven part entities.</summary>
        private void InitializePartFilter()
        {
            // Rebuilds the condition rows: 0 navigator, 1 condition type, 2 property name, 3 part
            // name, 4 value checkbox and input, which fills the remaining height. The designer
            // placed property name and value in rows 1 and 2, so they are moved down here.
            tableLayoutPanelConditions.SuspendLayout();

            tableLayoutPanelConditions.RowCount = 5;
            tableLayoutPanelConditions.RowStyles.Clear();
            for (int i = 0; i < 4; i++) tableLayoutPanelConditions.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tableLayoutPanelConditions.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            tableLayoutPanelConditions.SetRow(labelName, 2);
            tableLayoutPanelConditions.SetRow(textBoxPropertyName, 2);
            tableLayoutPanelConditions.SetRow(checkBoxValue, 4);
            tableLayoutPanelConditions.SetRow(idsValueInputControlValue, 4);
            avaRecordNavigatorConditions.MinimumSize = new Size(0, 30);
            tableLayoutPanelConditions.Controls.Add(
                new Label
                {
                    Text = _strings.GetString("ConditionType"),
                    AutoSize = true,
                    Anchor = AnchorStyles.Left
                }, 0, 1);
            tableLayoutPanelConditions.Controls.Add(_conditionType, 1, 1);
            _conditionType.Items.Add(_strings.GetString("PropertyCondition"));
            _conditionType.Items.Add(_strings.GetString("PartCondition"));
            // The selection is set before the handler is attached, so no page is written.
            _conditionType.SelectedIndex = 0;

            _partNameLabel.Text = _strings.GetString("PartNameContains");
            tableLayoutPanelConditions.Controls.Add(_partNameLabel, 0, 3);
            tableLayoutPanelConditions.Controls.Add(_partName, 1, 3);

            _conditionType.SelectedIndexChanged += (_, _) =>
            {
                // During construction _pages is still empty, so only the visibility is updated.
                if (!_loading && _pages.Count > 0)
                    _pages[_index].IsPart = _conditionType.SelectedIndex == 1;
                UpdatePartControls();
            };

            tableLayoutPanelConditions.ResumeLayout(true);

            // Suggestions come from the names of IFCBUILDINGELEMENTPART entities in every loaded
            // IFC file. Blank names are skipped, and the rest are deduplicated and sorted.
            string[] partNames = Dc.Em.IfcFilesLoaded
                .SelectMany(f => f.FileContent)
                .Where(c => c.IfcEntity == "IFCBUILDINGELEMENTPART")
                .Select(c => c.Name)
                .Where(n => !string.IsNullOrWhiteSpace(n))
                .Distinct()
                .Order()
                .ToArray();
            _partName.AutoCompleteSource = AutoCompleteSource.CustomSource;
            _partName.AutoCompleteCustomSource.AddRange(partNames);
            UpdatePartControls();
        }

        private void UpdatePartControls()
        {
            bool part = _conditionType.SelectedIndex == 1;
            // && binds tighter than ||. The part option is offered when the category supports
            // parts and has entities, or when a part is already selected. A loaded part page on an
            // unsupported category therefore keeps its option.
            if (IdsPartFilter.SupportsCategory(_currentCategory)
                && IdsSimpleConditionMapper.GetEntities(_aRule, _currentCategory).Count > 0 || part)
            {
                if (_conditionType.Items.Count == 1)
                    _conditionType.Items.Add(_strings.GetString("PartCondition")!);
            }
            else if (_conditionType.Items.Count > 1)
                _conditionType.Items.RemoveAt(1);
            _conditionType.Enabled = !_readOnly;
            _partName.Enabled = !_readOnly;
            tableLayoutPanelConditions.SuspendLayout();
            try
            {
                // A part page shows only the part-name editor. A property page shows the property
                // name, the value checkbox and the value input.
                SetEditorVisible(_partName, part);
                SetEditorVisible(textBoxPropertyName, !part);
                _partNameLabel.Visible = part;
                checkBoxValue.Visible = idsValueInputControlValue.Visible = labelName.Visible = !part;
            }
            finally { tableLayoutPanelConditions.ResumeLayout(true); }
        }

        /// <summary>
        /// Autocomplete is turned off before the visibility changes. SuggestAppend comes back only
        /// for a visible editor that uses a custom source.
        /// </summary>
        private static void SetEditorVisible(TextBox editor, bool visible)
        {
            editor.AutoCompleteMode = AutoCompleteMode.None;
            editor.Visible = visible;
            if (visible && editor.AutoCompleteSource == AutoCompleteSource.CustomSource)
                editor.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
        }

        private void FormIdsRuleSimple_Load(object sender, EventArgs e)
        {
            SetControl();
        }

        /// <summary>Populates the dialog fields from <see cref="_currentRule"/>.</summary>
        private void SetControl()
        {
            // Rebuilds all pages from _currentRule. A part filter is checked for editability
            // through a specification that holds only its entity. The dialog becomes read-only
            // when any condition is not simply editable, when a later condition has another
            // category, or when a later condition is not a part filter. For example, a Wall
            // property condition followed by a Wall part filter stays editable, but a second
            // property condition does not. The last reason found is shown.
            _loading = true;
            _pages.Clear();
            if (_currentRule != null)
            {
                textBoxRuleName.Text = _currentRule.Name;
                string? unsupported = null;
                bool first = true;
                foreach (Specification sub in IdsConditionGroup.Conditions(_currentRule))
                {
                    bool part = IdsPartFilter.TryRead(sub, out Entity? partEntity, out string? partName);
                    Specification editableSub = part
                        ? new Specification { Applicability = new Applicability { Entity = partEntity! } }
                        : sub;
                    bool editableCondition = IdsSimpleConditionMapper.IsSimpleEditable(
                        editableSub, _aRule, out string? reason);
                    if (!editableCondition)
                    {
                        _readOnly = true;
                        unsupported = reason;
                    }
                    ElementCategory category = IdsSimpleConditionMapper.GetCategory(
                        _aRule, editableSub.Applicability?.Entity);
                    if (first)
                    {
                        _currentCategory = category;
                        first = false;
                    }
                    else if (category != _currentCategory || !part)
                    {
                        _readOnly = true;
                        unsupported = _strings.GetString("GroupReadOnly");
                    }
                    if (part)
                    {
                        _pages.Add(new ConditionPage
                        {
                            IsPart = true,
                            PartName = partName!,
                            PartSpecification = sub
                        });
                        continue;
                    }
                    // One property sub-specification can yield several pages, one for each
                    // condition, with the value copied into a draft.
                    foreach (var condition in IdsSimpleConditionMapper.ToConditions(editableSub, _aRule))
                        _pages.Add(new ConditionPage { Condition = condition, Value = IdsValueDraft.FromValue(condition.Value) });
                }
                comboBoxElementCategory1.InitializeComboBox(_currentCategory, true, false);

                // Row 0 of the main layout has zero height until it is switched to AutoSize, which
                // reveals the banner. Okay is hidden, Enter no longer accepts, and Cancel is
                // relabelled as Close.
                if (_readOnly)
                {
                    labelReadOnlyInfo.Text = unsupported;
                    tableLayoutPanelMain.RowStyles[0].SizeType = SizeType.AutoSize;
                    labelReadOnlyInfo.Visible = true;
                    textBoxRuleName.Enabled = false;
                    comboBoxElementCategory1.Enabled = false;
                    textBoxPropertyName.Enabled = false;
                    checkBoxValue.Enabled = false;
                    buttonOkay.Visible = false;
                    AcceptButton = null;
                    buttonCancel.Text = _strings.GetString("CloseText");
                    avaRecordNavigatorConditions.ReadOnly = true;
                }
            }
            // A new or empty rule still gets one blank page for LoadPage(0).
            if (_pages.Count == 0) _pages.Add(new ConditionPage());
            textBoxPropertyName.SetAutoCompleteTextbox(
                IdsSimpleConditionMapper.GetAutoComplete(_aRule, _currentCategory));
            avaRecordNavigatorConditions.SetState(_pages.Count, 0);
            // Cleared before LoadPage, which sets and clears the flag itself.
            _loading = false;
            LoadPage(0);
            UpdatePartControls();
        }

        /// <summary>Stores the form values of the current page.</summary>
        private void SavePage()
        {
            // Both part and property fields are stored whatever the type, so switching the type
            // back and forth keeps the other set of fields.
            if (_loading || _readOnly || _pages.Count == 0) return;
            ConditionPage page = _pages[_index];
            page.IsPart = _conditionType.SelectedIndex == 1;
            page.PartName = _partName.Text;
            page.Condition.PropertyName = textBoxPropertyName.Text.Trim();
            page.Condition.RestrictValue = checkBoxValue.Checked;
            page.Value = idsValueInputControlValue.CaptureDraft();
        }

        /// <summary>Loads a condition into the input fields.</summary>
        private void LoadPage(int index)
        {
            // The flag is cleared in finally, so an exception does not leave the handlers muted.
            _loading = true;
            try
            {
                _index = index;
                ConditionPage page = _pages[index];
                // The part item must exist before index 1 is selected, or setting SelectedIndex
                // would be out of range.
                if (page.IsPart && _conditionType.Items.Count == 1)
                    _conditionType.Items.Add(_strings.GetString("PartCondition")!);
                _conditionType.SelectedIndex = page.IsPart ? 1 : 0;
                _partName.Text = page.PartName;
                textBoxPropertyName.Text = page.Condition.PropertyName;
                checkBoxValue.Checked = page.Condition.RestrictValue;
                idsValueInputControlValue.RestoreDraft(page.Value);
                idsValueInputControlValue.Enabled = page.Condition.RestrictValue && !_readOnly;
            }
            finally
            {
                _loading = false;
            }
            UpdatePartControls();

            if (!_readOnly)
            {
                if (_pages[index].IsPart)
                    _partName.Focus();
                else
                    textBoxPropertyName.Focus();
            }
        }

        /// <summary>
        /// Validates the form and writes the condition into <see cref="_currentRule"/>.
        /// </summary>
        /// <returns><c>true</c> when the condition was accepted.</returns>
        private bool SaveControl()
        {
            // Flushes the shown page, then validates the rule name, the category and every page,
            // collecting messages in one AvaError. Part pages only need a category that supports
            // parts. Empty property pages are skipped and not saved.
            if (_readOnly || !CheckContext()) return false;
            SavePage();
            AvaError error = new AvaError(_strings.GetString("ValidationTitle"));
            int badPage = -1;
            if (string.IsNullOrWhiteSpace(textBoxRuleName.Text))
                error.OnError("", ErrorType.Error, _strings.GetString("EmptyName"));
            if (IdsSimpleConditionMapper.GetEntities(_aRule, _currentCategory).Count == 0)
                error.OnError("", ErrorType.Error, _strings.GetString("InvalidCategory"));

            var conditions = new List<IdsSimpleCondition>();
            var seen = new HashSet<string>(StringComparer.Ordinal);
            for (int p = 0; p < _pages.Count; p++)
            {
                ConditionPage page = _pages[p];
                if (page.IsPart)
                {
                    if (!IdsPartFilter.SupportsCategory(_currentCategory))
                    {
                        error.OnError(string.Format(_strings.GetString("ConditionContext")!, p + 1), ErrorType.Error,
                            _strings.GetString("PartCategoryError"));
                        if (badPage < 0) badPage = p;
                    }
                    continue;
                }
                IdsSimpleCondition c = page.Condition;
                if (c.IsEmpty) continue;
                string context = string.Format(_strings.GetString("ConditionContext")!, p + 1);
                bool failed = false;
                // Reset first, so a page whose restriction was unchecked loses its earlier value.
                c.Value = null;
                if (c.RestrictValue)
                {
                    // The rich controls carry the exact translated messages; "Error" is a last-resort fallback.
                    if (page.Value.TryGetValue(out IdsValue? value, out string? valueError))
                        c.Value = value;
                    else
                    {
                        error.OnError(context, ErrorType.Error, valueError ?? _strings.GetString("Error")!);
                        failed = true;
                    }
                }
                if (!IdsSimpleConditionMapper.TryCreateFacet(_aRule, _currentCategory, c,
                    out LanbeVio.DataTypes.Ifc.Ids.Attribute? statedAttribute, out Property? statedProperty, out string? facetError))
                {
                    error.OnError(context, ErrorType.Error, facetError);
                    failed = true;
                }
                else
                {
                    // Keys such as "A:Name" or "P:Pset|Prop" detect repeated targets. A duplicate
                    // is only a warning and does not block saving.
                    string identifier = statedAttribute != null
                        ? "A:" + statedAttribute.Name.SimpleValue
                        : "P:" + statedProperty!.PropertySet.SimpleValue + "|" + statedProperty.BaseName.SimpleValue;
                    if (!seen.Add(identifier))
                        error.OnError(context, ErrorType.Warning, _strings.GetString("DuplicateCondition"));
                }
                // badPage remembers the first failing page. Failed conditions are still added, but
                // their errors block the save.
                if (failed && badPage < 0) badPage = p;
                conditions.Add(c);
            }

            // A trial apply to a fresh Specification surfaces ArgumentException without touching
            // _currentRule.
            if (error.ErrorList.All(e => e.Type != ErrorType.Error && e.Type != ErrorType.Fatal))
            {
                try
                {
                    IdsSimpleConditionMapper.ApplyToSpecification(
                        new Specification(), _aRule, _currentCategory, conditions);
                }
                catch (ArgumentException ex)
                {
                    error.OnError("", ErrorType.Error, ex.Message);
                }
            }
            // Jumps to the first failing page. Errors that are not tied to a page do not move the
            // navigator.
            if (error.ErrorList.Any(e => e.Type == ErrorType.Error || e.Type == ErrorType.Fatal) && badPage >= 0)
            {
                avaRecordNavigatorConditions.SetState(_pages.Count, badPage);
                LoadPage(badPage);
            }
            error.ShowReportMessages(Dc, _strings.GetString("WarningTitle")!, _strings.GetString("ValidationTitle")!, false);
            // The form and the context are checked again after the report is shown, before
            // anything is written.
            if (error.ErrorList.Any(e => e.Type == ErrorType.Error || e.Type == ErrorType.Fatal)
                || IsDisposed || !CheckContext()) return false;

            var additional = new List<Specification>();
            // Each part page becomes its own specification named after the rule. A part created in
            // this dialog has no source, so the copied fields are null.
            foreach (ConditionPage partPage in _pages.Where(p => p.IsPart))
            {
                Specification? sourceRule = partPage.PartSpecification;
                var sub = new Specification
                {
                    Name = textBoxRuleName.Text.Trim(),
                    Instructions = sourceRule?.Instructions, Description = sourceRule?.Description,
                    Identifier = sourceRule?.Identifier, Requirements = sourceRule?.Requirements
                };
                IdsPartFilter.Apply(sub, _aRule, _currentCategory, partPage.PartName);
                additional.Add(sub);
            }
            if (_currentRule == null)
                _currentRule = new Specification
                {
                    IfcVersion = _ifcVersion.Name,
                    Applicability = new Applicability()
                };
            // Presentation is cleared before the rule is rewritten from the pages.
            IdsPartFilter.ClearPresentation(_currentRule);
            // With no property conditions, the first part page becomes the main filter and is
            // dropped from additional, since both follow page order. For example, pages [part A,
            // part B] give main = A and additional = [B]. Otherwise the part-of list is cleared
            // and the conditions are applied.
            if (conditions.Count == 0 && additional.Count > 0)
            {
                IdsPartFilter.Apply(_currentRule, _aRule, _currentCategory, _pages.First(p => p.IsPart).PartName);
                additional.RemoveAt(0);

            }
            else
            {
                _currentRule.Applicability!.PartOfList = new List<PartOf>();
                IdsSimpleConditionMapper.ApplyToSpecification(
                    _currentRule, _aRule, _currentCategory, conditions);
            }
            // Replaces any earlier additional conditions, so part filters removed in the dialog
            // disappear.
            _currentRule.AdditionalConditions = additional;
            _currentRule.Name = textBoxRuleName.Text.Trim();
            return true;
        }

        /// <summary>
        /// RuleSaved fires only after a successful save, before the dialog result is set and the
        /// form closes.
        /// </summary>
        private void buttonOkay_Click(object sender, EventArgs e)
        {
            if (_saving) return;
            _saving = true;
            try
            {
                if (!SaveControl()) return;
                RuleSaved?.Invoke(this, EventArgs.Empty);
                DialogResult = DialogResult.OK;
                Close();
            }
            finally { _saving = false; }
        }

        /// <summary>Detects that the parent structure behind the dialog is no longer current.</summary>
        private bool CheckContext()
        {
            if (!_contextInvalid && (_isContextCurrent == null || _isContextCurrent.Invoke()))
                return true;
            _contextInvalid = true;
            labelReadOnlyInfo.Text = _strings.GetString("StaleContext")!;
            tableLayoutPanelMain.RowStyles[0].SizeType = SizeType.AutoSize;
            labelReadOnlyInfo.Visible = true;
            buttonOkay.Enabled = false;
            AcceptButton = null;
            return false;
        }

        /// <summary>
        /// The value input is enabled only while a restriction is checked and the dialog is
        /// editable.
        /// </summary>
        private void checkBoxValue_CheckedChanged(object sender, EventArgs e)
        {
            idsValueInputControlValue.Enabled = checkBoxValue.Checked && !_readOnly;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The main table has row 0 as the banner (zero height until shown), row 1
        /// rule name, row 2 category, row 3 conditions and row 4 buttons. The three condition rows
        /// built here are reorganised by InitializePartFilter.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormIdsRuleSimple));
            tableLayoutPanelMain = new TableLayoutPanel();
            groupBoxConditions = new GroupBox();
            tableLayoutPanelConditions = new TableLayoutPanel();
            avaRecordNavigatorConditions = new AvaRecordNavigator();
            labelReadOnlyInfo = new Label();
            buttonCancel = new AvaButton();
            buttonOkay = new AvaButton();
            idsValueInputControlValue = new IdsValueInputControl();
            checkBoxValue = new CheckBox();
            labelName = new Label();
            textBoxRuleName = new SydanixTextBox();
            label1 = new Label();
            comboBoxElementCategory1 = new AVALibrary.Selectors.ComboBoxElementCategory();
            label2 = new Label();
            textBoxPropertyName = new SydanixTextBox();
            tableLayoutPanelMain.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            tableLayoutPanelMain.ColumnCount = 3;
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130F));
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
            tableLayoutPanelMain.Controls.Add(buttonCancel, 2, 4);
            tableLayoutPanelMain.Controls.Add(buttonOkay, 1, 4);
            tableLayoutPanelMain.Controls.Add(labelReadOnlyInfo, 0, 0);
            tableLayoutPanelMain.SetColumnSpan(labelReadOnlyInfo, 3);
            tableLayoutPanelMain.Controls.Add(groupBoxConditions, 0, 3);
            tableLayoutPanelMain.SetColumnSpan(groupBoxConditions, 3);
            tableLayoutPanelConditions.Controls.Add(idsValueInputControlValue, 1, 2);
            tableLayoutPanelConditions.Controls.Add(checkBoxValue, 0, 2);
            tableLayoutPanelConditions.Controls.Add(labelName, 0, 1);
            tableLayoutPanelMain.Controls.Add(textBoxRuleName, 1, 1);
            tableLayoutPanelMain.Controls.Add(label1, 0, 1);
            tableLayoutPanelMain.Controls.Add(comboBoxElementCategory1, 1, 2);
            tableLayoutPanelMain.Controls.Add(label2, 0, 2);
            tableLayoutPanelConditions.Controls.Add(textBoxPropertyName, 1, 1);
            tableLayoutPanelMain.Dock = DockStyle.Fill;
            tableLayoutPanelMain.Location = new Point(0, 0);
            tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            tableLayoutPanelMain.RowCount = 5;
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 0F));
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelMain.Size = new Size(620, 450);
            tableLayoutPanelMain.TabIndex = 8;
            // 
            // buttonCancel
            // 
            buttonCancel.Location = new Point(457, 367);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.TabIndex = 10;
            buttonCancel.Text = resources.GetString("CancelText");
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOkay
            // 
            buttonOkay.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonOkay.Location = new Point(351, 367);
            buttonOkay.Name = "buttonOkay";
            buttonOkay.TabIndex = 11;
            buttonOkay.Text = resources.GetString("OkayText");
            buttonOkay.UseVisualStyleBackColor = true;
            buttonOkay.Click += buttonOkay_Click;
            // 
            // idsValueInputControlValue
            // 
            idsValueInputControlValue.Dock = DockStyle.Fill;
            idsValueInputControlValue.Enabled = false;
            idsValueInputControlValue.Location = new Point(109, 99);
            idsValueInputControlValue.Name = "idsValueInputControlValue";
            idsValueInputControlValue.OnlyText = false;
            idsValueInputControlValue.Size = new Size(448, 262);
            idsValueInputControlValue.TabIndex = 8;
            // 
            // checkBoxValue
            // 
            checkBoxValue.AutoSize = true;
            checkBoxValue.Location = new Point(3, 97);
            checkBoxValue.Margin = new Padding(3, 1, 3, 1);
            checkBoxValue.Name = "checkBoxValue";
            checkBoxValue.Size = new Size(96, 34);
            checkBoxValue.TabIndex = 6;
            checkBoxValue.Text = resources.GetString("RestrictValueText");
            checkBoxValue.UseVisualStyleBackColor = true;
            checkBoxValue.CheckedChanged += checkBoxValue_CheckedChanged;
            // 
            // labelName
            // 
            labelName.AutoSize = true;
            labelName.Dock = DockStyle.Fill;
            labelName.Location = new Point(3, 66);
            labelName.Name = "labelName";
            labelName.Size = new Size(100, 30);
            labelName.TabIndex = 2;
            labelName.Text = resources.GetString("PropertyNameText");
            labelName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxRuleName
            // 
            tableLayoutPanelMain.SetColumnSpan(textBoxRuleName, 2);
            textBoxRuleName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxRuleName.Location = new Point(109, 9);
            textBoxRuleName.Name = "textBoxRuleName";
            textBoxRuleName.TabIndex = 13;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Dock = DockStyle.Fill;
            label1.Location = new Point(3, 6);
            label1.Name = "label1";
            label1.Size = new Size(100, 30);
            label1.TabIndex = 12;
            label1.Text = resources.GetString("RuleNameText");
            label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // comboBoxElementCategory1
            // 
            comboBoxElementCategory1.BackColor = SystemColors.Control;
            comboBoxElementCategory1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxElementCategory1.FormattingEnabled = true;
            comboBoxElementCategory1.HideArrowOnReadonly = true;
            comboBoxElementCategory1.Location = new Point(109, 39);
            comboBoxElementCategory1.Name = "comboBoxElementCategory1";
            comboBoxElementCategory1.ReadOnly = false;
            comboBoxElementCategory1.Size = new Size(188, 23);
            comboBoxElementCategory1.TabIndex = 15;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = DockStyle.Fill;
            label2.Location = new Point(3, 36);
            label2.Name = "label2";
            label2.Size = new Size(100, 30);
            label2.TabIndex = 14;
            label2.Text = resources.GetString("CategoryText");
            label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBoxPropertyName
            // 
            textBoxPropertyName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            textBoxPropertyName.Location = new Point(109, 69);
            textBoxPropertyName.Name = "textBoxPropertyName";
            textBoxPropertyName.TabIndex = 16;
            // 
            // labelReadOnlyInfo
            // 
            labelReadOnlyInfo.Name = "labelReadOnlyInfo";
            labelReadOnlyInfo.AutoSize = true;
            labelReadOnlyInfo.Dock = DockStyle.Fill;
            labelReadOnlyInfo.BackColor = SystemColors.Info;
            labelReadOnlyInfo.ForeColor = SystemColors.InfoText;
            labelReadOnlyInfo.Visible = false;
            // 
            // groupBoxConditions
            // 
            groupBoxConditions.Name = "groupBoxConditions";
            groupBoxConditions.Text = resources.GetString("ConditionsText");
            groupBoxConditions.Dock = DockStyle.Fill;
            groupBoxConditions.Controls.Add(tableLayoutPanelConditions);
            // 
            // tableLayoutPanelConditions
            // 
            tableLayoutPanelConditions.Name = "tableLayoutPanelConditions";
            tableLayoutPanelConditions.Dock = DockStyle.Fill;
            tableLayoutPanelConditions.ColumnCount = 2;
            tableLayoutPanelConditions.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tableLayoutPanelConditions.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelConditions.RowCount = 3;
            tableLayoutPanelConditions.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelConditions.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanelConditions.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelConditions.Controls.Add(avaRecordNavigatorConditions, 0, 0);
            tableLayoutPanelConditions.SetColumnSpan(avaRecordNavigatorConditions, 2);
            // 
            // avaRecordNavigatorConditions
            // 
            avaRecordNavigatorConditions.Name = "avaRecordNavigatorConditions";
            avaRecordNavigatorConditions.Dock = DockStyle.Fill;
            avaRecordNavigatorConditions.Margin = Padding.Empty;
            // 
            // FormIdsRuleSimple
            // 
            AcceptButton = buttonOkay;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(620, 450);
            Controls.Add(tableLayoutPanelMain);
            MinimumSize = new Size(636, 489);
            MaximizeBox = false;
            Name = "FormIdsRuleSimple";
            Text = resources.GetString("Title");
            Load += FormIdsRuleSimple_Load;
            tableLayoutPanelMain.ResumeLayout(false);
            tableLayoutPanelMain.PerformLayout();
            ResumeLayout(false);
        }
    }
}
