/*
 * Shows a selector for element categories: a radio button for all categories, or a grid with one
 * row per category from which rows are picked. InitControl must run first, because it stores the
 * DataControl that the grid setup and row text read, builds the columns, fills the rows and
 * applies the starting choice. The SelectedCategories setter pushes a choice into the radio
 * buttons and grid, and the getter reads it back. Grid row changes and radio toggles both raise
 * CategoriesChanged with a fresh result from the getter.
 */
using LanbeVio;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Elements;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using System;
using System.Collections.Generic;

namespace AVALibrary.Ifc
{
    public partial class ElementCategoryMultiSelectControl : AvaUserControl
    {
        /// <summary>
        /// Categories shown as grid rows, in display order, set by InitControl.
        /// </summary>
        private List<ElementCategory> _categories;
        /// <summary>
        /// Set by InitControl and read later for the grid's table setup and the row labels, so
        /// those steps fail until InitControl has run.
        /// </summary>
        private DataControl _dc;

        public ElementCategoryMultiSelectControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each control creates its own icon handler, which loads every category icon once; SetRow
        /// reads from it for each row.
        /// </summary>
        private readonly ElementIconHandler _imageHandler = new ElementIconHandler();


        /// <summary>
        /// Gibt die ausgewählten Elementkategorien zurück bzw. wählt diese im Zuge einer Zuweisung aus
        /// Es wird immer eine Kopie der Liste zurückgegeben
        /// </summary>
        public ElementCategoryCollection SelectedCategories
        {
            get
            {
                var ecList = new ElementCategoryCollection();

                // In "all" mode the result is just the single All value, whatever rows are
                // highlighted.
                if (radioButtonAllElementCategories.Checked)
                {                    
                    ecList.Add(ElementCategory.All);
                    return ecList;
                }

                foreach (var row in dataGridView.SelectedRowsMulti)
                {
                    // Turns the hidden Code cell, which SetRow filled with ShortDisplay, back into
                    // a category, so that text must round-trip through InitFromShortDisplay.
                    ecList.Add((ElementCategory)AvaEnumType.InitFromShortDisplay(ElementCategory.All, row.Cells["Code"].Value.ToString(), out _));
                }                

                return ecList;
            }
            set
            {
                // Clears the old selection first so rows absent from the new value do not stay
                // selected.
                dataGridView.CleanSelection();

                // All overrides any other entries: {All, Wall} gives "all" mode with no rows
                // selected.
                if (value.Contains(ElementCategory.All))
                {
                    radioButtonAllElementCategories.Checked = true;
                    return;
                }

                // If this switches the radio buttons, the CheckedChanged handler runs, enables the
                // grid and clears it again, before the loop below selects rows.
                radioButtonSpecificElementCategories.Checked = true;
                foreach (System.Windows.Forms.DataGridViewRow row in dataGridView.Rows)
                {
                    var index = dataGridView.GetIndex(row.Index);
                    if (value.Contains(index))
                    {
                        dataGridView.SelectRow(row.Index);                        
                    }
                }
            }
        }
        
        /// <summary>
        /// Order matters: _dc must be set before InitDataGrid and SetRow use it, and the columns
        /// must exist before SetDataGrid adds rows.
        /// </summary>
        public void InitControl(DataControl dc, ElementCategory initialElementCategory, bool includeNone)
        {
            _dc = dc;
            _categories = ElementCategoryCollection.GetCollectionForElementFilter(includeNone);

            InitDataGrid();
            SetDataGrid();

            // A single starting category; passing All starts in "all" mode.
            SelectedCategories = [initialElementCategory];
        }

        private void InitDataGrid()
        {
            dataGridView.InitDataTable(_dc.ConfigPrg.UiP);
            // The image column is typed byte[] because SetRow stores each icon in its encoded byte
            // form.
            dataGridView.DataTable.Columns.Add("Image", typeof(byte[]));
            dataGridView.InitDataColumns
            (
                ["Code", "Index", "Bezeichnung"]
            );
            // Code and Index stay hidden: Code lets the getter rebuild categories, and Index is
            // the key given to SetMultiSelect.
            dataGridView.SetHiddenColumn("Code");
            dataGridView.SetHiddenColumn("Index");
            dataGridView.SetColumn("Image", "", AvaDataType.Bitmap, 30, false, true, true);
            dataGridView.Columns["Image"].DefaultCellStyle.Padding = new System.Windows.Forms.Padding(5);
            dataGridView.SetColumn("Bezeichnung", Properties.Resources.ElementCategoryMultiSelectControl_ColBezeichnung, AvaDataType.String, 60, true, true, true);                        
            dataGridView.SetMultiSelect("Index", true);

        }

        private void SetDataGrid()
        {
            // Clearing first lets a repeat call rebuild the rows without duplicates.
            dataGridView.DataTable.Rows.Clear();
            // The rows are added between BeginInit and EndInit as one batch, and PerformFormat
            // runs once after that.
            dataGridView.DataTable.BeginInit();
            foreach (var cat in _categories)
            {
                var dr = dataGridView.DataTable.NewRow();
                SetRow(cat, dr);
                dataGridView.DataTable.Rows.Add(dr);
            }

            dataGridView.DataTable.EndInit();
            dataGridView.PerformFormat();
        }

        private void SetRow(ElementCategory ec, System.Data.DataRow dr)
        {
            dr["Code"] = ec.ShortDisplay;
            dr["Index"] = ec.Index;
            dr["Image"] = FormUtils.ImageToByteArray(_imageHandler.IfcContentToBauteilImage(ec));
            // The label depends on a program setting and is read only when rows are built, so a
            // later change to that setting needs SetDataGrid to run again.
            dr["Bezeichnung"] = _dc.ConfigPrg.ShowGermanIfcTranslations ? ec.FullDisplay : ec.FullDisplayOriginal;
        }

        private void dataGridView_MultiSelectActiveRowChanged(object sender, EventArgs e)
        {
            CategoriesChanged?.Invoke(this, new EventArgsTyped<ElementCategoryCollection>(SelectedCategories));
        }

        /// <summary>
        /// CategoriesChanged is raised only when this switches back from specific mode, because
        /// CheckedChanged fires only on a real change.
        /// </summary>
        public void Reset()
        {
            dataGridView.CleanSelection();
            radioButtonAllElementCategories.Checked = true;
        }

        public event EventHandler<EventArgsTyped<ElementCategoryCollection>> CategoriesChanged;

        /// <summary>
        /// Only the "all" radio button has a handler, but it fires both when checked and when
        /// unchecked, so it covers switching either way.
        /// </summary>
        private void radioButtonAllElementCategories_CheckedChanged(object sender, EventArgs e)
        {
            dataGridView.Enabled = !radioButtonAllElementCategories.Checked;
            dataGridView.CleanSelection();
            dataGridView.CleanStyles();

            // A disabled grid is given control-grey cells and grey text so it reads as inactive.
            if (!dataGridView.Enabled)
            {
                dataGridView.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Control;
                dataGridView.DefaultCellStyle.ForeColor = System.Drawing.SystemColors.GrayText;
                dataGridView.EnableHeadersVisualStyles = false;
            }
            else
            {
                dataGridView.DefaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
                dataGridView.DefaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
                dataGridView.EnableHeadersVisualStyles = true;
            }

            CategoriesChanged?.Invoke(this, new EventArgsTyped<ElementCategoryCollection>(SelectedCategories));
        }
    }
}
