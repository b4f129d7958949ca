/*
 * Edits a SettingsSpiegelFilter object in place. On load, the bidder, variant, reference and group
 * selectors are filled from the project, and then the stored settings are copied into the
 * controls. Okay writes every control value back into the same object and closes with
 * DialogResult.OK. Cancel closes without writing anything. The CheckedChanged handlers keep each
 * dependent input enabled only while its checkbox is ticked.
 */
using LanbeVio;
using LanbeVio.DataTypes.Pos.Attributes;
using LanbeVio.DataTypes.Pos.Structure;
using LanbeVio.DataTypes.Project;
using LanbeVio.DataTypes.Project.Spiegel;
using LanbeVio.Logics;
using LanbeVio.UiControls;
using AVALibrary.Selectors;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace AVAUI.Spiegel
{
	public partial class FormSpiegelVarianteFilter : AvaForm
	{
		/// <summary>
		/// Shared with the caller, who reads the edited values through its own reference after an
		/// OK result.
		/// </summary>
		private readonly LanbeVio.Config.Settings.SettingsSpiegelFilter _fs;

		public FormSpiegelVarianteFilter(DataControl dc, LanbeVio.Config.Settings.SettingsSpiegelFilter fs)
			: base(dc, null, false)
		{
			_fs = fs;
			InitializeComponent();

			// The resource string holds a placeholder that is filled with the printed form of the
			// configured currency.
			checkBoxAbsDev.Text = string.Format(new ComponentResourceManager(typeof(FormSpiegelVarianteFilter)).GetString("AbsoluteDeviationCaption"), LocalizationManager.GetCurrencyById(Dc.Config.Currency).PrintAppearance);
		}

		private void FormSpiegelVarianteFilter_Load(object sender, EventArgs e)
		{
            abcControl.SetControl(_fs.AbcAValue, _fs.AbcBValue);
			comboBoxSpiegelBieter.InitializeComboBox(Dc.Project, true, false, _fs.CurrentBieter);
			// Only active bidders are offered as the reference for percentage deviations.
			comboBoxPercentReference.InitializeComboBox(Dc.Project.Spiegel.BieterDictionary.Values.Where(bs => bs.IsActive).ToList());

			comboBoxVariante.InitializeComboBox(Variantengruppe.GetVariantenItems(Dc.Project, VarType.Spiegel, true, false), false, _fs.CurrentVg);

            groupSelector.InitControl(Dc.Project, GroupSelector.Mode.PreisGroups, false, true);

			// Runs last, so the stored values are applied to selectors that are already filled
			// above.
			SetSettings();
		}

		private void buttonOkay_Click(object sender, EventArgs e)
		{
			SaveSettings();
			DialogResult = DialogResult.OK;
			Close();
		}

		private void SetSettings()
		{
			// Assigning Checked raises the CheckedChanged handlers when the value changes, which
			// updates the enabled state of the dependent inputs.
			checkBoxRelDev.Checked = _fs.RelativeDeviation;
			textBoxRelDev.DecimalValue = _fs.RelativeDeviationValue;

			checkBoxAbsDev.Checked = _fs.AbsoluteDeviation;
			textBoxAbsDev.DecimalValue = _fs.AbsoluteDeviationValue;

			// SaveSettings reads only radioButtonAnd, so "oder" counts as selected whenever "und"
			// is unchecked.
			radioButtonAnd.Checked = _fs.DeviationCombineAnd;


			comboBoxPercentReference.SetValue(_fs.DeviationReference, _fs.ReferencedBieterNumber);
			
			checkBoxAbcFilterOnlyA.Checked = _fs.OnlyAPositions;
			abcControl.SetControl(_fs.AbcAValue, _fs.AbcBValue);
			
			if (_fs.RestrictionPos != null)
			{
				checkBoxEinschraenken.Checked = true;
				groupSelector.SelectPosition(_fs.RestrictionPos);
			}
			else
			{
				checkBoxEinschraenken.Checked = false;
			}
		}

		private void SaveSettings()
		{
			_fs.CurrentBieter = comboBoxSpiegelBieter.Value as BieterSpiegel;
			_fs.CurrentVg = comboBoxVariante.Value;
			_fs.RelativeDeviation = checkBoxRelDev.Checked;
			_fs.RelativeDeviationValue = textBoxRelDev.DecimalValue;
			_fs.AbsoluteDeviation = checkBoxAbsDev.Checked;
			_fs.AbsoluteDeviationValue = textBoxAbsDev.DecimalValue;
			_fs.DeviationCombineAnd = radioButtonAnd.Checked;

			comboBoxPercentReference.SaveValue(out _fs.DeviationReference, out _fs.ReferencedBieterNumber);

			_fs.OnlyAPositions = checkBoxAbcFilterOnlyA.Checked;
			abcControl.SaveControl(out _fs.AbcAValue, out _fs.AbcBValue);


			// If the box is ticked but the selection is not a PositionsIndexClass, the as cast
			// leaves RestrictionPos null, meaning no restriction.
			_fs.RestrictionPos = null;

			if (checkBoxEinschraenken.Checked)
				_fs.RestrictionPos = groupSelector.SelectedPos as PositionsIndexClass;
			else
				_fs.RestrictionPos = null;
		}

		private void checkBoxEinschraenken_CheckedChanged(object sender, EventArgs e)
		{
			groupSelector.Enabled = checkBoxEinschraenken.Checked;
		}

		private void checkBoxAbcFilterOnlyA_CheckedChanged(object sender, EventArgs e)
		{
			abcControl.Enabled = checkBoxAbcFilterOnlyA.Checked;
		}

		private void checkBoxRelDev_CheckedChanged(object sender, EventArgs e)
		{
			textBoxRelDev.Enabled = checkBoxRelDev.Checked;

			// The and/or choice only matters when both deviations are active. With relative ticked
			// and absolute unticked, both radio buttons are disabled.
			radioButtonAnd.Enabled = radioButtonOr.Enabled = checkBoxRelDev.Checked && checkBoxAbsDev.Checked;
		}

		private void checkBoxAbsDev_CheckedChanged(object sender, EventArgs e)
		{
			textBoxAbsDev.Enabled = checkBoxAbsDev.Checked;

			radioButtonAnd.Enabled = radioButtonOr.Enabled = checkBoxRelDev.Checked && checkBoxAbsDev.Checked;
		}
	}
}
