/*
 * Builds a dialog for defining an IDS-style rule by choosing its kind (applicability or
 * requirement), its basis (IFC or rule-file element) and a rule type, then reshaping the input
 * grid to match. The constructor loads two autocomplete lists once: entity names from a text file
 * next to the executable, and property names from the optional rule file. Radio-button changes
 * rebuild the rule-type combo box. Its selection change runs SetControls, which removes or re-adds
 * the property-set and datatype controls and collapses or restores their grid rows through
 * SetRowHeight.
 */
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.Logics.Ifc.Import;
using LanbeVio.UiControls;
using System.ComponentModel;

namespace AVALibrary.Ifc.Ids;

public class FormNewIdsRule : AvaForm {
    /// <summary>
    /// PopulateRuleTypeComboBox filters these members by the "Appl" and "Req" prefixes of their
    /// names, so a renamed member drops out of both lists.
    /// </summary>
    public enum RuleType {
        ApplEntity,
        ApplAttribute,
        ApplProperty,
        ReqEntity,
        ReqAttribute,
        ReqProperty
    }
    
    /// <summary>
    /// Grouped so SetControls can detach or re-attach each set as a unit. They are filled after
    /// InitializeComponent, because the controls do not exist before it.
    /// </summary>
    private readonly Control[] _propertySetControls;
    private readonly Control[] _datatypeControls;
    
    private readonly string _currentEntity = string.Empty;
    private readonly AvaRuleFile? _aRule;
    private readonly IfcVersion _ifcVersion;
    /// <summary>
    /// Built once in the constructor and reused on every SetControls call instead of rereading the
    /// file or rule map.
    /// </summary>
    private readonly List<string> _entityAutocomplete;
    private readonly List<string> _aRuleAutoComplete;

    private IContainer components;
    private AvaComboBox comboBoxRuleType;
    private RadioButton radioButtonAppl;
    private RadioButton radioButtonReq;
    private RadioButton radioButtonIfcElement;
    private RadioButton radioButtonAvaElement;
    private Label labelName;
    private CheckBox checkBoxValue;
    private IdsValueInputControl idsValueInputControlName;
    private TableLayoutPanel tableLayoutPanelContent;
    private Label labelPropertySet;
    private IdsValueInputControl idsValueInputControlValue;
    private IdsValueInputControl idsValueInputControlPropertySet;
    private CheckBox checkBoxDataType;
    private SydanixTextBox textBoxDataType;
    private GroupBox groupBox2;
    private GroupBox groupBox3;
    private TableLayoutPanel tableLayoutPanelMain;
    private AvaButton buttonCancel;
    private AvaButton buttonOkay;
    
    public FormNewIdsRule(DataControl dc, IfcVersion ifcVersion, AvaRuleFile? aRule = null) : base(dc) {
        InitializeComponent();
        _aRule = aRule;
        _ifcVersion = ifcVersion;
        _propertySetControls = [labelPropertySet, idsValueInputControlPropertySet];
        _datatypeControls = [checkBoxDataType, textBoxDataType];

        // Must run before the radio buttons are set below. Checking a button raises
        // CheckedChanged, which repopulates the combo box and can reach SetControls, and
        // SetControls reads both lists.
        _entityAutocomplete = LoadEntityAutoComplete();
        _aRuleAutoComplete = LoadARuleAutoComplete();
        
        radioButtonAppl.Checked = true;
        // Without a rule file the rule-file basis cannot be chosen. With one, checking it unchecks
        // the IFC button in the same group box, so both basis handlers fire.
        if (aRule == null) {
            radioButtonAvaElement.Enabled = false;
        } else {
            radioButtonAvaElement.Checked = true;
        }
        // Called explicitly because when no rule file is given, no Checked value changes above and
        // no handler fills the combo box.
        PopulateRuleTypeComboBox();
        // Shows each entry as its EnumToString text rather than the raw enum name.
        comboBoxRuleType.Format += (s, e) => {
            if (e.ListItem is RuleType rt) {
                e.Value = rt.EnumToString();
            }
        };
    }

