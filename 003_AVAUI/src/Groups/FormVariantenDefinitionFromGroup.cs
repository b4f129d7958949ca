/*
 * Lists either the AKZ entries or the cost groups (Kg) used in the current project in a checkbox
 * grid, lets the user tick entries and enter a key and description for a new variant group, and on
 * OK validates the input and raises CreateVarianteBySelectedItems with the ticked ids. On Load the
 * mode picks which InitData method builds the id-keyed dictionary, and that call must come before
 * InitDataGrid because it sets the structure level the checkbox column uses. ActiveRowChanged
 * writes tick state back into that dictionary, and FormClosing reads it to build the result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes.Error;
using LanbeVio.DataTypes.Pos;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Preis.Kostengruppe;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using LanbeVio.Logics.Validator;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVAUI.Properties;

namespace AVAUI.Groups
{
    public class FormVariantenDefinitionFromGroupUiData
    {
        /// <summary>
        /// Starts as false; at closing only true counts as selected, because null is read through
        /// GetValueOrDefault as false.
        /// </summary>
        public bool? Aktiv;
        public string Id;
        /// <summary>
        /// Depth used to indent the checkbox; always 0 for AKZ rows and the cost group's own level
        /// for Kg rows.
        /// </summary>
        public int Level;
        public string Bezeichnung;
        public int Used;

        FormVariantenDefinitionFromGroupUiData(string id, string bezeichnung, int used)
        {
            Aktiv = false;
            Id = id;
            Bezeichnung = bezeichnung;
            Used = used;
        }

        /// <summary>
        /// Takes the AKZ entries used in the current variant group and counts each one's usage
        /// across all Mb of the project. maxStructureLevel always stays 1 here. Entries sharing an
        /// index overwrite each other, so the last one wins.
        /// </summary>
        public static SortedDictionary<string, FormVariantenDefinitionFromGroupUiData> InitDataAkz(LvProjectData project, out int maxStructureLevel)
        {
            maxStructureLevel = 1;
            var data = new SortedDictionary<string, FormVariantenDefinitionFromGroupUiData>();
            foreach (var akz in LogicProject.GetListOfUsedAkz(project, project.CurrentVariantengruppe))
            {
                var uiData = new FormVariantenDefinitionFromGroupUiData(akz.Index, akz.Bezeichnung, LogicProject.GetCountOfAkzUsage(project.GetAllMb(), akz))
                {
                    Level = 0
                };
                data[uiData.Id] = uiData;
            }
            return data;
        }
        /// <summary>
        /// Keys for which KostengruppenManager returns no cost group are skipped. maxStructureLevel
        /// becomes the largest level found but never drops below 1; for example, levels 1, 3 and 2
        /// give 3.
        /// </summary>
        public static SortedDictionary<string, FormVariantenDefinitionFromGroupUiData> InitDataKg(PositionCollection positions, out int maxStructureLevel)
        {
            maxStructureLevel = 1;
            var data = new SortedDictionary<string, FormVariantenDefinitionFromGroupUiData>();
            foreach (var key in LogicProject.GetListOfUsedKgs(positions))
            {
                var kg = KostengruppenManager.GetKostengruppe(key);
                if (kg != null)
                {
                    var uiData = new FormVariantenDefinitionFromGroupUiData(key, kg.Bezeichnung,
                        LogicProject.GetCountOfKgUsage(positions, key))
                    {
                        Level = kg.Level
                    };
                    if (kg.Level > maxStructureLevel) maxStructureLevel = kg.Level;
                    data[uiData.Id] = uiData;
                }
            }
            return data;
        }
    }

    public partial class FormVariantenDefinitionFromGroup : AvaForm
    {
        public enum FormMode { Akz, Kg }

        public FormMode Mode { get; private set; }

        /// <summary>
        /// Collects validation errors raised in FormClosing and reports them.
        /// </summary>
        readonly AvaError _ae;
        readonly VariantengruppeCollection _variantengruppen;
        SortedDictionary<string, FormVariantenDefinitionFromGroupUiData> _currentDataSet;
        /// <summary>
        /// Filled by the InitData call in Load and passed to SetCheckboxColumn as the depth for the
        /// checkbox column.
        /// </summary>
        int _maxStructureLevel;

        public event EventHandler<EventArgsTyped<List<string>>> CreateVarianteBySelectedItems;

        public FormVariantenDefinitionFromGroup(DataControl dc, VariantengruppeCollection variantengruppen, FormMode formMode) : base(dc)
        {
            Mode = formMode;
            _variantengruppen = variantengruppen;
            _ae = new AvaError("Variante aus Gruppe erstellen");
            InitializeComponent();
        }

        void InitDataGrid()
        {
            dataGridView.InitDataTable(Dc.ConfigPrg.UiP);
            dataGridView.InitDataColumns("Aktiv".AsBool(), "Id", "Bezeichnung", "Verwendet".AsDecimal());
            dataGridView.SetCheckboxColumn("Aktiv", false, _maxStructureLevel);
            dataGridView.SetColumn("Id", Resources.FormVariantenDefinitionFromGroup_ColId, AvaDataType.String, 120, false, true, true);
            dataGridView.SetColumn("Bezeichnung", Resources.FormVariantenDefinitionFromGroup_ColBezeichnung, AvaDataType.String, 100, true, true, true);
            dataGridView.SetColumnNumber("Verwendet", Resources.FormVariantenDefinitionFromGroup_ColVerwendet, AvaDataType.Decimal, 10, true, DataGridViewContentAlignment.MiddleRight, true);
        
            dataGridView.SetSingleSelect("Id");

            // Overrides the resource header text of the Id column with a label that fits the mode.
            switch (Mode)
            {
                case FormMode.Akz: dataGridView.SetColumnHeaderText("Id", "Auswertungskennzeichen"); break;
                case FormMode.Kg: dataGridView.SetColumnHeaderText("Id", "Kostengruppe"); break;
            }
        }

        /// <summary>
        /// Rows are cleared and reloaded inside BeginLoadData/EndLoadData, and they follow the
        /// sorted order of the dictionary keys.
        /// </summary>
        void SetDataGrid()
        {
            dataGridView.DataTable.Rows.Clear();
            dataGridView.DataTable.BeginLoadData();
            foreach (var dataSetPair in _currentDataSet)
            {
                var dr = dataGridView.DataTable.NewRow();
                SetDataRow(dr, dataSetPair.Value);
                dataGridView.DataTable.Rows.Add(dr);
            }
            dataGridView.DataTable.EndLoadData();
        }


        void SetDataRow(DataRow dr, FormVariantenDefinitionFromGroupUiData data)
        {
            dr.BeginEdit();
            dataGridView.SetRowActive(dr, data.Id, data.Level, data.Aktiv);
            dr["Id"] = data.Id;
            dr["Bezeichnung"] = data.Bezeichnung;
            dr["Verwendet"] = data.Used;
            dr.EndEdit();
        }

        void FormVariantenDefinitionFromGroup_Load(object sender, EventArgs e)
        {
            switch (Mode)
            {
                case FormMode.Akz: _currentDataSet = FormVariantenDefinitionFromGroupUiData.InitDataAkz(Dc.Project, out _maxStructureLevel); break;
                case FormMode.Kg: _currentDataSet = FormVariantenDefinitionFromGroupUiData.InitDataKg(Dc.Project.Positions, out _maxStructureLevel); break;
            }
            InitDataGrid();
            SetDataGrid();
            textBoxVarKz.Text = SetNewKey();
        }

        /// <summary>
        /// ChangedRows is keyed by the Id value handed to SetRowActive, so each key maps back to a
        /// dictionary entry; an id not in the dictionary makes the indexer throw.
        /// </summary>
        void dataGridView_ActiveRowChanged(object sender, AvaDataGridView.ActiveRowChangedEventArgs e)
        {
            foreach (var item in e.ChangedRows)
            {
                _currentDataSet[item.Key].Aktiv = item.Value;
            }
        }

        void buttonOkay_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Cancel sets DialogResult.Cancel, so it skips all checks. On OK, if ShowReportWhenError
        /// returns false, closing is cancelled and the user can correct the key or the description.
        /// </summary>
        void FormVariantenDefinitionFromGroup_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                _ae.OnError(Validator.CheckVariantengruppenZeichenSpiegel(VgNumber));
                _ae.OnError(Validator.CheckVariantengruppenBezeichnungSpiegel(VgBezeichnung));
                // A key already used by an existing variant group is rejected.
                if(_variantengruppen.Contains(VgNumber)) _ae.OnError("Variantenerstellung", ErrorType.Error, "{0} existiert bereits!", VgNumber);
                if (!_ae.ShowReportWhenError(Dc, "Erstellen der Variante fehlgeschlagen!"))
                {
                    e.Cancel = true;
                    return;
                }
                // Raised only once validation has passed, with the ticked ids in the dictionary's
                // sorted order.
                CreateVarianteBySelectedItems?.Invoke(this, new EventArgsTyped<List<string>>(_currentDataSet
                    .Where(d => d.Value.Aktiv.GetValueOrDefault()).Select(d=>d.Key).ToList()));
            }
        }



        /// <summary>
        /// Returns the first free key, made of the mode prefix and a two-digit number from 01 to
        /// 98. For example, with AKZ01 and AKZ02 taken it returns AKZ03. If all 98 keys are taken,
        /// it returns the bare prefix.
        /// </summary>
        string SetNewKey()
        {
            string pattern;
            switch (Mode)
            {
                case FormMode.Akz: pattern = "AKZ"; break;
                case FormMode.Kg: pattern = "KG"; break;
                default: pattern = ""; break;
            }

            for (var i = 1; i < 99; i++)
            {
                // Argument {1} is the prefix and {0:00} pads the counter, so i = 5 gives KG05.
                string key = string.Format("{1}{0:00}", i, pattern);
                if (_variantengruppen.Contains(key)) continue;
                return key;
            }
            return pattern;
        }

        /// <summary>
        /// Read from the text box at closing time, so any change the user makes to the suggested
        /// key is used.
        /// </summary>
        public string VgNumber => textBoxVarKz.Text;
        public string VgBezeichnung => textBoxVarBezeichnung.Text;
    }
}
