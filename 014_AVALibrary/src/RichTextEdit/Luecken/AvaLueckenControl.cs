/*
 * Edits the value of one text gap (a VariableItem) by showing only the editor group that fits the
 * gap's parameter category: single-line text, rich multi-line text, yes/no, number or date.
 * InitControl must supply the DataControl first, because the validator and the rich editor read
 * it. SetForm or SetFormKurztextLuecke then rebuilds the table layout around one group box and
 * loads the value, and SaveForm writes the edited value back into the same VariableItem and
 * returns it. The Text property reads or writes whichever editor is active. Single-line and number
 * inputs can have a list of predefined values, which two SelectionListHandler instances keep in
 * step with their text boxes.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;

using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos.Text.KennwertParameter;
using LanbeVio.Logics;
using LanbeVio.Logics.Parser;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using LanbeVio.UiControls.RichEdit;
using AVALibrary.Properties;

using static LanbeVio.DataTypes.Pos.Text.KennwertParameter.ParameterDef;

namespace AVALibrary.RichTextEdit.Luecken
{
	public partial class AvaLueckenControl : AvaUserControl
	{
		/// <summary>
		/// Gap being edited; SetForm and SetFormKurztextLuecke set it, and its parameter category
		/// decides which editor Text and SaveForm use.
		/// </summary>
		private VariableItem _currentVar;
        /// <summary>
        /// Set only by InitControl and dereferenced when loading multi-line text and when creating
        /// the validator, so InitControl has to run before those calls.
        /// </summary>
        private DataControl _dc;
		/// <summary>
		/// True while SetForm loads a number and its selection list, so any UserInputChanged raised
		/// meanwhile neither syncs the list nor ticks the "set" check box.
		/// </summary>
		private bool _suspendTextboxNumberCheckInput;
        /// <summary>
        /// Created only in SetFormKurztextLuecke and used for validation only when _currentStw is
        /// non-empty, which that same method sets.
        /// </summary>
        private Validator _validator;
        /// <summary>
        /// Non-null marks short-text gap mode; the Text setter then always writes the single-line
        /// box, and typing there is validated against this value.
        /// </summary>
        private string _currentStw;

        // Selection handlers for text and number inputs
        private SelectionListHandler _selectionHandlerText;
        /// <summary>
        /// Both handlers pair a list box with a text box through getter and setter lambdas, so one
        /// class serves the plain AbisTextBox and the AbisNumberTextBox.
        /// </summary>
        private SelectionListHandler _selectionHandlerNumber;

        /// <summary>
        /// Label of the list entry that unlocks free typing; it is compared by string equality, so
        /// a predefined entry with this exact text would act as the custom entry.
        /// </summary>
        private const string CustomValueText = "--- eigener Wert ---";

		public AvaLueckenControl()
		{
            // Must run first: the baseline capture, the handlers and the event wiring below all
            // use the designer-created controls.
            InitializeComponent();

            // Capture designer layout dimensions as baseline for DPI scaling
            CaptureDesignerLayoutBaseline();

            // The designer sets this mode as well; it is set again here after InitializeComponent
            // has finished.
            this.avaTextControlMulti.Mode = RichEditMode.Design;

            // Initialize selection handlers
            _selectionHandlerText = new SelectionListHandler(
                listBoxAuswahl,
                textBoxSingle,
                () => textBoxSingle.Text,
                (value) => textBoxSingle.Text = value,
                (readOnly) => textBoxSingle.ReadOnly = readOnly
            );

            // Same wiring as the text handler, but the text goes through the number box's Text
            // property rather than DecimalValue.
            _selectionHandlerNumber = new SelectionListHandler(
                listBoxAuswahlZahl,
                textBoxNumber,
                () => textBoxNumber.Text,
                (value) => textBoxNumber.Text = value,
                (readOnly) => textBoxNumber.ReadOnly = readOnly
            );

            // Wire up event handlers
            this.listBoxAuswahl.SelectedIndexChanged += this.ListBoxAuswahlOnSelectedIndexChanged;
            // Both list boxes forward selection changes to their handler, which ignores them while
            // it is changing the selection itself.
            this.listBoxAuswahlZahl.SelectedIndexChanged += this.ListBoxAuswahlZahlOnSelectedIndexChanged;
            // UserInputChanged, not TextChanged, drives list syncing and validation for both text
            // boxes.
            this.textBoxSingle.UserInputChanged += this.TextBoxSingleOnUserInputChanged;
            this.textBoxNumber.UserInputChanged += this.TextBoxNumberOnUserInputChanged;
		}

		/// <summary>
		/// Gives the raw value of the active editor, without SaveForm's Ja/Nein and null
		/// conversion.
		/// </summary>
		public override string Text
		{
			// Datum and any other category fall through to an empty string, as does a control with
			// no gap loaded.
			get
			{
				// GetParameterDef is called again for each comparison; the first matching category
				// returns.
				if (_currentVar != null)
				{
                    if (_currentVar.GetParameterDef().Kategorie == KpKategorie.Einzeilig) return this.textBoxSingle.Text;
                    // Multi-line text comes from the rich editor's saved internal long text, so it
                    // can contain markup, unlike the HTML-decoded value SaveForm stores.
                    if (_currentVar.GetParameterDef().Kategorie == KpKategorie.Mehrzeilig) return this.avaTextControlMulti.Save().LangtextInternal;
                    // Returns the combo's display text (a resource string), not "Ja" or "Nein".
                    if (_currentVar.GetParameterDef().Kategorie == KpKategorie.Janein) return this.comboBoxYesno.Text;
                    if (_currentVar.GetParameterDef().Kategorie == KpKategorie.Zahl) return this.textBoxNumber.Text;
                }
				// Reached when no gap is loaded or its category has no editor here.
				return "";
			}
			// The setter dispatches on the same categories as the getter; writes to a Datum gap
			// are ignored.
			set
			{
		        // In short-text mode the single-line box is written whatever the gap's category
		        // is; the category checks below may then write it again.
		        if (_currentStw != null)
		        {
                    this.textBoxSingle.Text = value;
		        }
				if (_currentVar != null)
				{
                    // Each branch returns, so only one editor receives the value.
                    if (_currentVar.GetParameterDef().Kategorie == KpKategorie.Einzeilig) { this.textBoxSingle.Text = value; return; }
                    if (_currentVar.GetParameterDef().Kategorie == KpKategorie.Mehrzeilig)
                    {
                        // Collects errors from loading the text into the editor, and they are
                        // reported just after SetText.
                        AvaError ae = new AvaError(Resources.AvaLueckenControl_LoadLueckentextTitle);
                        // value can have HTML Content -> but IRefItem wont!
                        this.avaTextControlMulti.SetText(_dc, $"<p>{value}</p>", _dc.ConfigPrg.UiP.FLangtext, false,
                            ae, new IRefItem(_currentVar));
						// Shows the collected report only if loading produced errors.
						ae.ShowReportWhenError(_dc, Resources.AvaLueckenControl_ErrorLoadLueckentext);
                        return;
                    }
					if (_currentVar.GetParameterDef().Kategorie == KpKategorie.Janein)
					{
						// Index 0 is the null entry that SetForm adds first; any value other than
						// the exact strings "Ja" and "Nein", for example "ja", selects it.
						int yesNoIndex = 0;
                        if (value == "Ja") yesNoIndex = 1;
                        else if (value == "Nein") yesNoIndex = 2;
                        // Assumes SetForm has filled the combo with its three entries; otherwise
                        // this index is out of range.
                        this.comboBoxYesno.SelectedIndex = yesNoIndex;
                        return;
					}
					// Writes Text, whereas SetForm loads the number through DecimalValue.
					if (_currentVar.GetParameterDef().Kategorie == KpKategorie.Zahl) { this.textBoxNumber.Text = value; return; }
				}
			}
		}

		/// <summary>
		/// Switches to short-text gap mode: stw becomes _currentStw for validation and stwLuecke is
		/// the initial text.
		/// </summary>
		public void SetFormKurztextLuecke(string stwLuecke, string stw)
        {
            _currentStw = stw;
            // Replaces any gap loaded by SetForm, so SaveForm and Text then go by this item's
            // category.
            _currentVar = new VariableItem(Stichwortluecke);
		    // Needs _dc, so InitControl must have been called; its validator type sets the maximum
		    // length below.
		    _validator = Validator.InitializeValidator(_dc, new AvaError("silent"));
		    // A2063Validator allows 10 characters and B2063Validator 43; for any other validator
		    // type the box keeps its previous MaxLength, 80 after the designer or SetForm.
		    if (_validator is A2063Validator)
            {
		        textBoxSingle.MaxLength = 10;
		    }
		    if (_validator is B2063Validator)
		    {
		        textBoxSingle.MaxLength = 43;
            }
            // Leaves exactly one row at 100 percent holding the single-line group, so only that
            // editor is visible.
            tableLayoutPanel.Controls.Clear();
            tableLayoutPanel.RowStyles.Clear();
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            tableLayoutPanel.Controls.Add(groupBoxSingle, 0, 0);
            // Setting Text here does not validate; validation runs on later user input.
            textBoxSingle.Text = stwLuecke;
            textBoxSingle.Focus();
        }


        /// <summary>
        /// Must be called before SetForm, SetFormKurztextLuecke or the Text setter for multi-line
        /// gaps, since each dereferences the DataControl.
        /// </summary>
        public void InitControl(DataControl dc)
		{
            this._dc = dc;
        }

		/// <summary>
		/// Loads vi into the editor of its category and leaves _currentStw unchanged; errors are
		/// reported through ae.
		/// </summary>
		public void SetForm(VariableItem vi, AvaError ae)
		{
            _currentVar = vi;
			// The definition read here decides the layout, the limits and the selection list for
			// the gap.
			ParameterDef paramDef = _currentVar.GetParameterDef();

            // An unknown category is reported only for VariableItemPos items, and loading
            // continues with an empty layout since no branch below matches None.
            if (paramDef.Kategorie == KpKategorie.None)
            {
                VariableItemPos vis = vi as VariableItemPos;
                if (vis != null)
                {
                    // The position prefix and the item's Kennung identify the gap in the error
                    // report.
                    ae.OnError(vis.PosRef.PrintPrefix(false, "Z"), ErrorType.Error, Resources.AvaLueckenControl_ParamDefXNotFound, vis.Kennung);
                }
            }
			// Starts from an empty table with two rows: row 0 holds the chosen group, row 1 takes
			// the remaining space.
			tableLayoutPanel.Controls.Clear();
            tableLayoutPanel.RowStyles.Clear();
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 100));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100));

            if (paramDef.Kategorie == KpKategorie.Einzeilig)
            {
                // Row 0 gets the group's captured baseline height, the height from before any call
                // rearranged the table.
                tableLayoutPanel.RowStyles[0].Height = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanel, groupBoxSingle);

                tableLayoutPanel.Controls.Add(groupBoxSingle, 0, 0);
                // Restores the designer limit, which SetFormKurztextLuecke may have lowered to 10
                // or 43.
                textBoxSingle.MaxLength = 80;
                textBoxSingle.ReadOnly = false;
                // The text is set before InitializeList, which only chooses the list entry and the
                // read-only state, not the text.
                textBoxSingle.Text = _currentVar.Value;
                textBoxSingle.Focus();

                // The list box is removed when there is no selection resource and added back
                // otherwise, because an earlier call may have removed it.
                if (paramDef.SelRes == null)
                {
                    // Remove ListBox from UI if not needed
                    groupBoxSingle.Controls.Remove(listBoxAuswahl);
                }
                else
                {
                    // With a list, row 1 also gets a fixed baseline height instead of the 100 it
                    // was created with.
                    tableLayoutPanel.RowStyles[1].Height = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanel, 2);
                    _selectionHandlerText.InitializeList(paramDef.SelRes.GetEntries(paramDef.MathRes), 
                                                         _currentVar.Value, 
                                                         paramDef.SelRes.CustomValueAllowed);
                    // Focus moves to the list after the text box had it, so with a list the list
                    // ends up focused.
                    listBoxAuswahl.Focus();
                    groupBoxSingle.Controls.Add(listBoxAuswahl);
                }
            }
            else if (paramDef.Kategorie == KpKategorie.Mehrzeilig)
            {
                // Row 0 takes the group's baseline height, but as a percentage, and row 1 has zero
                // height, so the multi-line editor gets all the space.
                tableLayoutPanel.RowStyles[0].Height = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanel, groupBoxMulti);
                tableLayoutPanel.RowStyles[0].SizeType = SizeType.Percent;
                tableLayoutPanel.RowStyles[1].Height = 0;

                tableLayoutPanel.Controls.Add(groupBoxMulti, 0, 0);
                avaTextControlMulti.Clear();
                // The value is HTML-encoded before loading, and SaveForm decodes it again, so
                // characters such as < in plain text survive the round trip.
                avaTextControlMulti.SetText(_dc, WebUtility.HtmlEncode(_currentVar.Value), _dc.ConfigPrg.UiP.FLangtext, true, ae, new IRefItem(_currentVar));
                avaTextControlMulti.Focus();
            }
            else if (paramDef.Kategorie == KpKategorie.Janein)
            {
                tableLayoutPanel.RowStyles[0].Height = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanel, groupBoxYesNo);
                tableLayoutPanel.Controls.Add(groupBoxYesNo, 0, 0);
                // The order null, Yes, No fixes indices 0, 1 and 2, which the Text setter and the
                // selection below rely on.
                this.comboBoxYesno.Items.Clear();
                this.comboBoxYesno.Items.Add(Resources.SwitchYesNoNull_Null);
                this.comboBoxYesno.Items.Add(Resources.SwitchYesNoNull_Yes);
                this.comboBoxYesno.Items.Add(Resources.SwitchYesNoNull_No);
                this.comboBoxYesno.Focus();
                // Null, empty and any string other than exactly "Ja" or "Nein" all select the null
                // entry.
                if (string.IsNullOrEmpty(_currentVar.Value))
                {
                    this.comboBoxYesno.SelectedIndex = 0;
                }
                else if (_currentVar.Value == "Ja")
                {
                    this.comboBoxYesno.SelectedIndex = 1;
                }
                else if (_currentVar.Value == "Nein")
                {
                    this.comboBoxYesno.SelectedIndex = 2;
                }
                else
                {
                    this.comboBoxYesno.SelectedIndex = 0;
                }
            }
            else if (paramDef.Kategorie == KpKategorie.Zahl)
            {
                // Number gaps need the math restriction: its decimal digits, bounds, unit and the
                // list entries all come from it.
                if (paramDef.MathRes == null)
                {
                    throw new InvalidOperationException();
                }

                tableLayoutPanel.Controls.Add(groupBoxNumber, 0, 0);
                tableLayoutPanel.RowStyles[0].Height = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanel, groupBoxNumber);
                // The check box is ticked only when the stored value parses as a number, which
                // enables the number box through checkBoxZahlSet_CheckedChanged.
                decimal storedNumber = ConvertUtils.StringToDecimal(_currentVar.Value, out bool isNumber);
                checkBoxZahlSet.Checked = isNumber;
                // Zero decimal digits gets its own text; otherwise the count is formatted in, for
                // example 2.
                this.labelDecimalPlaces.Text = paramDef.MathRes.DecimalDigits == 0 ? Resources.AvaLueckenControl_NoDecimalDigits : string.Format(Resources.AvaLueckenControl_XDecimalDigits, paramDef.MathRes.DecimalDigits);
                // The bounds are formatted with the quantity number format at the gap's decimal
                // digits; an unset bound gets a "not set" text.
                this.labelMax.Text = paramDef.MathRes.MaxValue.HasValue ? string.Format(Resources.AvaLueckenControl_MaxX, ConvertUtils.DecimalToString(paramDef.MathRes.MaxValue.Value, Globals.NfpMengen, paramDef.MathRes.DecimalDigits)) : Resources.AvaLueckenControl_MaxNotSet;
                this.labelMin.Text = paramDef.MathRes.MinValue.HasValue ? string.Format(Resources.AvaLueckenControl_MinX, ConvertUtils.DecimalToString(paramDef.MathRes.MinValue.Value, Globals.NfpMengen, paramDef.MathRes.DecimalDigits)) : Resources.AvaLueckenControl_MinNotSet;
                this.labelEinheit.Text = paramDef.MathRes.Einheit;
                // From here until the flag is cleared, UserInputChanged from the number box is
                // ignored by TextBoxNumberOnUserInputChanged.
                _suspendTextboxNumberCheckInput = true;
                textBoxNumber.ReadOnly = false;
                // Digits are set before the value so the value is held at the gap's precision.
                textBoxNumber.DecimalDigits = paramDef.MathRes.DecimalDigits;
                textBoxNumber.DecimalValue = storedNumber;
                textBoxNumber.Focus();

                if (paramDef.SelRes == null)
                {
                    // Remove ListBox from UI if not needed
                    groupBoxNumber.Controls.Remove(listBoxAuswahlZahl);
                }
                else
                {
                    // The raw stored string is matched against the list entries, so it has to
                    // equal an entry exactly to be preselected.
                    _selectionHandlerNumber.InitializeList(paramDef.SelRes.GetEntries(paramDef.MathRes),
                                                          _currentVar.Value,
                                                          paramDef.SelRes.CustomValueAllowed);
                    listBoxAuswahlZahl.Focus();
                    groupBoxNumber.Controls.Add(listBoxAuswahlZahl);
                }

                _suspendTextboxNumberCheckInput = false;
            }
            else if (paramDef.Kategorie == KpKategorie.Datum)
            {
                tableLayoutPanel.RowStyles[0].Height = DpiLayout.GetTableLayoutRowBaselineHeight(tableLayoutPanel, groupBoxDate);
                tableLayoutPanel.Controls.Add(groupBoxDate, 0, 0);
                // Parsing uses the current culture; when it fails the box is unchecked and the
                // picker keeps whatever date it showed before.
                bool isDate = DateTime.TryParse(_currentVar.Value, out DateTime storedDate);
                checkBoxDateSet.Checked = isDate;
                if (isDate)
                {
                    dateTimePicker.Value = storedDate;
                }
            }

            // Every group that was placed fills its cell, whatever docking it had from earlier
            // layouts.
            foreach (Control cl in tableLayoutPanel.Controls)
            {
                cl.Dock = DockStyle.Fill;
            }
		}

		/// <summary>
		/// Writes the active editor's content into the loaded gap and returns it; returns null when
		/// nothing was loaded.
		/// </summary>
		public VariableItem SaveForm()
		{
			if (_currentVar == null)
			{
				return null;
			}
            ParameterDef paramDef = _currentVar.GetParameterDef();
			if (paramDef.Kategorie == KpKategorie.Einzeilig)
			{
				_currentVar.Value = this.textBoxSingle.Text;
			}
			else if (paramDef.Kategorie == KpKategorie.Mehrzeilig)
			{
				// Decoding comes first, so the <br /> tags the editor produces become CRLF line
				// breaks in the stored text.
				_currentVar.Value = WebUtility.HtmlDecode(this.avaTextControlMulti.Save().LangtextInternal).Replace("<br />", "\r\n");
			}
            else if (paramDef.Kategorie == KpKategorie.Janein)
            {
                // The combo text is compared with the same resources SetForm added, giving "Ja",
                // "Nein" or null for the null entry.
                if (this.comboBoxYesno.Text == Resources.SwitchYesNoNull_Yes)
                {
                    _currentVar.Value = "Ja";
                }
                else if (this.comboBoxYesno.Text == Resources.SwitchYesNoNull_No)
                {
                    _currentVar.Value = "Nein";
                }
                else
                {
                    _currentVar.Value = null;
                }
            }
			else if (paramDef.Kategorie == KpKategorie.Zahl)
			{
                // An unticked box stores null even if the number box still holds digits; otherwise
                // the value is formatted like the bounds shown in SetForm.
                _currentVar.Value = !checkBoxZahlSet.Checked ? null : ConvertUtils.DecimalToString(textBoxNumber.DecimalValue, Globals.NfpMengen, paramDef.MathRes.DecimalDigits);
			}
			else if (paramDef.Kategorie == KpKategorie.Datum)
			{
                // The short date string follows the current culture, like DateTime.TryParse when
                // SetForm reads it back.
                _currentVar.Value = !checkBoxDateSet.Checked ? null : dateTimePicker.Value.ToShortDateString();
			}
            // An empty string is stored as null in every category, so callers see a single "no
            // value" state.
            if (string.IsNullOrEmpty(_currentVar.Value))
            {
                _currentVar.Value = null;
            }
            return _currentVar;
		}

		/// <summary>
		/// The designer starts the number box disabled, so it is editable only while "set" is
		/// ticked.
		/// </summary>
		private void checkBoxZahlSet_CheckedChanged(object sender, EventArgs e)
		{
			textBoxNumber.Enabled = this.checkBoxZahlSet.Checked;
		}

		/// <summary>
		/// Same rule for the date picker, which also starts disabled.
		/// </summary>
		private void checkBoxDateSet_CheckedChanged(object sender, EventArgs e)
		{
			dateTimePicker.Enabled = this.checkBoxDateSet.Checked;
		}

        private void TextBoxSingleOnUserInputChanged(object sender, EventArgs e)
        {
            // The list is synced before validation so that a typed value matching an entry selects
            // it and locks the box.
            _selectionHandlerText.OnTextBoxChanged();

            if (!string.IsNullOrEmpty(_currentStw))
            {
                string um = this.textBoxSingle.Text;
                // Validation runs only in short-text mode; the result, possibly no error, replaces
                // the provider's message for the box.
                ValidationError ve = _validator.CheckStichwortluecke(ref um, "", _currentStw);
                this.avaErrorProvider.SetError(textBoxSingle, ve);
            }
        }

		private void TextBoxNumberOnUserInputChanged(object sender, EventArgs e)
		{
			// Ignored while SetForm loads a number, so loading does not change the check box or
			// the list selection.
			if (_suspendTextboxNumberCheckInput) return;

			_selectionHandlerNumber.OnTextBoxChanged();

			// Typing a value ticks the box; clearing the text does not untick it.
			if (!string.IsNullOrEmpty(this.textBoxNumber.Text))
			{
				this.checkBoxZahlSet.Checked = true;
			}
        }

		/// <summary>
		/// Both list handlers just forward to their SelectionListHandler, which decides whether to
		/// write text or unlock the box.
		/// </summary>
		private void ListBoxAuswahlOnSelectedIndexChanged(object sender, EventArgs e)
        {
            _selectionHandlerText.OnListBoxSelectionChanged();
        }

        private void ListBoxAuswahlZahlOnSelectedIndexChanged(object sender, EventArgs e)
        {
            _selectionHandlerNumber.OnListBoxSelectionChanged();
        }

        /// <summary>
        /// Handles synchronization between a ListBox and its associated TextBox.
        /// Manages "null" entry and "custom value" entry behaviors.
        /// </summary>
        private class SelectionListHandler
        {
            /// <summary>
            /// Layout of the list: index 0 is the null entry, index 1 the custom entry when
            /// allowed, then the predefined values.
            /// </summary>
            private readonly ListBox _listBox;
            private readonly Control _textBox;
            private readonly Func<string> _getTextValue;
            private readonly Action<string> _setTextValue;
            private readonly Action<bool> _setReadOnly;
            /// <summary>
            /// Set while the handler changes the selection itself, so the SelectedIndexChanged it
            /// triggers does not write text back into the box.
            /// </summary>
            private bool _suspendEvents;
            /// <summary>
            /// Whether the current list has a custom entry; OnTextBoxChanged moves to it only when
            /// it exists.
            /// </summary>
            private bool _hasCustomValueEntry;

            public SelectionListHandler(
                ListBox listBox,
                Control textBox,
                Func<string> getTextValue,
                Action<string> setTextValue,
                Action<bool> setReadOnly)
            {
                _listBox = listBox;
                _textBox = textBox;
                _getTextValue = getTextValue;
                _setTextValue = setTextValue;
                _setReadOnly = setReadOnly;
            }

            /// <summary>
            /// Initializes the list box with predefined values and selects the appropriate entry.
            /// </summary>
            public void InitializeList(List<string> predefinedValues, string currentValue, bool customValueAllowed)
            {
                // Suspended for the whole rebuild, because each Items change and SelectedIndex
                // assignment can raise SelectedIndexChanged.
                _suspendEvents = true;
                _hasCustomValueEntry = customValueAllowed;

                _listBox.Items.Clear();
                _listBox.Items.Add(Resources.SwitchYesNoNull_Null);

                if (customValueAllowed)
                {
                    _listBox.Items.Add(CustomValueText);
                }

                int indexOfCurrent = -1;
                // Index of the first predefined entry: with custom allowed and values A, B and
                // current value B, the list is null, custom, A, B and indexOfCurrent becomes 3.
                int currentIndex = customValueAllowed ? 2 : 1;

                foreach (string entry in predefinedValues)
                {
                    _listBox.Items.Add(entry);
                    // The loop does not stop at a match, so with duplicate entries the last one is
                    // selected.
                    if (!string.IsNullOrEmpty(currentValue) && entry == currentValue)
                    {
                        indexOfCurrent = currentIndex;
                    }
                    currentIndex++;
                }

                // Select the appropriate entry
                if (string.IsNullOrEmpty(currentValue))
                {
                    // Empty values, exact matches and unknown values without a custom entry lock
                    // the text box; only an unknown value with a custom entry leaves it editable.
                    _listBox.SelectedIndex = 0; // "null"
                    _setReadOnly(true);
                }
                else if (indexOfCurrent != -1)
                {
                    _listBox.SelectedIndex = indexOfCurrent;
                    _setReadOnly(true);
                }
                else if (customValueAllowed)
                {
                    _listBox.SelectedIndex = 1; // "custom Value"
                    _setReadOnly(false);
                }
                else
                {
                    _listBox.SelectedIndex = 0; // "null"
                    _setReadOnly(true);
                }

                _suspendEvents = false;
            }

            /// <summary>
            /// Handles user selecting an entry in the ListBox.
            /// </summary>
            public void OnListBoxSelectionChanged()
            {
                // Returns at once for selection changes made by the handler itself.
                if (_suspendEvents) return;

                // A cleared selection gives an empty string, which writes empty text and locks the
                // box.
                string selectedText = _listBox.SelectedItem as string ?? "";

                if (selectedText == CustomValueText)
                {
                    // Choosing the custom entry keeps the current text and only unlocks the box
                    // for typing.
                    _setReadOnly(false);
                    _textBox.Focus();
                }
                else
                {
                    // Any other entry, including the null entry at index 0, becomes the box's text
                    // and locks it.
                    _setReadOnly(true);
                    _setTextValue(selectedText);
                }
            }

            /// <summary>
            /// Handles text changes in the associated TextBox and synchronizes ListBox selection.
            /// </summary>
            public void OnTextBoxChanged()
            {
                // Keeps the list in step with typed text without triggering
                // OnListBoxSelectionChanged.
                if (_suspendEvents) return;

                string text = _getTextValue();

                // Empty text selects the null entry; the count check avoids an exception when the
                // list was never filled.
                if (string.IsNullOrEmpty(text))
                {
                    _suspendEvents = true;
                    if (_listBox.Items.Count > 0)
                    {
                        _listBox.SelectedIndex = 0; // "null"
                    }
                    _suspendEvents = false;
                    return;
                }

                // Typed text that equals a predefined entry selects it and locks the box, so free
                // typing ends on an exact match.
                int predefinedIndex = FindPredefinedValue(text);

                _suspendEvents = true;
                if (predefinedIndex != -1)
                {
                    _listBox.SelectedIndex = predefinedIndex;
                    _setReadOnly(true);
                }
                else if (_hasCustomValueEntry)
                {
                    int customIndex = FindCustomValueIndex();
                    if (customIndex != -1 && _listBox.SelectedIndex != customIndex)
                    {
                        _listBox.SelectedIndex = customIndex;
                    }
                }
                _suspendEvents = false;
            }

            /// <summary>
            /// Returns the first exact match, skipping the null and custom labels, so typing one of
            /// those labels does not select it.
            /// </summary>
            private int FindPredefinedValue(string searchText)
            {
                for (int i = 0; i < _listBox.Items.Count; i++)
                {
                    string? item = _listBox.Items[i] as string;
                    if (item != CustomValueText && item != Resources.SwitchYesNoNull_Null && item == searchText)
                    {
                        return i;
                    }
                }
                return -1;
            }

            /// <summary>
            /// Returns -1 when the list has no custom entry, which OnTextBoxChanged checks before
            /// selecting.
            /// </summary>
            private int FindCustomValueIndex()
            {
                for (int i = 0; i < _listBox.Items.Count; i++)
                {
                    if (_listBox.Items[i] as string == CustomValueText)
                    {
                        return i;
                    }
                }
                return -1;
            }
        }
    }
}