    /// <summary>
    /// Returns property names in first-seen order: each attribute mapping's PropertyName, then each
    /// property mapping's PropertyTargetName. Names already in the list are skipped with a
    /// case-sensitive check. Without a rule file the result is empty.
    /// </summary>
    private List<string> LoadARuleAutoComplete() {
        if (_aRule == null) {
            return [];
        }

        var list = new List<string>();
        foreach (var mapping in _aRule.Map) {
            
            // A mapping is skipped only when a current entity is set and neither its key nor any
            // alternative name matches it, ignoring case.
            if (!string.IsNullOrEmpty(_currentEntity) && 
                !string.Equals(mapping.Key, _currentEntity, StringComparison.OrdinalIgnoreCase) &&
                !mapping.Value.AlternativeEntityNames.Contains(_currentEntity, StringComparer.OrdinalIgnoreCase)) {
                continue;
            }
            
            foreach (PropertyMapping attributeItem in mapping.Value.AttributeMap) {
                if (!list.Contains(attributeItem.PropertyName)) {
                    list.Add(attributeItem.PropertyName);
                }
            }
            
            foreach (var propertyMapping in mapping.Value.PropertyMaps) {
                foreach (PropertyMapping propItem in propertyMapping.Value) {
                    if (!list.Contains(propItem.PropertyTargetName)) {
                        list.Add(propItem.PropertyTargetName);
                    }
                }
            }
        }

        return list;
    }

    /// <summary>
    /// If neither kind button is checked, the combo box receives an empty list.
    /// </summary>
    void PopulateRuleTypeComboBox() {
        var availableRuleTypes = new List<RuleType>();
        if (radioButtonReq.Checked) {
            availableRuleTypes.AddRange((from RuleType rt in Enum.GetValues(typeof(RuleType))
                where rt.ToString().StartsWith("Req") select rt));
        }
        else if (radioButtonAppl.Checked) {
            availableRuleTypes.AddRange((from RuleType rt in Enum.GetValues(typeof(RuleType))
                where rt.ToString().StartsWith("Appl") select rt));
        }

        // With the rule-file basis, any type whose display text is "Attribute" is removed.
        if (radioButtonAvaElement.Checked) {
            availableRuleTypes = availableRuleTypes
                .Where(rt => !rt.EnumToString().Equals("Attribute", StringComparison.OrdinalIgnoreCase))
                .ToList();
        }

        // Assigning a new data source normally resets the selection, which raises
        // SelectedIndexChanged and so runs SetControls for the first entry.
        comboBoxRuleType.DataSource = availableRuleTypes;
    }

    /// <summary>
    /// Maps the IFC version to a file name; for example, Ifc4X3 gives "Entities4x3.txt" in the
    /// "Restriction" folder under the application base directory. Any other version gives
    /// "Entitiesunknown.txt".
    /// </summary>
    List<string> LoadEntityAutoComplete() {
        var v = _ifcVersion == IfcVersion.Ifc2X3 ? "2x3"
            : _ifcVersion == IfcVersion.Ifc4 ? "4"
            : _ifcVersion == IfcVersion.Ifc4X3 ? "4x3"
            : "unknown";

        var f = $"Entities{v}.txt";
        var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Restriction", f);

        // Starts with an empty entry, so a blank name is always among the offered values.
        var list = new List<string> { "" };
        try {
            if (File.Exists(path)) {
                // Lines are trimmed and uppercased, and blank lines are dropped. A missing file or
                // a read error leaves only the empty entry.
                var items = File.ReadAllLines(path)
                    .Select(l => l.Trim().ToUpper())
                    .Where(l => !string.IsNullOrEmpty(l));
                list.AddRange(items);
            }
        } catch { }

        return list;
    }
    
    private void radioButtonReq_CheckedChanged(object sender, EventArgs e) {
        var radioButton = (sender as RadioButton);
        
        // Toggling the pair raises CheckedChanged on both buttons. Only the newly checked one
        // rebuilds the list, so it is not rebuilt twice.
        if (radioButton is not { Checked: true }) {
            return;
        }

        PopulateRuleTypeComboBox();
    }

    private void radioButtonAppl_CheckedChanged(object sender, EventArgs e) {
        var radioButton = (sender as RadioButton);
        
        if (radioButton is not { Checked: true }) {
            return;
        }

        PopulateRuleTypeComboBox();
    }

