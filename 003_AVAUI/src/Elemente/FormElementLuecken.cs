/*
 * Edits, for one element, the templates that decide how each blank in its positions' texts is
 * filled: left empty, given a fixed text, or taken from one of the element's properties. All edits
 * go into a working copy of the element's template collection. The selector supplies a position
 * and a blank; on every blank change the controls are first saved into the copy for the blank
 * shown so far, then the new blank's template is loaded into the controls. The radio buttons set
 * the mode, which decides whether the property grid, the text control or both are shown. On
 * closing, the shown blank is saved once more, and the copy replaces the element's templates only
 * when the dialog ends with OK.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config;
using LanbeVio.DataTypes.Elements;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Ifc;
using LanbeVio.DataTypes.Pos.Text.Luecke;
using LanbeVio.DataTypes.Project;
using LanbeVio.Logics;
using static LanbeVio.Logics.LogicLuecken;
using LanbeVio.Logics.Parser;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using LanbeVio.UiControls.RichEdit;
using AVALibrary.RichTextEdit;
using AVALibrary.Selectors;
using AVAUI.Properties;

namespace AVAUI.Elemente
{
    /// <summary>
    /// Eingabefenster für die Vorgabetexte der Elementlücken
    /// </summary>
    public partial class FormElementLuecken : AvaForm
    {
        #region Fields

        /// <summary>
        /// Mode picked by the radio buttons; it only drives the layout in SetRightPanel, while
        /// SaveCurrentItem reads the radio buttons directly.
        /// </summary>
        private LueckenTemplate.Mode _mode = LueckenTemplate.Mode.Empty;
        private readonly AvaError _ae;
        /// <summary>
        /// The element's own collection; it is only rewritten in CommitData.
        /// </summary>
        private readonly LueckenTemplateCollection _ltColOrginal;
        /// <summary>
        /// Working copy that SaveCurrentItem writes into and SetCurrentItem reads from.
        /// </summary>
        private readonly LueckenTemplateCollection _ltCol;
        private List<LueckenPosition> _lueckenPositions;
        /// <summary>
        /// Position and blank shown in the controls; both stay null until the selector has
        /// delivered them, and SaveCurrentItem stores nothing while either is null.
        /// </summary>
        private LueckenPosition? _currentPos;
        private LueckenFillInfo? _currentLueckenFillInfo;
        #endregion Fields

        private readonly ElementPositionCollection? _positions;
        private readonly AvaElementPropertyCollection? _properties;
        /// <summary>
        /// True as soon as a template saved into the copy differs from the element's collection;
        /// FormClosing asks about saving only in that case.
        /// </summary>
        public bool IsDirty => !_ltColOrginal.IsEqual(_ltCol);

        #region Construction and Destruction

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public FormElementLuecken(DataControl dc, Element element) : base(dc, null, false)
        {
            _ae = new AvaError($"Elementlücken");
            _ltColOrginal = element.LueckenTemplates;
            // Edits are made on the ItemCopy result, so closing without OK leaves the element's
            // collection as it was.
            _ltCol = (LueckenTemplateCollection)_ltColOrginal.ItemCopy();
            _positions = element.Positions;
            _properties = element.AllProperties;
            InitializeComponent();
        }

        #endregion Construction and Destruction

        #region Event-Handler

        /// <summary>
        /// EventHandler - Load
        /// </summary>
        private void FormElementLuecken_Load(object sender, EventArgs e)
        {
            // InitForm must run first: SetForm needs the grid's DataTable and the position list
            // that InitForm creates.
            InitForm();
            SetForm();
        }

        #endregion Event-Handler

        #region Methods

        /// <summary>
        /// Initialisiert Controls, Sprachen und generische Controls
        /// </summary>
        private void InitForm()
        {
            _mode = LueckenTemplate.Mode.Empty;
            avaLueckenControl.InitControl(Dc);
            // The selector gets the original text editor and the blank control, and both change
            // handlers are attached here, before SetForm fills the selector.
            lueckenSelector.InitializeControl(Dc, devXEditorLangtextOriginal, avaLueckenControl, Positionsluecke.Access.None, _ae);
            lueckenSelector.PositionValueChanged += LueckenSelectorOnPositionValueChanged;
            lueckenSelector.LueckeValueChanged += LueckenSelectorOnLueckeValueChanged;

            // List of positions with blanks, built from the element's positions; SetForm hands it
            // to the selector.
            _lueckenPositions = LogicLuecken.InitLuecken(Dc, _positions);
            InitDataGridViewProperties();
        }

        /// <summary>
        /// Initialisiert die Eigenschaftendatatable
        /// </summary>
        private void InitDataGridViewProperties()
        {
            dataGridViewProperties.InitDataTable(Dc.ConfigPrg.UiP);
            // The hidden Name column is the single-select key, so the grid's SelectedIndex holds a
            // property Name; SaveCurrentItem stores exactly that as Content in ElementProperty
            // mode.
            dataGridViewProperties.InitDataColumns("Name", "Bezeichnung", "Wert");
            dataGridViewProperties.SetHiddenColumn("Name");
            dataGridViewProperties.SetColumn("Bezeichnung", Resources.FormElementLuecken_ColBezeichnung, AvaDataType.AlString, 100, true, true, true);
            dataGridViewProperties.SetColumn("Wert", Resources.FormElementLuecken_ColWert, AvaDataType.AlString, 100, true, true, true);
            dataGridViewProperties.SetSingleSelect("Name");
            dataGridViewProperties.SetNoDataLabel(Resources.FormElementLuecken_GridNoData);
        }

        /// <summary>
        /// Füllt alle Inhalte in die Controls der Form
        /// </summary>
        private void SetForm()
        {
            SetDataGridProperties();
            lueckenSelector.SetControl(_lueckenPositions, new PositionsLueckenDictionary());
            lueckenSelector.SetPosition();
            SetRightPanel();
        }

        /// <summary>
        /// Füllt die DataGridView mit Eigenschaftennamen und Eigenschaftenwert
        /// </summary>
        private void SetDataGridProperties()
        {
            dataGridViewProperties.DataTable.BeginLoadData();
            dataGridViewProperties.DataTable.Rows.Clear();

            // Without properties the grid stays empty and shows its no-data label.
            if(_properties == null) return;
            foreach (var ep in _properties)
            {
                DataRow dataRow = dataGridViewProperties.DataTable.NewRow();
                dataRow["Name"] = ep.Name;
                // The configuration picks the translated or the original display name; if that is
                // empty, the row shows the raw Name, e.g. a property with DisplayName "" and Name
                // "Width" shows "Width".
                var value = Dc.ConfigPrg.ShowGermanIfcTranslations ? ep.DisplayName : ep.DisplayNameOriginal;
                dataRow["Bezeichnung"] = !string.IsNullOrEmpty(value)
                    ? value 
                    : ep.Name;
                dataRow["Wert"] = ep.Value;
                dataGridViewProperties.DataTable.Rows.Add(dataRow);
            }
            dataGridViewProperties.DataTable.EndLoadData();
        }

        private void radioButtonDefaultText_CheckedChanged(object sender, EventArgs e)
        {
            // Moving the selection raises CheckedChanged on both the old and the new button; only
            // the newly checked one gets past this check, so the panel is rebuilt once per change.
            if (!(sender is RadioButton rb) || !rb.Checked) return;

            if (radioButtonEmpty.Checked)
            {
                _mode = LueckenTemplate.Mode.Empty;
            }
            else if (radioButtonFixedText.Checked)
            {
                _mode = LueckenTemplate.Mode.FixedText;
            }
            else if (radioButtonElementProperty.Checked)
            {
                _mode = LueckenTemplate.Mode.ElementProperty;
            }

            SetRightPanel();
        }

        /// <summary>
        /// Richtet das rechte Panel passend zum Anzeigemodus ein
        /// </summary>
        private void SetRightPanel()
        {
            // Row 1 holds the grid and row 2 the blank control, both percent rows. Empty and
            // FixedText collapse row 1 and take the grid out; ElementProperty collapses row 2
            // instead. Example: FixedText gives row 1 height 0 and row 2 height 50, so the text
            // control fills the whole area below the 42 px radio row.
            if(_mode == LueckenTemplate.Mode.Empty 
               || _mode == LueckenTemplate.Mode.FixedText)
            {
                tableLayoutPanelRightPanel.RowStyles[1].Height = 0;
                if(tableLayoutPanelRightPanel.Controls.Contains(dataGridViewProperties))
                    tableLayoutPanelRightPanel.Controls.Remove(dataGridViewProperties);
            }
            else
            {
                tableLayoutPanelRightPanel.RowStyles[1].Height = 50;
                if(!tableLayoutPanelRightPanel.Controls.Contains(dataGridViewProperties))
                    tableLayoutPanelRightPanel.Controls.Add(dataGridViewProperties);
            }

            if(_mode == LueckenTemplate.Mode.ElementProperty)
            {
                tableLayoutPanelRightPanel.RowStyles[2].Height = 0;
                if(tableLayoutPanelRightPanel.Controls.Contains(avaLueckenControl))
                    tableLayoutPanelRightPanel.Controls.Remove(avaLueckenControl);
            }
            else
            {
                tableLayoutPanelRightPanel.RowStyles[2].Height = 50;
                if(!tableLayoutPanelRightPanel.Controls.Contains(avaLueckenControl))
                    tableLayoutPanelRightPanel.Controls.Add(avaLueckenControl);
            }
            // In Empty mode the text control stays visible but cannot be edited.
            avaLueckenControl.Enabled = _mode != LueckenTemplate.Mode.Empty;
        }

        /// <summary>
        /// Eventhandler - Wird auf geworfen wenn ein Wert im LueckenSelector geändert wird
        /// </summary>
        private void LueckenSelectorOnPositionValueChanged(object sender, EventArgsTyped<LueckenPosition> e)
        {
            // Shows short text and unit of the chosen position in the read-only boxes.
            textBoxStichwort.Text = e.Value!.Kurztext;
            textBoxEinheit.Text = e.Value.Einheit;
        }
        /// <summary>
        /// Eventhandler - Wird auf geworfen wenn ein Wert im LueckenSelector geändert wird
        /// </summary>
        private void LueckenSelectorOnLueckeValueChanged(object sender, EventArgsTyped<LueckenFillInfo> e)
        {
            // The order matters: saving must happen while _currentPos and _currentLueckenFillInfo
            // still describe the blank that was shown, before SetCurrentItem replaces them.
            SaveCurrentItem();
            SetCurrentItem();
        }

        /// <summary>
        /// Aktuelle Position, Lücke und Text in der _ltCollection abspeichern
        /// </summary>
        private void SaveCurrentItem()
        {
            // The control's form is saved before the null check, so this call also happens when no
            // blank is shown yet.
            var vi = avaLueckenControl.SaveForm();
            if(_currentPos == null 
               || _currentLueckenFillInfo == null) return;
            
            LueckenTemplate lt = new LueckenTemplate();
            // The mode comes from the radio buttons, not from _mode; Empty stores an empty
            // Content.
            if (radioButtonEmpty.Checked)
            {
                lt.ContentMode = LueckenTemplate.Mode.Empty;
                lt.Content = "";
            }

            if (radioButtonFixedText.Checked)
            {
                lt.ContentMode = LueckenTemplate.Mode.FixedText;
                lt.Content = vi.Value;
            }

            if (radioButtonElementProperty.Checked)
            {
                lt.ContentMode = LueckenTemplate.Mode.ElementProperty;
                // Stores the Name key of the selected property row, not its shown label or value.
                lt.Content = dataGridViewProperties.SelectedIndex;
            }

            lt.TypeNum = _currentLueckenFillInfo.TypeNum;
            // The reference text is looked up from the position's reference string through its
            // text index.
            lt.ReferencePt = Dc.Ptm.GetPositionstextStamm(LogicItemLoad.GetTextIndexFromString(_currentPos.Reference, Dc.Project, _ae), _ae)!;
            // Written into the working copy under the template's Index; SetCurrentItem looks
            // templates up by the key from GetIndex.
            _ltCol[lt.Index] = lt;
        }

        /// <summary>
        /// Neue Position und Lücke einlesen
        /// </summary>
        private void SetCurrentItem()
        {
            _currentPos = lueckenSelector.ValuePos;
            _currentLueckenFillInfo = lueckenSelector.ValueLuecke;
            if(_currentPos == null 
               || _currentLueckenFillInfo == null) return;

            // The key is built from the position reference and the blank's TypeNum. When no
            // template exists for it, the controls are reset to Empty with no text.
            string index = LueckenTemplate.GetIndex(_currentPos.Reference, _currentLueckenFillInfo.TypeNum);
            if(_ltCol.Contains(index))
            {
                var lt = _ltCol[index];
                // Setting Checked raises CheckedChanged, which updates _mode and the right panel
                // before the content is filled in.
                switch (lt!.ContentMode)
                {
                    case LueckenTemplate.Mode.Empty:
                        radioButtonEmpty.Checked = true;
                        break;
                    case LueckenTemplate.Mode.FixedText:
                        radioButtonFixedText.Checked = true;
                        avaLueckenControl.Text = lt.Content;
                        break;
                    case LueckenTemplate.Mode.ElementProperty:
                        radioButtonElementProperty.Checked = true;
                        dataGridViewProperties.SelectedIndex = lt.Content;
                        break;
                }
            }
            else
            {
                radioButtonEmpty.Checked = true;
                avaLueckenControl.Text = "";
            }
        }

        /// <summary>
        /// Prüft ob geänderte Daten gespeichert werden sollen.
        /// Vor dem schließen wird das DialogResult abgefragt.
        /// </summary>
        private void FormElementLuecken_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saving first makes the last edited blank part of the IsDirty check and of the
            // commit.
            SaveCurrentItem();
            // Closing without OK while the copy differs asks the user: Yes turns the result into
            // OK and commits, No closes without commit, Cancel keeps the dialog open.
            if (DialogResult != DialogResult.OK 
                && IsDirty)
            {
                DialogResult dr = AvaMessageBox.Show(Resources.DefaultQSaveChanges, ProductConfig.Instance.ProgramName,
                    MessageBoxButtons.YesNoCancel);
                if (dr == DialogResult.No)
                {
                    return;
                }
                if (dr == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                // Save Data
                DialogResult = DialogResult.OK; 
            }

            // Reached with OK from the Okay button or from answering Yes above.
            if (DialogResult == DialogResult.OK)
            {
                CommitData();
            }
        }

        /// <summary>
        /// Kopiert die temporäre Sammlung in die reale
        /// </summary>
        private void CommitData()
        {
            // The element keeps its collection object; its contents are cleared and refilled with
            // each template of the working copy.
            _ltColOrginal.Clear();
            foreach (var lueckenTemplate in _ltCol)
            {
                _ltColOrginal.Add(lueckenTemplate);
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, which saves the shown blank and commits because the result
            // is OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        #endregion Methods
    }
}
