/*
 * Manages the evaluation periods (AZ) of the current billing project. Inserting, copying and
 * editing of IDs are disabled. Unless closed periods may be edited, the last row is selected on
 * opening and again after each removal. A period can be removed only if it is the latest one, and
 * a warning asks for confirmation when sheets, quantities or bills still refer to it. CommitData
 * passes the edited collection and the old-to-new index map to UpdateAzData on the original
 * collection.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVio;
using LanbeVio.Config.Output;
using LanbeVio.DataTypes;
using LanbeVio.DataTypes.Abre;
using LanbeVio.DataTypes.Project;
using LanbeVio.UiControls;
using LanbeVio.UiControls.DataGrid;
using AVAAbrechnung.Properties;

namespace AVAAbrechnung.UiControls;

[DesignerCategory("")]
public class FormAzEdit : FormAvaItemListManager<AuswertungsZeitraum>
{
    private readonly FormGenericListManagerData<AuswertungsZeitraum> _data;
    private readonly AbreProjectData _abreData;
    private IContainer components;

    /// <summary>
    /// Builds a resource manager for this form's resources on every call and reads the string
    /// stored under key.
    /// </summary>
    private static string UiText(string key)
    {
        return new ComponentResourceManager(typeof(FormAzEdit)).GetString(key);
    }

    public FormAzEdit(LanbeVio.DataControl dc, AuswertungsZeitraum selectedItem) : base(dc, "6182")
    {
        InitializeComponent();

        _abreData = dc.AbreData;
        bool allowEditOld = dc.ConfigPrg.EnableEditClosedAz;

        _data = new FormGenericListManagerData<AuswertungsZeitraum>(_abreData.AzCol, "Abrechnungszeitraum", "AZ", "Kommentar")
        {
            WindowSize = dc.ConfigMch.WsFormAzEdit,
            SelectMode = false,
            EnableInsert = false,
            EnableCopy = false,
            InitialSelectedItem = selectedItem?.Index,
            AskCreateNewWhenFilled = false,
            DisableIdColEdit = true,
            EmptyKeyName = "Alle AZ",
            ShowEmptyKey = true,
            PropertyControl = new SelectorDetailsAz(),
            IdInputMask = TextBoxInputMask.Num,
            ShowPropertyInButtonCol = true,
            IdColInputLength = 4
        };
        InitData(_data);
        // With editing of closed periods off, the selection starts on the last row.
        if (!allowEditOld) SelectLastRow();
    }

    protected override void InitAdditionalDvgItems(AvaDataGridView dgv)
    {
        dgv.SetColumn("Start", Resources.FormAzEdit_ColStart, AvaDataType.Text, 30, true, true, true, false);
        dgv.SetColumn("Ende", Resources.FormAzEdit_ColEnde, AvaDataType.Text, 30, true, true, true, false);
    }

    protected override void InitAdditionalDtColumns(DataTable dt)
    {
        dt.Columns.Add("Start");
        dt.Columns.Add("Ende");
    }

    protected override bool ValidateRemoveItem()
    {
        // Removal is refused with an error unless the current item's index equals the latest AZ's
        // index.
        if (_abreData.LatestAz?.Index != CurrentItem?.Index)
        {
            FormUtils.ShowMessageBoxError(UiText("K09CodeText1"));
            return false;
        }

        // properties for checks
        AuswertungsZeitraum az = _abreData.AzCol[CurrentItem.Index];    
        // The count sums linked sheets, stored quantities for this period, and additional bills
        // plus one for an existing Abschlagsrechnung. For example, 2 sheets, no quantities, 1
        // additional bill and an Abschlagsrechnung give 2 + 0 + 2 = 4, so the warning appears.
        int nAmbl = _abreData.AmBlCol.Count(sheet => sheet.Az == az);
        int nMenge = _abreData.AbrechnungsMengen.Contains(az.Index) ? _abreData.AbrechnungsMengen[az.Index].Count : 0;
        int nBills = az.AdditionalRechnungen.Count + (az.Abschlagsrechnung != null ? 1 : 0);
        int nData = nAmbl + nMenge + nBills;

        if (nData > 0)
        {
            string message = string.Format(UiText("DeleteAzData"), az.GetNumber(), nAmbl, nMenge, nBills);
            // OK allows the removal and Cancel blocks it.
            return AvaMessageBox.Show(message, LanbeVio.ProductConfig.Instance.ProgramName, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK;
        }
        return true;
    }

    protected override void SetAdditionalDtRow(AvaDataGridView dgv, DataRow dr, AuswertungsZeitraum item)
    {
        dr["Start"] = item.StartDateStr;
        dr["Ende"] = item.EndDateStr;
    }

    protected override void CommitData()
    {
        // The index is updated before UpdateAzData uses the current items and the old-to-new map.
        CurrentItems.UpdateIndex();
        ((AuswertungsZeitraumCollection)_data.OriginalItems).UpdateAzData((AuswertungsZeitraumCollection)CurrentItems, _abreData, _data.OldToNewMap);
    }

    protected override void AfterRemoveItem()
    {
        // After a removal the selection goes back to the last row.
        SelectLastRow();
    }

    protected override void SaveWindowSizeOnClose(string windowSize)
    {
        Dc.ConfigMch.WsFormAzEdit = windowSize;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new Container();
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(800, 450);
        Text = "FormAZEdit";
    }
}