    /// <summary>
    /// These basis handlers do not check Checked, so switching basis rebuilds the list on both the
    /// unchecking and the checking event.
    /// </summary>
    private void radioButtonAvaElement_CheckedChanged(object sender, EventArgs e) {
        PopulateRuleTypeComboBox();
    }

    private void radioButtonIfcElement_CheckedChanged(object sender, EventArgs e) {
        PopulateRuleTypeComboBox();
    }

    private void ComboBoxRuleTypeSelectedIndexChanged(object sender, EventArgs e) {
        // Ignores a cleared selection, such as one left by an empty data source.
        if (comboBoxRuleType.SelectedItem is not RuleType selectedType) {
            return;
        }

        SetControls(selectedType);
    }

    private void SetControls(RuleType selectedType) {
        void RemoveControls(Control[] controls) {
            foreach (var c in controls) {
                c.Parent?.Controls.Remove(c);
            }
        }

        void EnsureControl(Control ctrl, int row, int col) {
            if (!tableLayoutPanelContent.Controls.Contains(ctrl)) {
                tableLayoutPanelContent.Controls.Add(ctrl, col, row);
            }
        }

        // Clears the previous type's restriction and autocomplete first, so entity names do not
        // carry over to attribute or property rules.
        idsValueInputControlName.ClearValueRestriction();
        idsValueInputControlName.SetAutocompleteTextbox(null, true);
        
        // Row numbers match the layout in InitializeComponent: row 2 holds the property-set label,
        // row 3 its input, and row 6 the datatype check box and text box.
        switch (selectedType) {
            case RuleType.ApplEntity:
            case RuleType.ReqEntity:
                RemoveControls(_datatypeControls);
                RemoveControls(_propertySetControls);
                checkBoxValue.Text = "Type";
                SetRowHeight(2, false); // PropertySet Label
                SetRowHeight(3, false); // PropertySet Input
                SetRowHeight(6, false); // Datatype Checkbox
                
                idsValueInputControlName.RestrictValues(_entityAutocomplete, false);
                idsValueInputControlName.SetAutocompleteTextbox(_entityAutocomplete, false);
                break;

            case RuleType.ApplAttribute:
            case RuleType.ReqAttribute:
                RemoveControls(_datatypeControls);
                RemoveControls(_propertySetControls);
                checkBoxValue.Text = "Wert";
                SetRowHeight(2, false); // PropertySet Label
                SetRowHeight(3, false); // PropertySet Input
                SetRowHeight(6, false); // Datatype Checkbox
                break;

            case RuleType.ApplProperty:
            case RuleType.ReqProperty:
                bool isIfc = radioButtonIfcElement.Checked;
                // With the rule-file basis, the property-set and datatype controls stay detached
                // and their rows collapse to zero height.
                if (isIfc) {
                    EnsureControl(labelPropertySet, 2, 0);
                    EnsureControl(idsValueInputControlPropertySet, 3, 0);
                    EnsureControl(checkBoxDataType, 6, 0);
                    EnsureControl(textBoxDataType, 6, 1);
                }

                checkBoxValue.Text = "Wert";
                
                // Rows that stay visible get DPI-scaled heights in place of the designer's fixed
                // heights.
                SetRowHeight(2, isIfc, DpiLayout.ScaleHeight(20)); // PropertySet Label
                SetRowHeight(3, isIfc, DpiLayout.ScaleHeight(90));  // PropertySet Input
                SetRowHeight(6, isIfc, DpiLayout.ScaleHeight(30));  // Datatype Checkbox
                
                if (radioButtonAvaElement.Checked) {
                    idsValueInputControlName.RestrictValues(_aRuleAutoComplete, true);
                    idsValueInputControlName.SetAutocompleteTextbox(_aRuleAutoComplete, true);
                }
                break;
        }
    }
    
    private void checkBoxValue_CheckedChanged(object sender, EventArgs e) {
        // The value input starts disabled in the designer and is enabled only while the check box
        // is ticked.
        idsValueInputControlValue.Enabled = checkBoxValue.Checked;
    }

    private void checkBoxDataType_CheckedChanged(object sender, EventArgs e) {
        textBoxDataType.Enabled = checkBoxDataType.Checked;
    }

    private void buttonOkay_Click(object sender, EventArgs e) {
        
    }

    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// The order of RowStyles defines the row indexes that SetControls and SetRowHeight use. Of the
    /// eight rows, the last takes any remaining height.
    /// </summary>
    void InitializeComponent() {
        comboBoxRuleType = new AvaComboBox();
        radioButtonAppl = new RadioButton();
        radioButtonReq = new RadioButton();
        radioButtonIfcElement = new RadioButton();
        radioButtonAvaElement = new RadioButton();
        tableLayoutPanelContent = new TableLayoutPanel();
        checkBoxDataType = new CheckBox();
        labelPropertySet = new Label();
        labelName = new Label();
        idsValueInputControlName = new IdsValueInputControl();
        checkBoxValue = new CheckBox();
        idsValueInputControlValue = new IdsValueInputControl();
        idsValueInputControlPropertySet = new IdsValueInputControl();
        textBoxDataType = new SydanixTextBox();
        groupBox2 = new GroupBox();
        groupBox3 = new GroupBox();
        tableLayoutPanelMain = new TableLayoutPanel();
        buttonCancel = new AvaButton();
        buttonOkay = new AvaButton();
        tableLayoutPanelContent.SuspendLayout();
        groupBox2.SuspendLayout();
        groupBox3.SuspendLayout();
        tableLayoutPanelMain.SuspendLayout();
        SuspendLayout();
        comboBoxRuleType.DropDownStyle = ComboBoxStyle.DropDownList;
        comboBoxRuleType.FormattingEnabled = true;
        comboBoxRuleType.Location = new Point(15, 51);
        comboBoxRuleType.Name = "comboBoxRuleType";
        comboBoxRuleType.Size = new Size(121, 24);
        comboBoxRuleType.TabIndex = 0;
        comboBoxRuleType.SelectedIndexChanged += ComboBoxRuleTypeSelectedIndexChanged;
        radioButtonAppl.AutoSize = true;
        radioButtonAppl.Checked = true;
        radioButtonAppl.Location = new Point(6, 20);
        radioButtonAppl.Name = "radioButtonAppl";
        radioButtonAppl.Size = new Size(70, 19);
        radioButtonAppl.TabIndex = 1;
        radioButtonAppl.TabStop = true;
        radioButtonAppl.Text = "Auswahl";
        radioButtonAppl.UseVisualStyleBackColor = true;
        radioButtonAppl.CheckedChanged += radioButtonAppl_CheckedChanged;
        radioButtonReq.AutoSize = true;
        radioButtonReq.Location = new Point(111, 18);
        radioButtonReq.Name = "radioButtonReq";
        radioButtonReq.Size = new Size(68, 19);
        radioButtonReq.TabIndex = 2;
        radioButtonReq.Text = "Prüfung";
        radioButtonReq.UseVisualStyleBackColor = true;
        radioButtonReq.CheckedChanged += radioButtonReq_CheckedChanged;
        radioButtonIfcElement.AutoSize = true;
        radioButtonIfcElement.Checked = true;
        radioButtonIfcElement.Location = new Point(105, 22);
        radioButtonIfcElement.Name = "radioButtonIfcElement";
        radioButtonIfcElement.Size = new Size(42, 19);
        radioButtonIfcElement.TabIndex = 3;
        radioButtonIfcElement.TabStop = true;
        radioButtonIfcElement.Text = "IFC";
        radioButtonIfcElement.UseVisualStyleBackColor = true;
        radioButtonIfcElement.CheckedChanged += radioButtonIfcElement_CheckedChanged;
        radioButtonAvaElement.AutoSize = true;
        radioButtonAvaElement.Location = new Point(6, 22);
        radioButtonAvaElement.Name = "radioButtonAvaElement";
        radioButtonAvaElement.Size = new Size(89, 19);
        radioButtonAvaElement.TabIndex = 4;
        radioButtonAvaElement.Text = "AVAElement";
        radioButtonAvaElement.UseVisualStyleBackColor = true;
        radioButtonAvaElement.CheckedChanged += radioButtonAvaElement_CheckedChanged;
        tableLayoutPanelContent.ColumnCount = 2;
        tableLayoutPanelMain.SetColumnSpan(tableLayoutPanelContent, 2);
        tableLayoutPanelContent.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 126F));
        tableLayoutPanelContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelContent.Controls.Add(checkBoxDataType, 0, 6);
        tableLayoutPanelContent.Controls.Add(labelPropertySet, 0, 2);
        tableLayoutPanelContent.Controls.Add(labelName, 0, 0);
        tableLayoutPanelContent.Controls.Add(idsValueInputControlName, 0, 1);
        tableLayoutPanelContent.Controls.Add(checkBoxValue, 0, 4);
        tableLayoutPanelContent.Controls.Add(idsValueInputControlValue, 0, 5);
        tableLayoutPanelContent.Controls.Add(idsValueInputControlPropertySet, 0, 3);
        tableLayoutPanelContent.Controls.Add(textBoxDataType, 1, 6);
        tableLayoutPanelContent.Dock = DockStyle.Fill;
        tableLayoutPanelContent.Location = new Point(203, 3);
        tableLayoutPanelContent.Margin = new Padding(0);
        tableLayoutPanelContent.Name = "tableLayoutPanelContent";
        tableLayoutPanelContent.RowCount = 8;
        tableLayoutPanelMain.SetRowSpan(tableLayoutPanelContent, 2);
        tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 21F));
        tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 110F));
        tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 21F));
        tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 110F));
        tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
        tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 130F));
        tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelContent.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelContent.Size = new Size(601, 458);
        tableLayoutPanelContent.TabIndex = 9;
        checkBoxDataType.AutoSize = true;
        checkBoxDataType.Anchor = AnchorStyles.Left;
        checkBoxDataType.Location = new Point(3, 414);
        checkBoxDataType.Margin = new Padding(3, 2, 3, 2);
        checkBoxDataType.Name = "checkBoxDataType";
        checkBoxDataType.Size = new Size(120, 28);
        checkBoxDataType.TabIndex = 11;
        checkBoxDataType.Text = "DataType";
        checkBoxDataType.UseVisualStyleBackColor = true;
        checkBoxDataType.CheckedChanged += checkBoxDataType_CheckedChanged;
        labelPropertySet.AutoSize = true;
        tableLayoutPanelContent.SetColumnSpan(labelPropertySet, 2);
        labelPropertySet.Location = new Point(3, 131);
        labelPropertySet.Name = "labelPropertySet";
        labelPropertySet.Size = new Size(73, 15);
        labelPropertySet.TabIndex = 10;
        labelPropertySet.Text = "Property-Set";
        labelName.AutoSize = true;
        tableLayoutPanelContent.SetColumnSpan(labelName, 2);
        labelName.Location = new Point(3, 0);
        labelName.Name = "labelName";
        labelName.Size = new Size(39, 15);
        labelName.TabIndex = 2;
        labelName.Text = "Name";
        tableLayoutPanelContent.SetColumnSpan(idsValueInputControlName, 2);
        idsValueInputControlName.Dock = DockStyle.Fill;
        idsValueInputControlName.Location = new Point(3, 24);
        idsValueInputControlName.Name = "idsValueInputControlName";
        idsValueInputControlName.OnlyText = true;
        idsValueInputControlName.Size = new Size(595, 104);
        idsValueInputControlName.TabIndex = 7;
        checkBoxValue.AutoSize = true;
        tableLayoutPanelContent.SetColumnSpan(checkBoxValue, 2);
        checkBoxValue.Location = new Point(3, 263);
        checkBoxValue.Margin = new Padding(3, 0, 3, 0);
        checkBoxValue.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxValue.Name = "checkBoxValue";
        checkBoxValue.Size = new Size(51, 19);
        checkBoxValue.TabIndex = 6;
        checkBoxValue.Text = "Wert";
        checkBoxValue.UseVisualStyleBackColor = true;
        checkBoxValue.CheckedChanged += checkBoxValue_CheckedChanged;
        tableLayoutPanelContent.SetColumnSpan(idsValueInputControlValue, 2);
        idsValueInputControlValue.Dock = DockStyle.Fill;
        idsValueInputControlValue.Enabled = false;
        idsValueInputControlValue.Location = new Point(3, 286);
        idsValueInputControlValue.Name = "idsValueInputControlValue";
        idsValueInputControlValue.OnlyText = false;
        idsValueInputControlValue.Size = new Size(595, 124);
        idsValueInputControlValue.TabIndex = 8;
        tableLayoutPanelContent.SetColumnSpan(idsValueInputControlPropertySet, 2);
        idsValueInputControlPropertySet.Dock = DockStyle.Fill;
        idsValueInputControlPropertySet.Location = new Point(3, 155);
        idsValueInputControlPropertySet.Name = "idsValueInputControlPropertySet";
        idsValueInputControlPropertySet.OnlyText = true;
        idsValueInputControlPropertySet.Size = new Size(595, 104);
        idsValueInputControlPropertySet.TabIndex = 9;
        textBoxDataType.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        textBoxDataType.Enabled = false;
        textBoxDataType.Location = new Point(129, 416);
        textBoxDataType.Margin = new Padding(3, 3, 9, 3);
        textBoxDataType.Name = "textBoxDataType";
        textBoxDataType.TabIndex = 12;
        groupBox2.Controls.Add(radioButtonAppl);
        groupBox2.Controls.Add(radioButtonReq);
        groupBox2.Dock = DockStyle.Fill;
        groupBox2.Location = new Point(3, 3);
        groupBox2.Name = "groupBox2";
        groupBox2.Size = new Size(194, 44);
        groupBox2.TabIndex = 6;
        groupBox2.TabStop = false;
        groupBox2.Text = "Regel-Art";
        groupBox3.Controls.Add(radioButtonAvaElement);
        groupBox3.Controls.Add(radioButtonIfcElement);
        groupBox3.Controls.Add(comboBoxRuleType);
        groupBox3.Location = new Point(3, 53);
        groupBox3.Name = "groupBox3";
        groupBox3.Size = new Size(194, 94);
        groupBox3.TabIndex = 7;
        groupBox3.TabStop = false;
        groupBox3.Text = "Grundlage";
        tableLayoutPanelMain.ColumnCount = 3;
        tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
        tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
        tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 106F));
        tableLayoutPanelMain.Controls.Add(tableLayoutPanelContent, 1, 0);
        tableLayoutPanelMain.Controls.Add(groupBox2, 0, 0);
        tableLayoutPanelMain.Controls.Add(groupBox3, 0, 1);
        tableLayoutPanelMain.Controls.Add(buttonCancel, 2, 2);
        tableLayoutPanelMain.Controls.Add(buttonOkay, 1, 2);
        tableLayoutPanelMain.Dock = DockStyle.Fill;
        tableLayoutPanelMain.Location = new Point(0, 0);
        tableLayoutPanelMain.Name = "tableLayoutPanelMain";
        tableLayoutPanelMain.RowCount = 3;
        tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
        tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
        tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
        tableLayoutPanelMain.Size = new Size(807, 494);
        tableLayoutPanelMain.TabIndex = 8;
        buttonCancel.Location = new Point(704, 467);
        buttonCancel.Name = "buttonCancel";
        buttonCancel.TabIndex = 10;
        buttonCancel.Text = "Abbrechen";
        buttonCancel.UseVisualStyleBackColor = true;
        buttonOkay.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        buttonOkay.Location = new Point(598, 467);
        buttonOkay.Name = "buttonOkay";
        buttonOkay.TabIndex = 11;
        buttonOkay.Text = "Okay";
        buttonOkay.UseVisualStyleBackColor = true;
        buttonOkay.Click += buttonOkay_Click;
        AcceptButton = buttonOkay;
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = buttonCancel;
        ClientSize = new Size(807, 494);
        Controls.Add(tableLayoutPanelMain);
        MaximizeBox = false;
        Name = "FormNewIdsRule";
        Text = "Neue Regel";
        tableLayoutPanelContent.ResumeLayout(false);
        tableLayoutPanelContent.PerformLayout();
        groupBox2.ResumeLayout(false);
        groupBox2.PerformLayout();
        groupBox3.ResumeLayout(false);
        groupBox3.PerformLayout();
        tableLayoutPanelMain.ResumeLayout(false);
        ResumeLayout(false);
    }
    
    /// <summary>
    /// A row index past the last row style is ignored. A hidden row, or a visible row given no
    /// height, gets height 0, which collapses it.
    /// </summary>
    private void SetRowHeight(int row, bool visible, int height = 0) {
        if (row < tableLayoutPanelContent.RowStyles.Count) {
            tableLayoutPanelContent.RowStyles[row].Height = visible ? height : 0;
        }
    }
}
